/*
 * Slides the still-viewer menu along x between an open position at 0 and a closed one where only
 * the system button stays in view. Each direction's tween is built on first use and kept alive,
 * then replayed with Restart. isOpen changes only when a tween completes, so Open and Close
 * alternate from a closed start.
 */
using DG.Tweening;
using UnityEngine;

namespace Otogi
{
    public class StillMenu : MonoBehaviour
    {
        private const float TweenDuration = 0.2f;

        [SerializeField]
        private RectTransform systemButton;

        private RectTransform thisRTF;

        private Tween openTween;
        private Tween closeTween;
        private bool isOpen = false;
        private bool isMoving = false;

        private const float margin = 4;

        public void Switch()
        {
            if (isMoving)
                return;

            if (isOpen)
                Close();
            else
                Open();
        }

        public void Open()
        {
            if (isMoving || isOpen)
                return;

            // 最初のTween開始
            if (openTween == null)
            {
                // The snapping flag keeps the anchored x on whole values during the slide.
                openTween = thisRTF
                    .DOAnchorPosX(0, TweenDuration, true)
                    .SetAutoKill(false);

                openTween.OnComplete(() =>
                {
                    isMoving = false;
                    isOpen = true;
                });
            }
            // 最初のTweenが既に終了しているならRestart.
            else
            {
                openTween.Restart();
            }
        }

        public void Close()
        {
            if (isMoving || !isOpen)
                return;

            // 同上
            if (closeTween == null)
            {
                // The closed x is computed once, on the first Close: width 300 and button 60 give
                // 300 - 60 - 4 = 236. Later size changes are not picked up.
                closeTween = thisRTF
                    .DOAnchorPosX(thisRTF.sizeDelta.x - systemButton.sizeDelta.x - margin, TweenDuration, true)
                    .SetAutoKill(false);

                closeTween.OnComplete(() =>
                {
                    isMoving = false;
                    isOpen = false;
                });
            }
            else
            {
                closeTween.Restart();
            }
        }

        private void Awake()
        {
            thisRTF = gameObject.GetComponent<RectTransform>();
        }
    }
}
