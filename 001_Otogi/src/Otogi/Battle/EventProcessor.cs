/*
 * Feeds event contexts one at a time through a fixed sequence of drawing steps. Update moves at
 * most one context per call from the caller's queue into the pending queue, then tries to start
 * drawing. ProcessNext starts a Draw only when nothing else is drawing. Finish runs on completion
 * or error, releases the engine freeze held for that context, and starts the next one. A context
 * marked as a dropped connection discards everything pending and starts a reconnect instead of
 * being drawn.
 */
using System;
using System.Collections.Generic;
using UniRx;
using UnityEngine;

namespace Otogi.Battle
{
    /// <summary>
    /// バトルエンジンの一回の更新で起きた出来事（EventContext）を一つずつ順に画面へ描く。
    /// サーバーが描画待ちに止めた時間（FreezeCount）は描き終わってから解く。
    /// </summary>
    public class EventProcessor
    {
        /// <summary>プレイヤーの操作でバトルを止める理由</summary>
        public enum FreezeType
        {
            Item,
        }

        private readonly BattleClientApi api;
        private readonly BattleClientEventApi eventApi;
        /// <summary>
        /// Holds contexts taken from the caller that have not been drawn yet. The queue is cleared
        /// when the connection drops.
        /// </summary>
        private readonly Queue<EventContext> pending = new Queue<EventContext>();
        /// <summary>
        /// Holds the reasons currently freezing the engine. Because it is a set, each reason holds
        /// at most one freeze count.
        /// </summary>
        private readonly HashSet<FreezeType> freezes = new HashSet<FreezeType>();
        /// <summary>
        /// True from the start of a Draw until Finish. While set, it stops ProcessNext from
        /// starting a second draw.
        /// </summary>
        private bool isProcessing;

        public EventProcessor(BattleClientApi battleClientApi, BattleClientEventApi battleClientEventApi)
        {
            api = battleClientApi;
            eventApi = battleClientEventApi;
        }

        /// <summary>
        /// 待ちの出来事を一つ受け取り、描画中でなければ次を描き始める
        /// </summary>
        public void Update(Queue<EventContext> eventContexts)
        {
            // Only one context is taken per call, so a burst of contexts is absorbed over several
            // Update calls.
            if (eventContexts.Count > 0)
            {
                pending.Enqueue(eventContexts.Dequeue());
            }
            // Runs even when nothing new arrived, so a context left waiting while updates were
            // stopped gets started on a later call.
            ProcessNext();
        }

        public void Freeze(FreezeType freezeType)
        {
            // Freezing twice for the same reason adds only one engine freeze. Unfreeze mirrors
            // this and releases one count only if the reason was held.
            if (freezes.Add(freezeType))
            {
                api.ApiFacade.Action.Freeze(1);
            }
        }

        public void Unfreeze(FreezeType freezeType)
        {
            if (freezes.Remove(freezeType))
            {
                api.ApiFacade.Action.Unfreeze(1);
            }
        }

        private void ProcessNext()
        {
            // Returns early while a draw is running, when nothing is waiting, or while updates are
            // stopped. In the stopped case, contexts stay queued until a later Update.
            if (isProcessing || pending.Count == 0 || api.CurrentStatus.IsStopUpdate)
            {
                return;
            }

            var context = pending.Dequeue();
            // This is checked before isProcessing is set, so a dropped connection never leaves the
            // processor marked busy.
            if (context.ConnectionDropped)
            {
                // つなぎ直す（初期化データが来たらバトルを再開する）。つなげなければ通信エラーを知らせてバトルを抜ける
                pending.Clear();
                api.Reconnection = true;
                // 初期化データとバトル開始がまた来て足し直されるもの（ウェーブのスキル、ユーザーデータ更新の受け取り）を外す
                api.BattleSkillCardManager.ActiveSkills.Clear();
                Global.gUI.UserDataUpdated -= api.BattleWindowManager.UserDataUpdated;
                Global.gUI.UserDataUpdateRequested -= api.BattleWindowManager.UserDataUpdateRequested;
                // Reconnect yields whether it succeeded, and only a false result reaches the
                // dialog and the scene exit. The subscription is tied to the client's disposable.
                api.BattleEngine.Reconnect()
                    .Where(reconnected => !reconnected)
                    .SelectMany(_ => Dialog.ShowOk("發生網路錯誤。\n請從參加中的分頁再度參加。"))
                    .Subscribe(_ => api.BattleClientInterface.MoveFromBattleScene())
                    .AddTo(api.AutoDisposable);
                return;
            }

            // The flag is raised before subscribing, so a Draw that completes synchronously calls
            // Finish with the flag already set, and Finish clears it.
            isProcessing = true;
            Draw(context)
                .Subscribe(_ => { }, exception =>
                {
                    Debug.LogException(exception);
                    Finish(context);
                }, () => Finish(context))
                .AddTo(api.AutoDisposable);
        }

