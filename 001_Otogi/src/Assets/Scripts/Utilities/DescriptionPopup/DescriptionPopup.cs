/*
 * Lays out a popup with a name text and a description text. Each frame, Update sizes the popup's
 * height to fit both texts plus a margin and stacks them from the top. Initialize sets the texts
 * and position only when subscribed, optionally under a new parent. InitializeData sets them at
 * once without reparenting.
 */
using System;
using UniRx;
using UnityEngine;

namespace Assets.Scripts.Utilities.DescriptionPopup
{
    public class DescriptionPopup : MonoBehaviour
    {
        const float AestheticallyPleasingExtraHeight = 35.0f;
        const float NameIndent = 10.0f;
        const float DescriptionIndent = 40.0f;

        [SerializeField] GameObject descriptionName;
        [SerializeField] GameObject description;

        void Update()
        {
            var x = transform.GetComponent<RectTransform>().sizeDelta.x;
            // Height is recomputed each frame from the texts' current heights, and width is kept.
            // With a 30-high name and a 100-high description, y = 30 + 100 + 35 = 165.
            var y = descriptionName.GetComponent<RectTransform>().sizeDelta.y + description.GetComponent<RectTransform>().sizeDelta.y + AestheticallyPleasingExtraHeight;
            transform.GetComponent<RectTransform>().sizeDelta = new Vector2(x, y);

            var size = descriptionName.GetComponent<RectTransform>().sizeDelta;
            // With centered pivots, this puts the text's top edge NameIndent below the popup's
            // top. In the example, the name gets 82.5 - 15 - 10 = 57.5 and the description 82.5 -
            // 50 - 40 = -7.5.
            var vec = new Vector3(0.0f, (y * 0.5f) - (size.y * 0.5f) - NameIndent, 0.0f);
            descriptionName.GetComponent<RectTransform>().localPosition = vec;

            size = description.GetComponent<RectTransform>().sizeDelta;
            vec = new Vector3(0.0f, (y * 0.5f) - (size.y * 0.5f) - DescriptionIndent, 0.0f);
            description.GetComponent<RectTransform>().localPosition = vec;
        }

        public IObservable<Unit> Initialize(string name, string desc, Transform parent, Vector3 position)
        {
            // Nothing runs until subscription. Each subscriber reapplies texts and position, then
            // receives one Unit and completion.
            return Observable.Create<Unit>(observer =>
            {
                descriptionName.GetComponent<UnityEngine.UI.Text>().text = name;
                description.GetComponent<UnityEngine.UI.Text>().text = desc;

                if (parent != null)
                {
                    transform.SetParent(parent);
                    // SetParent keeps the world transform by default, which adjusts local scale
                    // against the new parent, so scale is reset to 1.
                    transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                }

                transform.localPosition = position;

                observer.OnNext(Unit.Default);
                observer.OnCompleted();

                return Disposable.Empty;
            });
        }

        public void InitializeData(string name, string desc, Vector3 position)
        {
            descriptionName.GetComponent<UnityEngine.UI.Text>().text = name;
            description.GetComponent<UnityEngine.UI.Text>().text = desc;

            transform.localPosition = position;
        }
    }
}
