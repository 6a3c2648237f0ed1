/*
 * Moves a UI element's RectTransform along a list of local positions, bouncing back and forth
 * between the two ends of the list. Each frame Update steps toward the current target point at
 * velocity times WorldSpeed. Once the element is close enough to the target,
 * InitializeNextPathPoint applies that point's exit options and then picks the next index; the
 * options are a new speed, a pause, or a jump back to the first point. While a pause runs,
 * TimerTick counts it down and no movement happens.
 */
using System;
using UniRx;
using UnityEngine;

namespace Assets.Scenes.Main.Home.Scenes.Event.MiniGames.Sukima
{
    public class PathNavigation : MonoBehaviour
    {
        [SerializeField]
        private PathPoint[] path;

        public PathPoint[] Path
        {
            get => this.path;
            // Setting a path does not reset nextPointIndex; it forces forward travel, applies the
            // exit options of the point at the current index and advances from there.
            set
            {
                this.path = value;
                this.pathDirection = 1;
                this.InitializeNextPathPoint();
            }
        }

        public int PathLenght { get; private set; }

        [SerializeField]
        private float velocity;

        [SerializeField]
        private float worldSpeed = 1;
        public float WorldSpeed
        {
            get => this.worldSpeed;
            set => this.worldSpeed = value;
        }

        [SerializeField]
        private int nextPointIndex;

        [SerializeField]
        private int pathDirection;

        [SerializeField]
        private bool isActive;

        public bool IsActive
        {
            get => this.isActive;
            set => this.isActive = value;
        }

        private TimeSpan delayTimer;

        private bool delayIsActive;

        void Update()
        {
            if (!this.IsActive) { return; }

            // The next index has already been chosen before a pause starts, so the element resumes
            // toward the new target once the countdown ends.
            if (this.delayIsActive)
            {
                this.TimerTick();
                return;
            }

            if (this.path != null && this.path.Length > 0)
            {
                RectTransform rect = GetComponent<RectTransform>();
                Vector3 currentPosition = rect.localPosition;
                Vector3 destinationPosition = this.path[this.nextPointIndex].Position;

                // The step has a fixed length and is not clamped to the remaining distance, so the
                // element can overshoot a target; PointPassed's tolerance absorbs that.
                Vector3 direction = Vector3.Normalize(destinationPosition - currentPosition) * this.velocity * this.WorldSpeed * Time.deltaTime;

                // Only x and y move; z keeps its current value.
                currentPosition = new Vector3(
                    currentPosition.x + direction.x,
                    currentPosition.y + direction.y,
                    currentPosition.z
                    );

                rect.localPosition = currentPosition;

                if (this.PointPassed(currentPosition, destinationPosition))
                {
                    this.InitializeNextPathPoint();
                }
            }
        }

        /// <summary>
        /// Both points are scaled by 0.01 and the squared distance is rounded to one decimal, so a
        /// point counts as passed within about 22 units; 20 units gives 0.04, which rounds to 0,
        /// while 25 units gives 0.0625, which rounds to 0.1.
        /// </summary>
        bool PointPassed(Vector3 position, Vector3 destination) =>
            Math.Round((destination * 0.01f - position * 0.01f).sqrMagnitude, 1) == 0 ? true : false;

        void TimerTick()
        {
            // The flag is cleared only on the frame after the timer reaches zero, so a pause lasts
            // at least one extra frame.
            if (this.delayTimer > TimeSpan.FromMilliseconds(0))
            {
                this.delayTimer -= TimeSpan.FromSeconds(Time.deltaTime);
            }
            else
            {
                this.delayIsActive = false;
            }
        }

        void InitializeNextPathPoint()
        {
            if (this.path == null || this.path.Length <= 0) { return; }
            // These exit options belong to the point just reached, since nextPointIndex has not
            // been advanced yet.
            if (this.path[this.nextPointIndex].IsSpeedChanger) { this.velocity = this.path[this.nextPointIndex].SpeedOnExit; }
            if (this.path[this.nextPointIndex].TimeDelayOnExit > 0f)
            {
                this.delayTimer = TimeSpan.FromSeconds(this.path[this.nextPointIndex].TimeDelayOnExit);
                this.delayIsActive = true;
            }
            // A reset point with a delay still teleports the element first, then waits.
            if (this.path[this.nextPointIndex].IsResetPoint) { this.ResetObjectPosition(); return; }

            this.nextPointIndex += this.pathDirection;

            // This is the ping-pong turn: with four points, stepping past index 3 reverses
            // direction and targets index 2.
            if (this.nextPointIndex == this.path.Length)
            {
                this.pathDirection = -1;
                this.nextPointIndex = this.path.Length - 2;
            }
            else if (this.nextPointIndex < 0)
            {
                this.pathDirection = 1;
                this.nextPointIndex = 1;
            }

            // On a one-point path, Length - 2 is -1, so this keeps index 0.
            if (this.nextPointIndex < 0)
            {
                this.nextPointIndex = 0;
            }
        }

        void ResetObjectPosition()
        {
            // Sets the next target to index 1, so the element immediately heads for the second
            // point.
            GetComponent<RectTransform>().localPosition = this.path[0].Position;
            this.pathDirection = 1;
            this.nextPointIndex = 1;
        }

        [Serializable]
        public class PathPoint
        {
            [SerializeField]
            private Vector3 point = new Vector3(0, 0, 0);

            [SerializeField]
            private float timeDelayOnExtit;

            [SerializeField]
            private float speedOnExit;

            [SerializeField]
            private bool isSpeedChanger;

            [SerializeField]
            private bool isResetPoint;

            public Vector3 Position
            {
                get => this.point;
                set => this.point = value;
            }

            public float TimeDelayOnExit
            {
                get => this.timeDelayOnExtit;
                set => this.timeDelayOnExtit = value;
            }

            public float SpeedOnExit
            {
                get => this.speedOnExit;
                set => this.speedOnExit = value;
            }

            public bool IsSpeedChanger
            {
                get => this.isSpeedChanger;
                set => this.isSpeedChanger = value;
            }

            public bool IsResetPoint
            {
                get => this.isResetPoint;
                set => this.isResetPoint = value;
            }
        }
    }
}
