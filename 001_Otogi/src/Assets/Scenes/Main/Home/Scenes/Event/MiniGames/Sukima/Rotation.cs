/*
 * Turns a UI element around its z axis every frame while IsActive is set, at rotationZ degrees per
 * second scaled by WorldSpeed.
 */
using UnityEngine;

namespace Assets.Scenes.Main.Home.Scenes.Event.MiniGames.Sukima
{
    public class Rotation : MonoBehaviour
    {
        [SerializeField]
        private float rotationZ;

        [SerializeField]
        private float worldSpeed = 1;
        public float WorldSpeed
        {
            get => this.worldSpeed;
            set => this.worldSpeed = value;
        }

        public float RotationZ
        {
            get => this.rotationZ;
            set => this.rotationZ = value;
        }

        [SerializeField]
        private bool isActive;

        public bool IsActive
        {
            get => this.isActive;
            set => this.isActive = value;
        }

        private void Update()
        {
            if (this.IsActive)
            {
                // Multiplying by Time.deltaTime keeps the speed independent of frame rate:
                // rotationZ 90 with WorldSpeed 2 turns 180 degrees per second.
                this.GetComponent<RectTransform>().Rotate(new Vector3(0, 0, this.rotationZ * this.WorldSpeed * Time.deltaTime));
            }
        }
    }
}
