/*
 * Activates itself on Set and shows the total with the current culture's group separators, such as
 * 1,234,567.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Otogi.Battle.Objects
{
    /// <summary>
    /// スコアアタックなどで記録される、このバトルで与えたダメージの合計
    /// </summary>
    public class BattleDamageRecordObject : MonoBehaviour
    {
        [SerializeField] private Text total;

        public void Set(long damage)
        {
            gameObject.SetActive(true);
            total.text = damage.ToString("N0");
        }
    }
}
