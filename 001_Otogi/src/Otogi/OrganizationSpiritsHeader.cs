/*
 * Sets the title text by view mode: Slot gets the organization title and any other value gets the
 * spirit-selection title.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Otogi
{
    /// <summary>
    /// 精霊編成画面の見出し スロットを見ているか、一覧から選んでいるかを示す
    /// </summary>
    public class OrganizationSpiritsHeader : MonoBehaviour
    {
        public enum ViewType
        {
            Slot,
            List,
        }

        [SerializeField] private Text titleText;

        public void SetViewType(ViewType viewType)
        {
            titleText.text = viewType == ViewType.Slot ? "精靈編組" : "選擇精靈";
        }
    }
}
