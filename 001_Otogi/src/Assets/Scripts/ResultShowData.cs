/*
 * Plain value holder for one result display: points, minutes and seconds, a rarity number and the
 * text to show.
 */
using Assets.Scripts.GameVisualization;
using UnityEngine;

namespace Assets.Scripts
{
    public struct ResultShowData
    {
        //得点
        public int Points { get; set; }
        //分
        public int Minutes { get; set; }
        //秒
        public int Seconds { get; set; }
        //レア度
        public int Rarity { get; set; }
        //結果のテキスト
        public string Text { get; set; }
    }
}
