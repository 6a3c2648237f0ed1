/*
 * Loads, shows, times and recycles battlefield effects, all tracked in one list. GetEffect reuses
 * a hidden instance with the same asset name when pooling is asked for; otherwise it loads the
 * bundle and instantiates it under the field effect background. UntilEffectAnimationAsObservable
 * hides an effect after its play time, scaled by the draw speed. An effect with an EndTurn is not
 * hidden, and stays until CheckDestroy removes it after that turn has passed. RemovePool destroys
 * all tracked effects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanvinex.BattleEngine.Models;
using Otogi.Battle.Managements.Objects;
using UniRx;
using UnityEngine;

namespace Otogi.Battle.Managements
{
    /// <summary>
    /// 戦場のエフェクト（読み込み、出して再生が終わるのを待つ、使い回し、ターンが過ぎたら消す）
    /// </summary>
    public class BattleEffectManager
    {
        private readonly BattleClientApi api;
        private readonly List<EffectData> effects = new List<EffectData>();
        private float drawSpeed = 1f;

        public BattleEffectManager(BattleClientApi battleClientApi)
        {
            api = battleClientApi;
        }

        /// <summary>再生速度（倍速）</summary>
        public void SetDrawTime(float speed)
        {
            // The 0.1 floor keeps the timer divisor positive. For example, speed 2 shortens a 1.5
            // s effect to 0.75 s.
            drawSpeed = Math.Max(speed, 0.1f);
        }

        /// <summary>
        /// エフェクトを読み込んで戦場に出す。usePool なら隠れている同じエフェクトを使い回す。
        /// </summary>
        public IObservable<EffectData> GetEffect(string assetBundleName, string assetName, bool usePool)
        {
            // Only inactive instances are reused, so an effect still on screen is not handed out a
            // second time.
            var pooled = usePool ? effects.FirstOrDefault(e => e.Name == assetName && e.Obj != null && !e.Obj.activeSelf) : null;
            if (pooled != null)
            {
                pooled.Obj.SetActive(true);
                return Observable.Return(pooled);
            }
            return Global.ResourceMng.LoadEffectAssets(assetBundleName)
                .Select(prefab =>
                {
                    var effect = new EffectData
                    {
                        Name = assetName,
                        Obj = UnityEngine.Object.Instantiate(prefab, api.BattleObjectManager.GetFieldEffectGroup().Background),
                    };
                    effect.Obj.SetActive(true);
                    // Every newly loaded instance is kept for later pooling and cleanup, whether
                    // or not usePool was set.
                    effects.Add(effect);
                    return effect;
                });
        }

        /// <summary>
        /// エフェクトの再生（seconds 秒、倍速なら短く）が終わるまで待って隠す
        /// </summary>
        public IObservable<Unit> UntilEffectAnimationAsObservable(EffectData effectData, float seconds)
        {
            return Observable.Timer(TimeSpan.FromSeconds(seconds / drawSpeed))
                .Do(_ =>
                {
                    if (effectData.Obj != null && !effectData.EndTurn.HasValue)
                    {
                        effectData.Obj.SetActive(false);
                    }
                })
                .AsUnitObservable();
        }

        /// <summary>
        /// ターンが進んだ：残り続けるエフェクトのうち期限の過ぎたものを消す
        /// </summary>
        public void CheckDestroy(int currentTurnNumber, BattleModes battleMode)
        {
            // ToArray takes a snapshot so the list can be changed inside the loop. An effect with
            // EndTurn 5 is removed once the turn number reaches 6.
            foreach (var effect in effects.Where(e => e.EndTurn.HasValue && e.EndTurn.Value < currentTurnNumber).ToArray())
            {
                UnityEngine.Object.Destroy(effect.Obj);
                effects.Remove(effect);
            }
        }

        /// <summary>出したエフェクトを全部消す</summary>
        public void RemovePool()
        {
            foreach (var effect in effects.Where(e => e.Obj != null))
            {
                UnityEngine.Object.Destroy(effect.Obj);
            }
            effects.Clear();
        }
    }
}
