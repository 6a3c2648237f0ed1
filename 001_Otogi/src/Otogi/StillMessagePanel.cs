/*
 * Shows a speaker name and a message that appears one character at a time, then reveals the next
 * marker and runs the caller's callback. Show starts the reveal coroutine; Skip jumps the visible
 * count to the end so the loop stops at its next check.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UniRx;

namespace Otogi
{
    public class StillMessagePanel : MonoBehaviour
    {
        [SerializeField] Text messageLabel;
        [SerializeField] Text nameLabel;
        [SerializeField] GameObject nextGO;
        [SerializeField] LimitVisibleCharacters lvc;

        string characterName;
        string messageText;

        public void Show(string characterName, string text, Action finishCallback)
        {
            this.characterName = characterName;
            messageText = text;

            // The subscription fires once, when the coroutine finishes, and is disposed with this
            // component.
            Observable.FromCoroutine(MessageAnimationCoroutine)
                .Subscribe(_ =>
                {
                    if (finishCallback != null)
                        finishCallback();
                })
                .AddTo(this);
        }

        public void Skip()
        {
            lvc.visibleCharacterCount = messageLabel.cachedTextGenerator.characterCountVisible;
        }

        IEnumerator MessageAnimationCoroutine()
        {
            nextGO.SetActive(false);

            nameLabel.text = characterName;
            messageLabel.text = messageText;

            lvc.visibleCharacterCount = 0;
            // Waits a frame so the label's cached text generator has laid out the new text before
            // its visible character count is read.
            yield return null;

            while (lvc.visibleCharacterCount < (messageLabel.cachedTextGenerator.characterCountVisible))
            {
                // One character every 0.1 seconds: 25 visible characters take about 2.5 seconds.
                yield return new WaitForSeconds(0.1f);
                lvc.visibleCharacterCount++;

                // Clamps the count if it passes the label's visible total, for example after the
                // text's layout changes.
                if (messageLabel.cachedTextGenerator.characterCountVisible < lvc.visibleCharacterCount)
                    lvc.visibleCharacterCount = messageLabel.cachedTextGenerator.characterCountVisible;
            }

            nextGO.SetActive(true);
        }
    }
}
