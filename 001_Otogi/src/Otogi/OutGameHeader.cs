/*
 * Singleton top-bar header in which the left-top button and the title each pair a label text with
 * a sprite. Scenes set both and subscribe to the button's clicks.
 */
using System;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi
{
    /// <summary>
    /// アウトゲームの画面上部のヘッダー 左上のボタン(戻るなど)と画面のタイトルを各シーンが設定する
    /// </summary>
    public class OutGameHeader : SingletonMonoBehaviour<OutGameHeader>
    {
        [SerializeField] private Button leftTopButton;
        [SerializeField] private Image leftTopImage;
        [SerializeField] private Text leftTopLabel;
        [SerializeField] private Image titleImage;
        [SerializeField] private Text titleLabel;

        public void SetActive(bool active)
        {
            gameObject.SetActive(active);
        }

        public void SetLeftTopButtonView(Sprite sprite)
        {
            // The sprite-only overloads clear the label with an empty string so no earlier text
            // remains.
            SetLeftTopButtonView(string.Empty, sprite);
        }

        public void SetLeftTopButtonView(string body, Sprite sprite)
        {
            leftTopLabel.text = body;
            leftTopImage.sprite = sprite;
        }

        public void SetTitle(Sprite sprite)
        {
            SetTitle(string.Empty, sprite);
        }

        public void SetTitle(string body, Sprite sprite)
        {
            titleLabel.text = body;
            titleImage.sprite = sprite;
        }

        public IObservable<Unit> OnLeftTopButtonClick()
        {
            // The header keeps no subscription itself, so the caller decides when to dispose the
            // click stream.
            return leftTopButton.OnClickAsObservableWithEffect();
        }
    }
}
