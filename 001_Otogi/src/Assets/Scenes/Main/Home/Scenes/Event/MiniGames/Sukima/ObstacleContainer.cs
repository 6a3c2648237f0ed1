/*
 * Holds the obstacle GameObjects placed under one container; constructors assign or replace the
 * array directly.
 */
using UnityEngine;

namespace Assets.Scenes.Main.Home.Scenes.Event.MiniGames.Sukima
{
    public class ObstacleContainer : MonoBehaviour
    {
        [SerializeField]
        private GameObject[] obstacles;

        public GameObject[] Obstacles { get { return obstacles; } set { obstacles = value; } }
    }
}
