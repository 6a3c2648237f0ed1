/*
 * Tags an obstacle prefab with its type, set in the inspector; saved levels store the enum's
 * integer value, so reordering it changes their meaning.
 */
using System;
using UnityEngine;

namespace Assets.Scenes.Main.Home.Scenes.Event.MiniGames.Sukima
{
    public class Obstacle : MonoBehaviour
    {
        public enum ObstacleType
        {
            None,
            Circle,
            Plank,
            PlankHorizontal
        }

        [SerializeField]
        private ObstacleType type;

        public ObstacleType Type { get { return type; } }
    }
}
