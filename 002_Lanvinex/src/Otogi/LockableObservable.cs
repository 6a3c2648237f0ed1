/*
 * Gates an observable chain behind a named lock scope, so a chain only proceeds while its scope is
 * free and the Global scope is not held. Lock filters the source through TryLock, hands the chain
 * builder an unlock action, subscribes to the result, and returns a disposable that ends the
 * subscription and releases the lock. TryLock, Unlock and Reset share the static scopedLocks
 * dictionary guarded by locker, and the release itself is deferred to the main thread's end of
 * frame.
 */
using System;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.Threading;
using UniRx;
using UniRx.Operators;
using UnityEngine;

// UniRxを利用* する中で処理を排他的に行うため、クリック後・インスタンス生成後などに処理のロックを行い、
// IDisposableやアクションを登録するパターンが頻出するため対応を`LockableObservable`にまとめました。
// 利用パターンは`ObservableButton`が最もわかりやすいですが、Observableに対するLock(LockScopes.XXX)を呼び出すことで実現している。
// *元々はこのような対応がシンプルにできなかったため、Rxから少し逸脱気味でした。

// ChainではUnlockを適切なタイミングで行ってください。thenをTakeUntil(compileObservable)でもいいのですがChainする数が増えて大変です。
// ex: (unlock, onClickObservable) => onClickObservable.Do(unlock).Do(_ => onClick()).SelectMany(_ => CreateComplete())

namespace Otogi
{
    // 拡張メソッドを所有するクラス
    public static class LockableObservable
    {
        // チェーン部分処理でエラーを起こして、処理が続行できなくなったときのsafeguardとしてunlockを呼び出しcatchで再度例外をスロー
        // subscribeでドメインロジックのエラーをハンドリングして、unlockをするとしてもモス系などで発生したエラーを適切に解放できない可能性あり
        public static IDisposable Lock<T, TResult>(this IObservable<T> observable, LockScopes scope, Func<Action, IObservable<T>, IObservable<TResult>> chain)
        {
            IObservable<T> start = observable;
            // A per-call flag that becomes true only after this chain's own TryLock succeeds, so
            // unlock does nothing for emissions that were filtered out.
            var wasLocked = false;
            var unlock = new Action(() =>
            {
                if (wasLocked)
                    UniRx.Scheduler.MainThreadEndOfFrame.Schedule(() =>
                    {
                        wasLocked = false;
                        Unlock(scope);
                    });
            });
            start = start.Where(p => TryLock(scope)).Do(_ => wasLocked = true);
            IObservable<TResult> chainObservable;
            try
            {
                chainObservable = chain.Invoke(unlock, start);
            }
            catch
            {
                // Releases before rethrowing, so a failure while building the chain does not leave
                // the scope held; this does nothing unless wasLocked is already true.
                unlock();
                throw;
            }
                

            var chainSubscribtion = chainObservable.Subscribe(
                _ => { }, // noop
                error =>
                {
                    // An error ends the subscription, so the lock is released here; values are
                    // discarded, so any work must happen inside the chain's own operators.
                    Debug.LogError(error);
                    unlock();
                });

            var disposable = Disposable.Create(() =>
            {
                chainSubscribtion.Dispose();
                // Disposing also releases the lock, so tearing the chain down partway frees the
                // scope.
                unlock();
            });
            return disposable;
        }

        static Dictionary<LockScopes, bool> scopedLocks = new Dictionary<LockScopes, bool>();
        static System.Object locker = new System.Object();

        /// <summary>
        /// Drops every held scope at once, whichever chains hold them; their later unlocks find
        /// nothing to remove.
        /// </summary>
        public static void Reset()
        {
            lock (locker)
            {
                scopedLocks.Clear();
            }
        }

        static void Unlock(LockScopes scope)
        {
            lock (locker)
            {
                if (scopedLocks.ContainsKey(scope))
                {
                    scopedLocks.Remove(scope);
                    UnityEngine.Debug.Log($"************************ Scope {scope} changed to Unlocked");
                }
            }
        }
        static bool TryLock(LockScopes scope)
        {
            lock (locker)
            {
                // Example: with Global held, TryLock for LockScopes.UGacha fails at the second
                // check; with nothing held, it records the scope and returns true.
                if (scopedLocks.ContainsKey(scope))
                {
                    UnityEngine.Debug.Log($"************************ Scope {scope} is already locked");
                    return false;
                }
                else if (scopedLocks.ContainsKey(LockScopes.Global))
                {
                    UnityEngine.Debug.Log($"************************ Scope {scope} is already locked (Global active)");
                    return false;
                }
            }
            UnityEngine.Debug.Log($"************************ Scope {scope} lock is false");
            scopedLocks[scope] = true;
            return true;
        }
    }
}
