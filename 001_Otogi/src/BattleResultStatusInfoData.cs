/*
 * Groups the UI references for a battle result status entry: an icon, plus a serializable group of
 * level images and texts set in the inspector.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class BattleResultStatusInfoData : MonoBehaviour
{
    [Serializable]
    public class Level
    {
        public Image Self;
        public Image Gage;
        public Text levelValue;
        public Text Exp;
    }

    public Image Icon;

    public Level LevelData;
}
