/*
 * Wraps a UI Image whose fill amount shows a light gauge: it is set full on Awake, and Refill adds
 * to the fill while capping it at 1.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.GameVisualization
{
    public class LightGage : MonoBehaviour
    {
        public float LightGageIFillAmount
        {
            get
            {
                return lightGage.fillAmount;
            }
            set
            {
                lightGage.fillAmount = value;
            }
        }

        [SerializeField]
        Image lightGage;

        private void Awake()
        {
            this.lightGage.fillAmount = 1;
        }

        public void Refill(float value)
        {
            // Example: a fill of 0.8 plus 0.3 would be 1.1, so the fill is set to exactly 1.
            if (lightGage.fillAmount + value <= 1f)
            {
                lightGage.fillAmount += value;
            }
            else
            {
                lightGage.fillAmount = 1f;
            }
        }
    }
}
