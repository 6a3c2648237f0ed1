/*
 * Stateless helpers for the Sukima mini game: dropping z from vectors, choosing a weighted random
 * index, scrolling a RawImage texture in timed steps, and a coroutine that waits for an Animator
 * state to finish.
 */
using System.Linq;
using System;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scenes.Main.Home.Scenes.Event.MiniGames.Sukima
{
    public static class SukimaFunctions
    {
        public static Vector2[] ConvertToVector2(Vector3[] vec)
        {
            Vector2[] vec2 = new Vector2[vec.Length];
            for (int i = 0; i < vec.Length; i++)
            {
                vec2[i] = new Vector2(vec[i].x, vec[i].y);
            }

            return vec2;
        }

        /// <summary>
        /// Index i wins with chance rates[i] / sum: for {1, 3} the roll falls in 0..3, so 0 picks
        /// index 0 and 1 to 3 pick index 1. An empty array, or a roll that no running total
        /// exceeds, returns 0.
        /// </summary>
        public static int SelectByProbability(int[] rates)
        {
            if (rates.Length == 0)
            {
                return 0;
            }

            int sum = rates.Sum();
            int rnd = UnityEngine.Random.Range(0, sum);
            int current = 0;
            for (int i = 0; i < rates.Count(); i++)
            {
                if (rnd < (current += rates[i]))
                {
                    return i;
                }
            }

            return 0;
        }

        public static IObservable<Unit> ShiftTexture(RawImage target, float shiftValue, float speed, float duration)
        {
            float periodDuration = duration;
            float distancePerPeriod = speed;
            // speed is the uvRect step per tick and duration the tick interval in milliseconds;
            // the step count truncates, so a shift of -0.5 at speed 0.2 gives 2 steps of -0.2.
            int periods = (int)(Math.Abs(shiftValue) / distancePerPeriod);

            if (shiftValue < 0)
            {
                distancePerPeriod *= -1;
            }

            return Observable.Create<Unit>(observer =>
                Observable.Timer(TimeSpan.Zero, TimeSpan.FromMilliseconds(periodDuration)).Take(periods).Subscribe(
                    _ =>
                    {
                        float xCoord = target.uvRect.x;
                        xCoord += distancePerPeriod;
                        // Only x carries over between ticks; y is reset to 0 and the size to 1 by
                        // 1 on each step.
                        target.uvRect = new Rect(new Vector2(xCoord, 0), new Vector2(1, 1));
                    },
                    () =>
                    {
                        // One value is emitted after the last step; when periods is 0, Take
                        // completes at once and this fires immediately.
                        observer.OnNext(Unit.Default);
                        observer.OnCompleted();
                    }
                )
            );
        }

        public static System.Collections.IEnumerator WaitEndAnimation(Animator animator, float time = 1f)
        {
            // Waits one frame so the state info reflects a just-triggered animation; the loop then
            // ends once normalizedTime passes time or the Animator is destroyed.
            yield return null;
            AnimatorStateInfo info = animator.GetCurrentAnimatorStateInfo(0);
            while (info.normalizedTime <= time)
            {
                if (!animator)
                {
                    break;
                }

                info = animator.GetCurrentAnimatorStateInfo(0);
                yield return null;
            }
        }
    }
}
