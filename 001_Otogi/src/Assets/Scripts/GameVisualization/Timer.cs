/*
 * Counts elapsed play time while DoUpdate is true, shows it as MM:SS, and raises events for each
 * new whole second and at two fixed times. DoUpdate starts false, so the owner must set it to
 * start counting.
 */
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.GameVisualization
{
    public class Timer : MonoBehaviour
    {
        [SerializeField]
        private Text timerLabel;

        public Subject<int> OnPassedOneSecond { get; set; }

        public Subject<Unit> OnPassedBossSpawner { get; set; }

        public bool DoUpdate { get; set; }

        public int Minutes { get; set; }

        public float Seconds { get; set; }
        private float oldSeconds;

        private void Awake()
        {
            Minutes = 0;
            Seconds = 0f;
            oldSeconds = 0f;

            OnPassedOneSecond = new Subject<int>();

            OnPassedBossSpawner = new Subject<Unit>();

            DoUpdate = false;
        }

        private void Update()
        {
            if (!DoUpdate)
            {
                return;
            }

            Seconds += Time.deltaTime;

            if (Seconds >= 60f)
            {
                Minutes++;
                Seconds -= 60f;
            }

            // Comparing whole seconds with the previous frame makes each second fire once. The
            // value emitted is the second within the current minute, 0 to 59, so after 59 the next
            // value is 0.
            if ((int)Seconds != (int)oldSeconds)
            {
                timerLabel.text = string.Format("{0}:{1}", Minutes.ToString("D2"), ((int)Seconds).ToString("D2"));
                OnPassedOneSecond.OnNext((int)Seconds);
            }

            // Boss spawn events fire once at 3:33 and once at 8:31.
            if ((Minutes == 3) && ((int)Seconds == 33) && ((int)Seconds != (int)oldSeconds))
            {
                OnPassedBossSpawner.OnNext(Unit.Default);
            }
            else if ((Minutes == 8) && ((int)Seconds == 31) && ((int)Seconds != (int)oldSeconds))
            {
                OnPassedBossSpawner.OnNext(Unit.Default);
            }

            oldSeconds = Seconds;
        }
    }
}