        private void Finish(EventContext context)
        {
            // Releases the engine freeze that was recorded for this context. A count of zero or
            // less releases nothing.
            if (context.FreezeCount > 0)
            {
                api.ApiFacade.Action.Unfreeze(context.FreezeCount);
            }
            isProcessing = false;
            // Starts the next pending context. When that context also finishes synchronously, this
            // nests Finish and ProcessNext calls.
            ProcessNext();
        }

        /// <summary>
        /// 出来事を起きた順（開始、ウェーブ、出現、ターン、行動、結果、ウェーブ終了、終了）に描く
        /// </summary>
        private IObservable<EventContext> Draw(EventContext context)
        {
            // Every context walks this whole list in this order. BattleWaveEndedEvent comes before
            // BattleEndedEvent and skips its fade when both are present in the same context.
            var steps = new Func<EventContext, IObservable<EventContext>>[]
            {
                eventApi.BattleStartedEvent.Execute,
                eventApi.BattleWaveStartedEvent.Execute,
                eventApi.BattleSpawnedEvent.Execute,
                eventApi.BattleSpawnedEvent.ExecuteSpawnedMonsterStatus,
                eventApi.BattleSpawnedEvent.ExecuteSpawnedMonsterSkillCard,
                eventApi.BattleSpecialActionMonsterSummonedEvent.Execute,
                eventApi.BattleTurnStartedEvent.Execute,
                eventApi.BattlePhaseChangedEvent.Execute,
                eventApi.SpecialPhaseChangedEvent.Execute,
                eventApi.BattleModelChangedEvent.Execute,
                eventApi.BattleAttributeChangedEvent.Execute,
                eventApi.BattleSkillMutationChangedEvent.Execute,
                eventApi.BattleApItemUsedEvent.Execute,
                eventApi.BattleChainSkillUsedEvent.Execute,
                eventApi.BattleSkillEvent.Execute,
                eventApi.BattleAttackeEvent.Execute,
                eventApi.BattleAttackFailedEvent.Execute,
                eventApi.BattleDelayedEvent.Execute,
                eventApi.BattleSharedHPMonsterHpChangedEvent.Execute,
                eventApi.BattleCheatedDeathEvent.Execute,
                eventApi.BattleAuraEndedEvent.Execute,
                eventApi.BattleFinishingMoveShieldEvent.Execute,
                eventApi.BattleEnragedModeStateChangedEvent.Execute,
                eventApi.BattleMonsterPartDestroyedEvent.Execute,
                eventApi.BattleMonsterExplodedEvent.Execute,
                eventApi.BattleCageEvent.Execute,
                eventApi.BattleDroppedEvent.Execute,
                eventApi.BattleSynchronizedEvent.Execute,
                eventApi.BattleParticipantEvent.Execute,
                eventApi.BattleMissionStateChangedEvent.Execute,
                eventApi.BattleAlmostVictoriousEvent.Execute,
                eventApi.BattlePlayerAlmostDefeatedEvent.Execute,
                eventApi.BattleWaveEndedEvent.Execute,
                eventApi.BattleEndedEvent.Execute,
            };

            // 一つの描画が終わって（何も流さずに終わっても）から次を描く。最後にチェインのゲージを今の点数に合わせる。
            var drawing = Observable.Return(context);
            foreach (var step in steps)
            {
                // SelectMany chains the steps, so a step is invoked only after the previous one
                // has yielded. Because step(c) is called inside the lambda, a step's draws start
                // only when its turn comes.
                drawing = drawing.SelectMany(c => Observable.WhenAll(step(c)).Select(_ => c));
            }
            // The chain gauge update runs once, after the last step, as the final part of drawing
            // this context.
            return drawing.SelectMany(c => Observable.WhenAll(api.BattleChainSkillManager.UpdateGage()).Select(_ => c));
        }
    }
}
