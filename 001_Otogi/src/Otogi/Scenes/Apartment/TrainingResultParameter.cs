/*
 * One row of the training result table: a status label, the before and after values, and an arrow
 * shown only when isArrow is true.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Otogi.Scenes.Apartment
{
    public class TrainingResultParameter : MonoBehaviour
    {
        [SerializeField]
        public Text statusTypeText;

        [SerializeField]
        public Text beforeParamText;

        [SerializeField]
        public Text afterParamText;

        [SerializeField]
        public Image arrow;

        /// <summary>
        /// TrainingResultWindow passes before != after as isArrow for stat rows, so an unchanged
        /// stat shows no arrow.
        /// </summary>
        public void Initialized(string statusText, string beforeText, string afterText, bool isArrow)
        {
            statusTypeText.text = statusText;
            beforeParamText.text = beforeText;
            afterParamText.text = afterText;
            arrow.gameObject.SetActive(isArrow);
        }
    }
}
