/*
 * Help list cell: exposes its label, button and frame, holds the category model, and moves its
 * footer object between itself and an opened table.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Otogi.Scenes.Hepler
{
    /// <summary>
    /// ヘルプのセル カテゴリ(Modelあり)と表の項目に使う 表を開いたカテゴリは枠の下端(footer)を表の後ろに移す
    /// </summary>
    public class HelperCell : MonoBehaviour
    {
        public Text Name;
        public Button Button;
        public Image Frame;
        [SerializeField] private GameObject footer;

        public HelperScene.HelperModel Model { get; set; }

        //! 枠の下端を開いた表の末尾へ
        public void RemoveFooter(Transform table)
        {
            // worldPositionStays false keeps the footer's local layout values instead of its world
            // position.
            footer.transform.SetParent(table, false);
            footer.transform.SetAsLastSibling();
        }

        //! 枠の下端を自分に戻す
        public void AddFooter()
        {
            footer.transform.SetParent(transform, false);
        }
    }
}
