/*
 * Tracks the Spine object of each monster on the field by EntityId and places new ones.
 * MonsterSpawn finds the slot through BattleObjectManager, loads the Spine by model id, and
 * replaces any existing Spine for that EntityId. It then applies the current animation speed and
 * records the monster. Mid-wave spawns tween in from their side's starting point before the stream
 * fires. Other managers use GetMonsterPositionData and GetSpine to find slots and bodies. The
 * cheated list collects monsters whose HP must be redrawn; TakeCheatedMonsters hands it out and
 * empties it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using Lanvinex.BattleEngine.Models;
using UniRx;
using UnityEngine;

namespace Otogi.Battle.Managements
{
    /// <summary>
    /// 戦場に立つモンスター（Spineの姿）と、その立ち位置
    /// </summary>
    public class BattleMonsterManager
    {
        /// <summary>戦場に出ているモンスター一体</summary>
        public class MonsterData
        {
            public MonsterState MonsterState { get; set; }
            public GameObject Spine { get; set; }
        }

        private readonly BattleClientApi api;
        /// <summary>
        /// Keyed by EntityId, one entry per monster, and overwritten when the same EntityId spawns
        /// again.
        /// </summary>
        private readonly Dictionary<int, MonsterData> monsters = new Dictionary<int, MonsterData>();
        private readonly List<MonsterState> cheatedMonsters = new List<MonsterState>();

        public BattleMonsterManager(BattleClientApi battleClientApi)
        {
            api = battleClientApi;
        }

        /// <summary>戦場に出ているモンスター全員</summary>
        public IEnumerable<MonsterData> GetMonsterDatas()
        {
            return monsters.Values;
        }

        public BattleObjectManager.MonsterPositionData GetMonsterPositionData(MonsterState monsterState)
        {
            // A null monster or a null position gives null, which the callers here treat as a
            // monster that is not placed.
            return monsterState == null || monsterState.Position == null ? null : api.BattleObjectManager.GetMonsterPosition(monsterState.Position);
        }

        public MonsterData GetMonsterData(MonsterState monsterState)
        {
            MonsterData monsterData;
            return monsters.TryGetValue(monsterState.EntityId, out monsterData) ? monsterData : null;
        }

        /// <summary>モンスター（マスターのID）の姿が戦場にあれば返す</summary>
        public MonsterData GetMonsterData(int monsterId)
        {
            // Matches the master MonsterRef.Id, not the EntityId. With several monsters of the
            // same master, the first one found in dictionary order is returned.
            return monsters.Values.FirstOrDefault(data => data.MonsterState.MonsterRef.Id == monsterId);
        }

        public GameObject GetSpine(MonsterState monsterState)
        {
            var monsterData = GetMonsterData(monsterState);
            return monsterData == null ? null : monsterData.Spine;
        }

        /// <summary>
        /// モンスターの姿を読み込んで立ち位置に置く。ウェーブの途中（isSpawnEnd でない）なら入場口から歩いて来る。
        /// 召喚されたモンスターは召喚の演出が出すまで隠しておく。置き終わったら流れる。
        /// </summary>
        public IObservable<Unit> MonsterSpawn(MonsterState monsterState, bool isActive, bool isSpawnEnd, MonsterSpawnReason reason)
        {
            var positionData = GetMonsterPositionData(monsterState);
            if (positionData == null)
            {
                return Observable.ReturnUnit();
            }

            return Global.ResourceMng.LoadSpine(api.GetModelId(monsterState))
                .Select(prefab =>
                {
                    var old = GetSpine(monsterState);
                    if (old != null)
                    {
                        UnityEngine.Object.Destroy(old);
                    }
                    var spine = UnityEngine.Object.Instantiate(prefab, positionData.Position);
                    spine.transform.localPosition = Vector3.zero;
                    // Summoned monsters stay hidden even when isActive is true.
                    spine.SetActive(isActive && reason != MonsterSpawnReason.Summoned);
                    foreach (var animator in spine.GetComponentsInChildren<Animator>())
                    {
                        // A new body takes the speed set earlier through
                        // BattleAnimationManager.SetSpeed.
                        animator.speed = api.BattleAnimationManager.Speed;
                    }
                    monsters[monsterState.EntityId] = new MonsterData { MonsterState = monsterState, Spine = spine };
                    return spine;
                })
                .SelectMany(spine =>
                {
                    var group = api.BattleObjectManager.GetMonsterPositionGroup();
                    // Player monsters enter from the left group and enemies from the right group.
                    var entry = monsterState.MonsterRef.IsPlayer ? group.LeftGroup : group.RightGroup;
                    if (isSpawnEnd || entry == null || entry.StartingPoint == null)
                    {
                        return Observable.ReturnUnit();
                    }
                    var arrived = new Subject<Unit>();
                    // The body is moved to the world-space starting point. It then tweens back to
                    // its slot's local origin over 0.5 s, and the subject fires when the tween
                    // completes.
                    spine.transform.position = entry.StartingPoint.position;
                    spine.transform.DOLocalMove(Vector3.zero, 0.5f).OnComplete(() =>
                    {
                        arrived.OnNext(Unit.Default);
                        arrived.OnCompleted();
                    });
                    return arrived;
                })
                .Take(1);
        }

        /// <summary>死を免れたモンスター（次の描画でHPを描き直す）</summary>
        public void AddCheatedMonster(MonsterState monsterState)
        {
            cheatedMonsters.Add(monsterState);
        }

        /// <summary>死を免れたモンスターを受け取って空にする</summary>
        public List<MonsterState> TakeCheatedMonsters()
        {
            // Copies the list before clearing it, so the returned list is not affected by later
            // additions.
            var taken = new List<MonsterState>(cheatedMonsters);
            cheatedMonsters.Clear();
            return taken;
        }
    }
}
