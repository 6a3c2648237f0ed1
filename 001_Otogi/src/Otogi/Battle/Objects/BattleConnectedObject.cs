/*
 * Shows the connection indicator and moves it to the last sibling so it draws above its siblings.
 */
using UnityEngine;

namespace Otogi.Battle.Objects
{
    /// <summary>
    /// バトルサーバーに接続中の表示
    /// </summary>
    public class BattleConnectedObject : MonoBehaviour
    {
        public void Show()
        {
            gameObject.SetActive(true);
            transform.SetAsLastSibling();
        }
    }
}
