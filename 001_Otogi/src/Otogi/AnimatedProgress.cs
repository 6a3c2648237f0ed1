/*
 * Gauge whose shown value moves toward a target ratio by at most speed per second, redrawing the
 * fill and a floored percent each frame.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Otogi
{
    /// <summary>
    /// ダウンロードの進み具合を示すゲージ 値は目標へ毎フレーム少しずつ近づく
    /// </summary>
    public class AnimatedProgress : MonoBehaviour
    {
        [SerializeField] private Image gauge;
        [SerializeField] private Text percentText;
        //! 1秒あたりにゲージが進む割合
        [SerializeField] private float speed = 2f;

        private float target;
        private float current;

        public void ResetProgress()
        {
            target = 0f;
            current = 0f;
            Apply();
        }

        public void UpdateProgress(long downloaded, long total)
        {
            // A total of zero or less gives 0; the ratio is clamped, so 150 of 100 shows as full.
            target = total <= 0 ? 0f : Mathf.Clamp01((float)downloaded / total);
            // A lower target is applied at once rather than animated, so restarting a download
            // empties the gauge immediately.
            if (target < current)
            {
                current = target;
            }
        }

        private void Update()
        {
            // With speed 2 at 60 fps each frame moves about 0.033, so going from empty to full
            // takes half a second.
            current = Mathf.MoveTowards(current, target, speed * Time.deltaTime);
            Apply();
        }

        private void Apply()
        {
            if (gauge != null)
            {
                gauge.fillAmount = current;
            }
            if (percentText != null)
            {
                // Flooring keeps 0.999 at 99%, so 100% appears only when the gauge is full.
                percentText.text = $"{Mathf.FloorToInt(current * 100f)}%";
            }
        }
    }
}
