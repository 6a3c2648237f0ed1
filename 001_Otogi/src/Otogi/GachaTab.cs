/*
 * Holds one gacha category tab's type and button, and switches its look between selected and
 * unselected.
 */
namespace Otogi
{
    using ApiClients;
    using UnityEngine;
    using UnityEngine.UI;

    /// <summary>
    /// ガチャのCategoryタブのデータを格納するClass
    /// </summary>
    public class GachaTab : MonoBehaviour
    {
        ///　タブが持っているガチャ種類
        [SerializeField]
        private GachaTabs type;
        
        public GachaTabs GachaType
        {
            get {
                return this.type;
            }
        }

        [SerializeField]
        private Button button;
        
        public Button Button
        {
            get
            {
                return this.button;
            }
        }
        ///　選択されているかどうかを判定するゲームオブジェクト
        [SerializeField]
        private GameObject selectedText;
        ///　選択されていない状態かを判定するゲームオブジェクト
        [SerializeField]
        private GameObject notSelectText;

        ///　タブのボタン有効可能状態を設定するメソッド
        public void ChangeInteractable(bool isInteractable)
        {
            // A selected tab is made non-interactable and shows selectedText; passing true
            // restores the clickable, unselected look, so exactly one of the two labels is active.
            this.button.interactable = isInteractable;
            this.selectedText.SetActive(!isInteractable);
            this.notSelectText.SetActive(isInteractable);
        }
    }
}
