/*
 * Drives the present screen header, which switches between the received-gifts view and the
 * gift-history view. SetupHeaderButton starts in Receive mode and subscribes both buttons. The
 * change button flips the mode, swaps its sprite, shows or hides the footer and sell button, and
 * asks PresentScene to load the matching list. The sell button opens the sell dialog for the same
 * scene.
 */
using DG.Tweening;
using System;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi {
    /// <summary>
    /// プレゼントシーンヘッダー.
    /// </summary>
    public class PresentSceneHeader : MonoBehaviour
    {
        public enum GiftBoxType
        {
            Receive,
            History,
        }

        [SerializeField] private Button sellButton = default;
        [SerializeField] private Button chnageButton = default;
        [SerializeField] private PresentScene presentScene = default;
        [SerializeField] private GameObject footerObject = default;
        [SerializeField] private Sprite[] changeButtonSprites;

        private GiftBoxType giftBoxType;

        /// <summary>
        /// Each call resets the mode and adds new subscriptions, so call it once per setup;
        /// otherwise a single click would run the switch more than once.
        /// </summary>
        public void SetupHeaderButton()
        {
            giftBoxType = GiftBoxType.Receive;

            chnageButton.OnClickAsObservableWithEffect().Subscribe(_ =>
            {
                switch(giftBoxType)
                {
                    case GiftBoxType.Receive:
                        giftBoxType = GiftBoxType.History;
                        // Sprite 0 is shown in History mode and sprite 1 in Receive mode, so
                        // changeButtonSprites needs at least two entries.
                        chnageButton.GetComponent<Image>().sprite = changeButtonSprites[0];
                        footerObject.SetActive(false);
                        sellButton.gameObject.SetActive(false);
                        presentScene.SettingGiftHistoryData();
                        break;

                    case GiftBoxType.History:
                        giftBoxType = GiftBoxType.Receive;
                        chnageButton.GetComponent<Image>().sprite = changeButtonSprites[1];
                        footerObject.SetActive(true);
                        sellButton.gameObject.SetActive(true);
                        presentScene.SettingGiftData();
                        break;
                    default:
                        break;
                }
            });

            // The sell button is hidden in History mode, so this dialog can only be opened from
            // the Receive view.
            sellButton.OnClickAsObservableWithEffect(TimeSpan.FromMilliseconds(1000)).Subscribe(_ =>
            {
                Dialog.Show<SellListPopupDialog>(new SellListPopupDialog.Arguments(presentScene));
            });
        }
    }
}
