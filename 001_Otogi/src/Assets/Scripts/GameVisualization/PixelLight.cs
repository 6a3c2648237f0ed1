/*
 * Shrinks and restores a square lit area built from five rectangles, a center image and four
 * border images, all resized through sizeDelta. lightRange tracks the current size and starts at
 * 1150 on Awake. CalculateLightRange takes an amount off using one-second linear DOTween resizes,
 * while Recovery adds a fraction of the maximum back at once. Both cancel any running tweens on
 * every image first, so each change is computed from the sizes the images have at that moment,
 * even partway through a tween.
 */
using DG.Tweening;
using UnityEngine;

namespace Assets.Scripts.GameVisualization
{
    public class PixelLight : MonoBehaviour
    {
        [SerializeField]
        RectTransform lightMainImage;
        [SerializeField]
        RectTransform lightLeftImage;
        [SerializeField]
        RectTransform lightRightImage;
        [SerializeField]
        RectTransform lightUpImage;
        [SerializeField]
        RectTransform lightDownImage;

        float lightRange;

        float lightRangeSpeed = 1f;

        const float lightRangeMin = 25f;

        const float lightRangeMax = 1150f;

        private void Awake()
        {
            this.lightRange = lightRangeMax;
        }

        public void CalculateLightRange(float value)
        {
            this.lightRange -= value;

            // Once lightRange would fall to 25 or below, it is held at 25 and no resize runs, so
            // the images keep their last size. Example: at 100, a value of 100 gives 0, which is
            // clamped to 25 with no tween.
            if (lightRange <= lightRangeMin)
            {
                this.lightRange = lightRangeMin;
            }
            else
            {
                lightMainImage.DOKill();
                // The center shrinks by value on both axes. The left and right borders widen by
                // value and lose height, and the top and bottom borders grow taller by value, so
                // the dark frame closes in as the light shrinks.
                Vector2 newSizeDelta = new Vector2(lightMainImage.sizeDelta.x - value, lightMainImage.sizeDelta.y - value);
                lightMainImage.DOSizeDelta(newSizeDelta, lightRangeSpeed).SetEase(Ease.Linear);

                lightLeftImage.DOKill();
                newSizeDelta = new Vector2(lightLeftImage.sizeDelta.x + value, lightLeftImage.sizeDelta.y - value);
                lightLeftImage.DOSizeDelta(newSizeDelta, lightRangeSpeed).SetEase(Ease.Linear);

                lightRightImage.DOKill();
                newSizeDelta = new Vector2(lightRightImage.sizeDelta.x + value, lightRightImage.sizeDelta.y - value);
                lightRightImage.DOSizeDelta(newSizeDelta, lightRangeSpeed).SetEase(Ease.Linear);

                lightUpImage.DOKill();
                newSizeDelta = new Vector2(lightUpImage.sizeDelta.x, lightUpImage.sizeDelta.y + value);
                lightUpImage.DOSizeDelta(newSizeDelta, lightRangeSpeed).SetEase(Ease.Linear);

                lightDownImage.DOKill();
                newSizeDelta = new Vector2(lightDownImage.sizeDelta.x, lightDownImage.sizeDelta.y + value);
                lightDownImage.DOSizeDelta(newSizeDelta, lightRangeSpeed).SetEase(Ease.Linear);
            }
        }

        public void Recovery(float value)
        {
            // value is a fraction of the maximum: 0.1 adds 1150 * 0.1 = 115. If that would pass
            // 1150, everything snaps to the full layout: a 1150-square center, side borders of
            // zero width and top and bottom borders of zero height.
            if (lightRange + lightRangeMax * value > lightRangeMax)
            {
                lightRange = lightRangeMax;
                lightMainImage.DOKill();
                lightMainImage.sizeDelta = new Vector2(lightRangeMax, lightRangeMax);
                lightLeftImage.DOKill();
                lightLeftImage.sizeDelta = new Vector2(0, lightRangeMax);
                lightRightImage.DOKill();
                lightRightImage.sizeDelta = new Vector2(0, lightRangeMax);
                lightUpImage.DOKill();
                lightUpImage.sizeDelta = new Vector2(lightRangeMax, 0);
                lightDownImage.DOKill();
                lightDownImage.sizeDelta = new Vector2(lightRangeMax, 0);
            }
            else
            {
                this.lightRange += lightRangeMax * value;

                lightMainImage.DOKill();
                // Unlike CalculateLightRange, recovery sets the sizes at once with no tween. The
                // center is made square from its current width plus sizeChanger, and each border
                // moves the opposite way by the same amount.
                var sizeChanger = lightRangeMax * value;
                var valueX = lightMainImage.sizeDelta.x + lightRangeMax * value;
                lightMainImage.sizeDelta = new Vector2(valueX, valueX);

                lightLeftImage.DOKill();
                valueX = lightLeftImage.sizeDelta.x - sizeChanger;
                var valueY = lightLeftImage.sizeDelta.y + sizeChanger;
                lightLeftImage.sizeDelta = new Vector2(valueX, valueY);

                lightRightImage.DOKill();
                valueX = lightRightImage.sizeDelta.x - sizeChanger;
                valueY = lightRightImage.sizeDelta.y + sizeChanger;
                lightRightImage.sizeDelta = new Vector2(valueX, valueY);

                lightUpImage.DOKill();
                valueX = lightUpImage.sizeDelta.x + sizeChanger;
                valueY = lightUpImage.sizeDelta.y - sizeChanger;
                lightUpImage.sizeDelta = new Vector2(valueX, valueY);

                lightDownImage.DOKill();
                valueX = lightDownImage.sizeDelta.x + sizeChanger;
                valueY = lightDownImage.sizeDelta.y - sizeChanger;
                lightDownImage.sizeDelta = new Vector2(valueX, valueY);
            }
        }
    }
}
