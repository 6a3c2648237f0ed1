/*
 * Waits until layer 0 of an Animator passes a normalized-time threshold, either as a coroutine or
 * as a UniRx observable that runs that coroutine; the wait skips one frame, then rereads the state
 * info each frame until the threshold is exceeded or the animator is destroyed.
 */
using System;
using System.Collections;
using UniRx;
using UnityEngine;

namespace Otogi
{
    /// <summary>
    /// Otogi ユーティリティ関数
    /// </summary>
    public static class OtogiUtilityFunctions
    {
        /// <summary>
        /// アニメーションの状態が終了状態になるを待つObservableを返す
        /// </summary>
        /// <param name="animator"></param>
        /// <param name="time"></param>
        /// <returns></returns>
        public static IObservable<Unit> WaitEndAnimationObservable(this Animator animator, float time)
        {
            return WaitEndAnimationEnumerable(animator, time).ToObservable(false);
        }

        /// <summary>
        /// アニメーションの状態が終了状態になるまで待つコルーチン
        /// </summary>
        /// <param name="animator"></param>
        /// <param name="time"></param>
        /// <returns></returns>
        public static IEnumerator WaitEndAnimationEnumerable(Animator animator, float time)
        {
            yield return null;
            AnimatorStateInfo info = animator.GetCurrentAnimatorStateInfo(0);
            // normalizedTime counts completed loops, so with time = 1 the wait ends only after one
            // full pass of the state, and a value of 0.5 ends it halfway through.
            while (info.normalizedTime <= time)
            {
                // Unity's bool conversion is false for a destroyed Animator, so the wait ends
                // early instead of reading a dead component.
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
