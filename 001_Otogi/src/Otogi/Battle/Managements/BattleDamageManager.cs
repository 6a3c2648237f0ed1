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
    /// ダメージ・回復の数字の表示（使い終わった数字は取っておいて使い回す）
    /// </summary>
    public class BattleDamageManager
    {
        private readonly BattleClientApi api;
        private readonly Dictionary<BattleDamageObject, List<BattleDamageObject>> pools = new Dictionary<BattleDamageObject, List<BattleDamageObject>>();
        private float drawTime = 0.8f;

        public BattleDamageManager(BattleClientApi battleClientApi)
        {
            api = battleClientApi;
        }

        /// <summary>数字を出しておく時間（再生速度の逆数を掛ける）</summary>
        public void SetDrawTime(float time)
        {
            drawTime = 0.8f * time;
        }

        /// <summary>
        /// 攻撃の結果をモンスターの上に出す（ミス・クリティカル・弱点で数字の種類を変える）
        /// </summary>
        public IObservable<Unit> DrawDamage(MonsterState target, long damage, CalculationResultFlag flags)
        {
            var group = api.BattleObjectManager.GetDamageTextGroup();
            if ((flags & CalculationResultFlag.Miss) == CalculationResultFlag.Miss)
            {
                return Draw(group.Miss, target, null, Color.white);
            }
            if ((flags & CalculationResultFlag.Critical) == CalculationResultFlag.Critical)
            {
                return Draw(group.Critical, target, damage, Color.yellow);
            }
            var prefab = (flags & CalculationResultFlag.Effective) == CalculationResultFlag.Effective ? group.Weakness : group.Critical;
            return Draw(prefab, target, damage, Color.white);
        }

        /// <summary>回復量をモンスターの上に出す</summary>
        public IObservable<Unit> DrawHealing(MonsterState target, long healing)
        {
            return Draw(api.BattleObjectManager.GetDamageTextGroup().Weakness, target, healing, Color.green);
        }

        /// <summary>
        /// スキル効果の結果（ダメージ・回復）をモンスター毎に出し、HPゲージを動かす
        /// </summary>
        public IObservable<Unit> DrawSkillEffects(Dictionary<MonsterState, SkillEffectResult[]> monsterEffects)
        {
            var draws = new List<IObservable<Unit>>();
            foreach (var pair in monsterEffects)
            {
                foreach (var result in pair.Value)
                {
                    var target = result.Monster ?? pair.Key;
                    if (result.EffectType == SkillEffectResultTypes.Damage)
                    {
                        draws.Add(DrawDamage(target, result.EffectValue, result.EffectFlags));
                    }
                    else if (result.EffectType == SkillEffectResultTypes.Heal)
                    {
                        draws.Add(DrawHealing(target, result.EffectValue));
                    }
                }
                draws.Add(api.BattleMonsterStatusManager.DrawStatus(pair.Key));
            }
            return draws.WhenAll();
        }

        /// <summary>取っておいた数字を全部消す</summary>
        public void RemovePool()
        {
            foreach (var damageObject in pools.Values.SelectMany(list => list).Where(o => o != null))
            {
                UnityEngine.Object.Destroy(damageObject.gameObject);
            }
            pools.Clear();
        }

        private IObservable<Unit> Draw(BattleDamageObject prefab, MonsterState target, long? value, Color color)
        {
            var positionData = api.BattleMonsterManager.GetMonsterPositionData(target);
            if (positionData == null || prefab == null)
            {
                return Observable.ReturnUnit();
            }

            List<BattleDamageObject> pool;
            if (!pools.TryGetValue(prefab, out pool))
            {
                pool = new List<BattleDamageObject>();
                pools.Add(prefab, pool);
            }
            var damageObject = pool.FirstOrDefault(o => !o.gameObject.activeSelf);
            if (damageObject == null)
            {
                damageObject = UnityEngine.Object.Instantiate(prefab.gameObject, api.BattleObjectManager.GetDamageTextGroup().Parent)
                    .GetComponent<BattleDamageObject>();
                pool.Add(damageObject);
            }
            return damageObject.Show(value, color, positionData.Position.position, drawTime);
        }
    }
}
