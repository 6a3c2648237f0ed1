/*
 * Fills the linked scroll layout with fifty null strings and an empty per-item callback, then
 * refreshes it once on start.
 */
using UnityEngine;
using Otogi;

namespace Albevio {
    /// <summary>
    /// スクロールテスト用スクリプト
    /// </summary>
    public class ScrollTest : MonoBehaviour
    {
        [SerializeField] private RespondToLayoutElement respondToLayoutElement;

        private void Start()
        {
            //適当にデータを作成
            var dataSource = new string [50];

            //ScrollRectContent初期化
            respondToLayoutElement.Setting(dataSource, (data, obj) => 
            {
            });

            respondToLayoutElement.RefreshScrollContentData();
        }

        private void Update()
        {

        }
    }
}
