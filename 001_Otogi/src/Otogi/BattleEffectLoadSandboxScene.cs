/*
 * Measures how long each skill effect asset bundle takes to load and shows progress with an
 * estimated remaining time. The load button works through every bundle whose name starts with the
 * effect skill prefix, one after another. For each bundle, MeasureLoadEffectTime loads its prefab
 * ten times and unloads everything between loads, so every load starts cold. The unload button
 * frees all bundles and unused assets on demand.
 */
using BestHTTP;
using Newtonsoft.Json;
using System;
using UnityEngine.UI;
using UniRx;
using UniRx.Triggers;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.Profiling;
using Cute;

namespace Otogi
{
	public class BattleEffectLoadSandboxScene : SceneBase
	{
		[SerializeField]
		Button loadButton;

		[SerializeField]
		Button unloadButton;

		[SerializeField]
		Transform effectParent;

		[SerializeField]
		Text progressText;

		[SerializeField]
		Text remainSecondText;
		protected override void Start()
		{
            base.Start();
            loadButton.OnClickAsObservableWithEffect().Subscribe(async _ => 
            {
                var effectAssetBundleNames = OtogiAssetBundleManager.Instance.GetAllAssetBundleNames().Where(name => name.StartsWith("effect/skill/")).ToArray();
                var finishCount = 0;
                var totalLoadSeconds = 0f;
                foreach (var effectAssetBundleName in effectAssetBundleNames)
                {
                    var timestamp = Time.realtimeSinceStartup;
                    await MeasureLoadEffectTime(effectAssetBundleName);
                    finishCount++;

                    totalLoadSeconds += Time.realtimeSinceStartup - timestamp;

                    // Average seconds per finished bundle times bundles left; e.g. 30 s after 3 of
                    // 10 gives 10 × 7 = 70 s.
                    var remainSeconds = totalLoadSeconds / finishCount * (effectAssetBundleNames.Length - finishCount);

                    progressText.text = $"{finishCount}/{effectAssetBundleNames.Length}";

                    var remainTimeSpan = TimeSpan.FromSeconds(remainSeconds);

                    // Only the minutes and seconds parts of the span are shown; whole hours do not
                    // appear.
                    remainSecondText.text = $"推測剩餘時間：{remainTimeSpan.Minutes}分{remainTimeSpan.Seconds}秒";
                }
            });
			unloadButton.OnClickAsObservableWithEffect().Subscribe(async _ =>
			{
				GC.Collect();

				AssetBundle.UnloadAllAssetBundles(false);
				await Resources.UnloadUnusedAssets().GetAwaiter();
			});

		}

        private async Task MeasureLoadEffectTime(string assetBundleName)
        {
            // The asset name is the last path segment, e.g. "effect/skill/abc" loads asset "abc".
            var name = assetBundleName.Split('/').Last();

            var totalSeconds = 0f;
            var loadTestCount = 10;
            for (var i = 0; i < loadTestCount; i++)
            {
                var timestamp = Time.realtimeSinceStartup;
                await OtogiAssetBundleManager.Instance.LoadAsset<GameObject>(assetBundleName, name).GetAwaiter();
                // Only the awaited load is timed; the unload steps below add nothing to
                // totalSeconds.
                totalSeconds += Time.realtimeSinceStartup - timestamp;

                // 把effect物件收掉
                GC.Collect();
                OtogiAssetBundleManager.Instance.UnloadAssetBundle(assetBundleName);
                // False keeps loaded objects alive; UnloadUnusedAssets then frees the unreferenced
                // ones.
                AssetBundle.UnloadAllAssetBundles(false);

                await Resources.UnloadUnusedAssets().GetAwaiter();
            }

            Debug.Log($"assetBundleName={assetBundleName} total={totalSeconds} ave={totalSeconds / loadTestCount}");
        }
	}
}
