/*
 * Creates and updates a status panel per monster, keyed by EntityId, plus one shared stage
 * counter. CreateStatus instantiates the panel for the object type at the monster's status
 * position, hidden and filled with the pre-spawn HP. DrawStatus later shows the panel, or hides it
 * and the Spine when the monster is dead, and animates HP to the current value. The stage counter
 * follows one monster at a time, recorded in stageCountEntityId. UpdateActiveGage sets each
 * panel's action gauge from the monster's attack progress.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanvinex.BattleEngine.Models;
using Otogi.Battle.Objects;
using UniRx;
using UnityEngine;

namespace Otogi.Battle.Managements
{
    /// <summary>
    /// モンスターのステータス表示（HPゲージ・行動ゲージ・ステージの流れ）の管理
    /// </summary>
    public class BattleMonsterStatusManager
    {
        /// <summary>ステータス表示の種類（BattleObjectManager.MonsterStatusGroup のプレハブ）</summary>
        public enum ObjectType
        {
            Player,
            Enemy,
            Boss,
            FinishingMove,
            Cage,
        }

        /// <summary>ステージの流れの演出の種類</summary>
        public enum StageType
        {
            /// <summary>進むほど溜まる</summary>
            Proceeding,
            /// <summary>狂乱までの残り</summary>
            Enraged,
            /// <summary>必殺技までの段階</summary>
            Skill,
        }

        private readonly BattleClientApi api;
        private readonly Dictionary<int, BattleStatusObject> statusObjects = new Dictionary<int, BattleStatusObject>();
        private float animationTime = 0.3f;
        /// <summary>ステージカウンターを出しているモンスター</summary>
        private int? stageCountEntityId;

        public BattleMonsterStatusManager(BattleClientApi battleClientApi)
        {
            api = battleClientApi;
        }

        public void SetAnimationTime(float time)
        {
            // Scales from the fixed 0.3 s base, not from the current value, so repeated calls do
            // not compound. For example, time 0.5 gives 0.15 s.
            animationTime = 0.3f * time;
        }

        /// <summary>
        /// モンスターのステータス表示を作る（出現前のHPで）
        /// </summary>
        public void CreateStatus(MonsterState monsterState, MonsterStatusState originalStatus, ObjectType objectType)
        {
            var group = api.BattleObjectManager.GetMonsterStatusGroup();
            BattleStatusObject prefab;
            switch (objectType)
            {
                case ObjectType.Player: prefab = group.PlayerStatus; break;
                case ObjectType.Boss: prefab = group.BossStatus; break;
                case ObjectType.FinishingMove: prefab = group.FinishingMoveStatus; break;
                case ObjectType.Cage: prefab = group.CageStatus; break;
                // Enemy and any unlisted type both use the enemy prefab.
                default: prefab = group.EnemyStatus; break;
            }

            BattleStatusObject old;
            if (statusObjects.TryGetValue(monsterState.EntityId, out old))
            {
                // Recreating a panel for an EntityId that already has one destroys the old panel
                // first.
                UnityEngine.Object.Destroy(old.gameObject);
            }

            var statusObject = UnityEngine.Object.Instantiate(prefab.gameObject, group.Parent).GetComponent<BattleStatusObject>();
            var positionData = api.BattleMonsterManager.GetMonsterPositionData(monsterState);
            if (positionData != null && positionData.StatusPosition != null)
            {
                statusObject.transform.position = positionData.StatusPosition.position;
            }
            // Starts from originalStatus's HP, so DrawStatus can animate from the pre-spawn HP to
            // the current HP.
            statusObject.Initialize(monsterState.EntityId, originalStatus.CurrentHPPercent);
            // Stays hidden until DrawStatus decides whether it is shown.
            statusObject.gameObject.SetActive(false);
            statusObjects[monsterState.EntityId] = statusObject;
        }

        public BattleStatusObject GetBattleStatusObject(int entityId)
        {
            BattleStatusObject statusObject;
            return statusObjects.TryGetValue(entityId, out statusObject) ? statusObject : null;
        }

        /// <summary>
        /// ステータスを表示して、HPゲージを今のHPまで動かす
        /// </summary>
        public IObservable<Unit> DrawStatus(MonsterState monsterState)
        {
            var statusObject = GetBattleStatusObject(monsterState.EntityId);
            if (statusObject == null)
            {
                return Observable.ReturnUnit();
            }
            var isDead = (monsterState.Flags & MonsterStateFlags.Dead) == MonsterStateFlags.Dead;
            // For a dead monster the panel and the body are hidden, but the HP animation is still
            // started and returned.
            statusObject.gameObject.SetActive(!isDead);
            var spine = api.BattleMonsterManager.GetSpine(monsterState);
            if (isDead && spine != null)
            {
                spine.SetActive(false);
            }
            return statusObject.DrawHp(monsterState.Status.CurrentHPPercent, animationTime);
        }

        /// <summary>
        /// モンスターにステージの流れの演出を付ける
        /// </summary>
        public void CreateStageCount(MonsterState monsterState, StageType stageType)
        {
            // Only one monster owns the shared counter, and a later call moves ownership to the
            // new monster.
            stageCountEntityId = monsterState.EntityId;
            api.BattleObjectManager.GetMonsterStatusGroup().StageCounter.Initialized(api.BattleSpriteManager, stageType);
        }

        /// <summary>
        /// ステージの流れを今の進み具合で表示する
        /// </summary>
        public void DrawStageCount(MonsterState monsterState)
        {
            // Skips monsters other than the owner and monsters without stage progress. When no
            // owner is set (null), every call returns here.
            if (stageCountEntityId != monsterState.EntityId || monsterState.AiScenarioState == null ||
                monsterState.AiScenarioState.StageProgress == null)
            {
                return;
            }
            var stageCounter = api.BattleObjectManager.GetMonsterStatusGroup().StageCounter;
            stageCounter.Draw();
            stageCounter.Set(monsterState.AiScenarioState.StageProgress);
        }

        /// <summary>
        /// ステージの流れの演出を閉じる
        /// </summary>
        public void CloseStageCount()
        {
            stageCountEntityId = null;
            api.BattleObjectManager.GetMonsterStatusGroup().StageCounter.Close(animationTime);
        }

        /// <summary>
        /// 行動ゲージを各モンスターの攻撃の進み具合に合わせる（リアルタイムバトル）
        /// </summary>
        public void UpdateActiveGage()
        {
            // Covers the player party and the current wave's monsters. Monsters without a panel
            // are skipped.
            foreach (var monsterState in api.BattleState.PlayerParty.Concat(api.BattleState.CurrentWave.Monsters))
            {
                var statusObject = GetBattleStatusObject(monsterState.EntityId);
                if (statusObject != null)
                {
                    // AttackProgress is read on a 0 to 100 scale and mapped to 0 to 1, with null
                    // counted as 0. For example, 45 gives 0.45.
                    statusObject.SetActiveGage((monsterState.AttackProgress ?? 0) / 100f);
                }
            }
        }
    }
}
