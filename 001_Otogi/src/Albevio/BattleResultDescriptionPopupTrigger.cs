/*
 * Shows an item's name and description in a popup above this object while the pointer is held, and
 * hides it on release. InitializeData must run first, since both pointer handlers act only through
 * the stored popup. On press the popup is attached to the given parent, filled with text, placed
 * 1.4 units above this object and grown from zero scale over 0.2 seconds.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System;
using UniRx;
using DG.Tweening;
using Otogi;
namespace Albevio
{
    /// <summary>
    /// 装備テキスト表示
    /// </summary>
    public class BattleResultDescriptionPopupTrigger : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
    {
        /// <summary>
        /// 装備アイテム名ポップアップ
        /// </summary>
        private GameObject Pop;

        /// <summary>
        /// アイテム名の文字
        /// </summary>
        private string ItemName;

        /// <summary>
        /// アイテム説明の文字
        /// </summary>
        private string ItemDescription;

        /// <summary>
        /// 親のトランスフォーム
        /// </summary>
        private Transform Parent;

        /// <summary>
        /// データを初期化する
        /// </summary>
        /// <param name="pop">ポップアップ</param>
        /// <param name="parent">親オブジェクトのトランスフォーム</param>
        /// <param name="itemName">アイテム名</param>
        /// <param name="itemDescription">アイテム説明</param>
        public void InitializeData(GameObject pop, Transform parent, string itemName, string itemDescription) {
            // Until this runs, Pop is null and both pointer handlers do nothing.
            Pop = pop;
            Parent = parent;
            ItemName = itemName;
            ItemDescription = itemDescription;
        }

        /// <summary>
        /// ポインターが押されたときに実行
        /// </summary>
        public void OnPointerDown(PointerEventData eventData) {
            OnPointerAction();
        }

        /// <summary>
        /// ポインターが離されたときに実行
        /// </summary>
        public void OnPointerUp(PointerEventData eventData) {
            OnPointerExitAction();
        }

        /// <summary>
        /// ポインターが押されたときの動き
        /// </summary>
        private void OnPointerAction() {
            // ポップアップを表示する
            if (Pop) {
                if (Parent) {
                    // Setting parent this way keeps the world position, which is overwritten just
                    // below anyway.
                    Pop.transform.parent = Parent;
                }
                Pop.SetActive(true);
                // テキスト作成
                SetText(ItemName, ItemDescription);
                // ちっちゃい瞬間には見えなくして
                Pop.transform.localScale = new Vector3(0f, 0f, 0f);
                // オブジェクトの上に出す
                Pop.transform.position = 
                new Vector3(this.gameObject.transform.position.x,this.gameObject.transform.position.y+1.4f,this.gameObject.transform.position.z);
                // The tween scales from the zero set above up to 1 over 0.2 seconds. AddTo ties
                // the subscription to this component's GameObject, so it is disposed when that
                // object is destroyed.
                Pop.transform.DOScaleObservable(1f,0.2f).Subscribe().AddTo(this);
            }
        }

        /// <summary>
        /// ポインターが離れたときの動き
        /// </summary>
        private void OnPointerExitAction() {
            // ポップアップを非表示にする
            if (Pop) {
                // Only deactivates the popup and leaves its scale as it is; the next press resets
                // it to zero.
                Pop.SetActive(false);
            }
        }

        /// <summary>
        /// テキスト表示
        /// </summary>
        /// <param name="name">名前</param>
        /// <param name="description">説明</param>
        private void SetText(string name,string description) {
            // The popup object must carry a BattleResultItemPopup component.
            global::BattleResultItemPopup myPopup = Pop.GetComponent<global::BattleResultItemPopup>();
            myPopup.Name.text = name;
            myPopup.Description.text = description;
        }
    }
}
