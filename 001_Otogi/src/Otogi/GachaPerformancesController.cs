/*
 * Plays the gacha draw effect for a result. Play converts the received items and picks an effect
 * prefab through GetPerformance, using the highest rarity and the performance type. A click or tap
 * skips the effect, and the returned observable signals once when it ends. Loaded effect instances
 * are kept in performanceCacheDict by path and file name, so later draws of the same kind reuse
 * one instance.
 */
namespace Otogi
{
    using Albevio;
    using ApiClients;
    using DG.Tweening;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using UniRx;
    using UniRx.Triggers;
    using UnityEngine;

    public class GachaPerformancesController : MonoBehaviour
	{
        
		/// <summary>
		/// Keyed by "path/filename"; each value is an instantiated effect that is reused, not
		/// destroyed, between plays.
		/// </summary>
		private Dictionary<string,GameObject> performanceCacheDict = new Dictionary<string, GameObject>();

        /// <summary>
        /// Rare3 to Rare1 map to one file, so they also share one cache key and one instance.
        /// </summary>
        private static readonly Dictionary<Rarity, string> effectFileNameDict = new Dictionary<Rarity, string>
		{
			{ Rarity.Rare5 ,"gacha_prm_android" },
			{ Rarity.Rare4 ,"gacha_rare_android" },
			{ Rarity.Rare3, "gacha_nom_android" },
			{ Rarity.Rare2, "gacha_nom_android" },
			{ Rarity.Rare1, "gacha_nom_android" },
		};

        public IObservable<Unit> Play(GachaResultViewModel gachaResult, GachaPerformanceType performanceType = GachaPerformanceType.Default)
		{
			this.gameObject.SetActive(true);
			Subject<Unit> resultSubject = new Subject<Unit>();
            var items = gachaResult.ReceivedItems.Select(item => new GachaPerformance.GachaPerformanceData()
            {
                ItemId = item.ItemId,
                ItemType = item.ItemType,
                Rarity = item.Rarity,
                Name = item.Name,
                Quantity = item.Quantity,
                HasBeenSeenBefore = item.HasBeenSeenBefore,
            }).ToArray();

            IObservable<GameObject> Observable;
            // Only draws of 1 to 10 items get an effect; an empty or larger result goes to the
            // error branch below.
            if (1 <= items.Length && items.Length <= 10)
            {
                // Example: items of Rare3 and Rare5 give Rare5, so the Default type loads
                // gacha_prm_android from effect/gacha/gacha_android.
                var maxRarity = items.Max(x => x.Rarity);
                Observable = this.GetPerformance(maxRarity, items.Length, performanceType);
            }
            else
            {
                Observable = UniRx.Observable.Throw<GameObject>(new ArgumentException("items.Count"));
            }

            Observable.Subscribe(performanceGO =>
					{
						var performance = performanceGO.GetComponent<GachaPerformance>();

						var tapObserver = performance.gameObject.UpdateAsObservable().Subscribe(_ =>
						{
							if (Input.GetMouseButtonDown(0))
							{
								performance.Skip();
							}
						});

						performance.Play(items, performanceType, () =>
						{
							// 終了時コールバック
							tapObserver.Dispose();
							resultSubject.OnNext(Unit.Default);
							resultSubject.OnCompleted();
						});
					},
					onError =>
					{
						// 演出がないケース
						Debug.LogError($"ガチャの回転数が不正です（{items.Length}回)。");
						// The error branch also emits and completes, so callers are released even
						// when no effect is shown.
						resultSubject.OnNext(Unit.Default);
						resultSubject.OnCompleted();
					})
				.AddTo(this);

			// Emits a single Unit once the performance's end callback or the error branch runs.
			return resultSubject.AsSingleUnitObservable();
		}

		private IObservable<GameObject> GetPerformance(Rarity rarity, int num, GachaPerformanceType performanceType = GachaPerformanceType.Default)
		{

			var path = "effect/gacha/gacha_android";
			if (performanceType == GachaPerformanceType.Raid)
			{
				path = "effect/gacha/raid_gacha_android";
			}
			else if (performanceType == GachaPerformanceType.Sugoroku)
			{
				path = "effect/gacha/sugoroku_gacha_android";
			}

			// Rarities above Rare5 are clamped, since the table has no entry for them and the
			// lookup would throw.
			if (rarity > Rarity.Rare5)
			{
				rarity = Rarity.Rare5;
			}
			var filename = effectFileNameDict[rarity];

			var cacheKey = path + "/" + filename;

			var progress = new Subject<GameObject>();
			if (performanceCacheDict.ContainsKey(cacheKey))
			{
				// The cached instance is delivered on the next frame, because the caller
				// subscribes to progress only after this method returns, and the Subject would
				// drop an immediate value.
				UniRx.Observable.NextFrame()
				.Subscribe(_ =>
				{
					var go = performanceCacheDict[cacheKey];
					SingletonMonoBehaviour<AudioManager>.Instance.ApplySEVolume(go);
					progress.OnNext(go);
					progress.OnCompleted();
				})
				.AddTo(this);
			}
			else
			{
                SingletonMonoBehaviour<OtogiAssetBundleManager>.Instance.LoadAsset<GameObject>(path, filename)
					.Subscribe(asset =>
					{
						// Runs once per cache key; later calls take the cached branch above, and
						// both branches apply the current sound-effect volume before emitting.
						var r = GameObject.Instantiate(asset);
						r.transform.position = new Vector3(-1000, 1000, 0);
                        performanceCacheDict[cacheKey] = r;
                        SingletonMonoBehaviour<AudioManager>.Instance.ApplySEVolume(r);
                        progress.OnNext(r);
						progress.OnCompleted();
					})
				.AddTo(this);
			}
			return progress;
		}
    }
}
