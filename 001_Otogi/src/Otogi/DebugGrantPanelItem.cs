/*
 * Builds a vertical column of debug controls under a title. Hidden template input fields,
 * dropdowns and buttons are cloned on demand, activated, and each clone is placed 15 units below
 * the last element placed. Awake seeds the list of placed RectTransforms with the title, so it
 * must run before any Add call. Each Add call then appends its clone, so the next one stacks below
 * it.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

namespace Otogi
{
    public class DebugGrantPanelItem : MonoBehaviour
    {
        [SerializeField] Text                titleText;
        [SerializeField] InputField          inputFieldBase;
        [SerializeField] Dropdown            dropdownBase;
        [SerializeField] Button              buttonBase;

        public string TitleText
        {
            get => titleText.text; set => titleText.text = value;
        }

        void Awake()
        {
            this.componentRectTransforms.Add(this.titleText.GetComponent<RectTransform>());
            // The templates are hidden so only clones show; Instantiate copies that inactive
            // state, hence each Add call reactivates its clone.
            this.inputFieldBase.gameObject.SetActive(false);
            this.buttonBase    .gameObject.SetActive(false);
            this.dropdownBase  .gameObject.SetActive(false);
        }

        public InputField AddInputField(InputField.ContentType contentType, string placeholderText)
        {
            var field = Instantiate(this.inputFieldBase, this.inputFieldBase.transform.parent);
            field.placeholder.GetComponent<Text>().text = placeholderText;
            field.contentType = contentType;
            field.gameObject.SetActive(true);

            this.UpdateComponentPosition(field);

            return field;
        }

        public Dropdown AddDropdown(IEnumerable<string> texts)
        {
            var dropdown = Instantiate(this.dropdownBase, this.dropdownBase.transform.parent);
            // The new options are appended after any options the template already holds.
            dropdown.options.AddRange(texts.Select(x => new Dropdown.OptionData(x)));
            dropdown.gameObject.SetActive(true);
            
            this.UpdateComponentPosition(dropdown);

            return dropdown;
        }

        public Button AddButton(string text)
        {
            var button = Instantiate(this.buttonBase, this.buttonBase.transform.parent);
            button.GetComponentInChildren<Text>().text = text;
            button.gameObject.SetActive(true);

            this.UpdateComponentPosition(button);

            return button;
        }

        void UpdateComponentPosition(MonoBehaviour monoBehaviour)
        {
            var rt = this.componentRectTransforms.Last();
            // The new y is the last element's y minus its height minus a 15 gap; for example, a
            // last element at y -40 with height 30 gives -85.
            var newY = rt.localPosition.y - rt.sizeDelta.y - 15f;
            monoBehaviour.transform.localPosition = new Vector3(monoBehaviour.transform.localPosition.x, newY, monoBehaviour.transform.localPosition.z);
            this.componentRectTransforms.Add(monoBehaviour.GetComponent<RectTransform>());
        }

        /// <summary>
        /// Elements in the order they were placed; only the last one is read for positioning.
        /// </summary>
        List<RectTransform> componentRectTransforms = new List<RectTransform>();
    }
}
