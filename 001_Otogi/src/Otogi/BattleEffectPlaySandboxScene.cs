/*
 * Measures skill effect bundles one at a time. Clicking the check button loads and instantiates
 * one effect, samples render timings every frame until its animation finishes, saves the samples
 * as JSON, then unloads assets before moving to the next effect. SceneAwake wires the button and
 * enables the two profiler recorders that CheckPlayEffectLoad reads each frame. checkStartDateStr
 * is set once per run and groups every file of that run under one folder or remote path. Each
 * effect is awaited before the next starts, so a run holds one instance and its samples at a time.
 */
using BestHTTP;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.IO;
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
	public class BattleEffectPlaySandboxScene : SceneBase
	{
        /// <summary>
        /// Chooses where CheckPlayEffectLoad writes each result; None skips serialization and
        /// saving entirely.
        /// </summary>
        private enum SaveTo
        {
            None,
            Local,
            Remote
        }

        [SerializeField]
		Button checkAllButton;

		[SerializeField]
		Transform effectParent;

		[SerializeField]
		Text completedBattleEffectCountText;

		[SerializeField]
		Text remainTimeText;

		private CustomSamplers customSamplers = new CustomSamplers();

		/// <summary>
		/// Timestamp of the current run, formatted as yyyyMMdd_HHmmss at UTC plus nine hours and
		/// used in every save path of that run.
		/// </summary>
		private string checkStartDateStr = "";

        private Recorder gfxWaitForPresentRecorder;
        private Recorder cameraRenderRecorder;

        private SaveTo saveTo = SaveTo.Remote;

        public override void SceneAwake(object context, object result, Transition transition)
        {
            // Android平台因為不能保存到本機，所以改上傳遠端裝置
            if (Application.platform == RuntimePlatform.Android)
            {
                saveTo = SaveTo.Remote;
            }

            // Recorders must be enabled before elapsedNanoseconds reports anything; each reading
            // is the sampler's time for the last frame.
            gfxWaitForPresentRecorder = Recorder.Get("Gfx.WaitForPresent");
            gfxWaitForPresentRecorder.enabled = true;
            cameraRenderRecorder = Recorder.Get("Camera.Render");
            cameraRenderRecorder.enabled = true;

			checkAllButton.OnClickAsObservableWithEffect().Subscribe(async _ =>
			{
				// 此次檢查開始日期
				checkStartDateStr = DateTime.UtcNow.AddHours(9).ToString("yyyyMMdd_HHmmss");

				// Only bundles whose names start with effect/skill/ are checked, in the order the
				// manager returns them.
				var effectAssetBundleNames = OtogiAssetBundleManager.Instance.GetAllAssetBundleNames().Where(name => name.StartsWith("effect/skill/")).ToArray();
				var totalElapsedSeconds = 0f;
				var completedCount = 0;
				foreach (var effectAssetBundleName in effectAssetBundleNames)
				{
					var timestamp = Time.realtimeSinceStartup;

					await CheckPlayEffectLoad(effectAssetBundleName);

					var elapsedSeconds = Time.realtimeSinceStartup - timestamp;

					totalElapsedSeconds += elapsedSeconds;

					completedCount++;

					completedBattleEffectCountText.text = $"{completedCount}/{effectAssetBundleNames.Length}";

					// Remaining time assumes every later effect takes the running average. For
					// example, 4 of 10 done in 20 seconds gives 5 s each, so 6 × 5 = 30 s is shown
					// as 0分30秒. Hours are dropped because only Minutes and Seconds are printed.
					var aveCheckSeconds = totalElapsedSeconds / completedCount;

					var remainTimeSpan = TimeSpan.FromSeconds(((effectAssetBundleNames.Length - completedCount) * aveCheckSeconds));

					remainTimeText.text = $"大約剩餘時間：{remainTimeSpan.Minutes}分{remainTimeSpan.Seconds}秒";
				}
			});
        }

		/// <summary>
		/// Shape of each saved JSON record; the three arrays hold one entry per sampled frame.
		/// </summary>
		class LoadInfo
		{
			public string EffectName { get; set; }

			public double[] GfxWaitForPresentMilliseconds { get; set; }

			public double[] CameraRenderMilliseconds { get; set; }

			public SimpleUnityStats[] SimpleUnityStats { get; set; }
		}

        class SimpleUnityStats
        {
            public int? renderTextureCount { get; set; }
            public int? renderTextureBytes { get; set; }
            public int? usedTextureMemorySize { get; set; }
            public int? usedTextureCount { get; set; }
            public int? batches { get; set; }
            public int? drawCalls { get; set; }
            public float? renderTime { get; set; }
            public int? triangles { get; set; }
            public int? vertices { get; set; }

            /// <summary>
            /// Returns an instance whose fields are all left null, so each serialized stats entry
            /// carries null values.
            /// </summary>
            public static SimpleUnityStats GetSimpleUnityStats()
            {
                return new SimpleUnityStats
                {
                };
            }
        }


        private async Task CheckPlayEffectLoad(string effectAssetBundleName)
		{
			// The last path segment is both the asset name inside the bundle and the file name, so
			// effect/skill/abc loads asset abc and saves abc.json.
			var name = effectAssetBundleName.Split('/').Last();

			var effectGameObject = await OtogiAssetBundleManager.Instance.LoadAsset<GameObject>(effectAssetBundleName, name).GetAwaiter();
			var instantiatedObject = Instantiate(effectGameObject, effectParent);

			var gfxWaitForPresentMilliseconds = new List<double>();
			var cameraRenderMilliseconds = new List<double>();

			var simpleUnityStats = new List<SimpleUnityStats>();

			// 紀錄GL.WaitForPresent()的數值
			var animator = instantiatedObject.GetComponent<Animator>();
			// Runs each frame while the instance lives. A recorder that is not valid adds no
			// sample that frame, so the two timing arrays can differ in length.
			instantiatedObject.UpdateAsObservable().Subscribe(_ =>
			{
                if (gfxWaitForPresentRecorder.isValid)
                {
                    var nano = gfxWaitForPresentRecorder.elapsedNanoseconds;
                    // Nanoseconds times 0.000001 gives milliseconds, so 2,500,000 ns becomes 2.5
                    // ms.
                    var milliseconds = nano * 0.000001;
                    gfxWaitForPresentMilliseconds.Add(milliseconds);
				}

                if (cameraRenderRecorder.isValid)
                {
                    var nano = cameraRenderRecorder.elapsedNanoseconds;
                    var milliseconds = nano * 0.000001;
                    cameraRenderMilliseconds.Add(milliseconds);
                }

                simpleUnityStats.Add(SimpleUnityStats.GetSimpleUnityStats());

                var currentAnimatorStateInfo = animator.GetCurrentAnimatorStateInfo(0);
                // normalizedTime reaches 1 once the current state on layer 0 has played through.
                // Destroying the instance ends this subscription and releases the await below.
                if(currentAnimatorStateInfo.normalizedTime >= 1f)
                {
                    Destroy(instantiatedObject);
                }
			});


			// Waits until the Update handler destroys the instance, so saving and unloading only
			// run after the effect has finished playing.
			await instantiatedObject.OnDestroyAsObservable().GetAwaiter();

			if(saveTo != SaveTo.None)
			{
				var loadInfo = new LoadInfo
				{
					EffectName = name,
                    GfxWaitForPresentMilliseconds = gfxWaitForPresentMilliseconds.ToArray(),
                    CameraRenderMilliseconds = cameraRenderMilliseconds.ToArray(),
                    SimpleUnityStats = simpleUnityStats.ToArray()
				};

				var loadInfoStr = JsonConvert.SerializeObject(loadInfo);

                // A failed write or upload is only logged, so one bad effect does not stop the
                // run.
                try
                {
                    if (saveTo == SaveTo.Local)
                    {
                        // Files go to a per-run folder beside the data folder, named from the run
                        // timestamp and platform.
                        var folderPath = Path.Combine(Path.GetDirectoryName(Application.dataPath), $@"EvdevanLog\BattleEffectPlaySandbox\{checkStartDateStr}_{Application.platform}");

                        if (!Directory.Exists(folderPath))
                        {
                            Directory.CreateDirectory(folderPath);
                        }

                        var localSaveFullName = Path.Combine(folderPath, $"{name}.json");
                        File.WriteAllText(localSaveFullName, loadInfoStr);
                    }
                    else if (saveTo == SaveTo.Remote)
                    {
                        await SendToLogService.SendLog($"Sandbox/BattleEffectPlaySandbox/{checkStartDateStr}_{Application.platform}/{name}.json", loadInfo);
                    }
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
			}

			// 把effect物件收掉
			GC.Collect();
			// Bundles are unloaded without destroying loaded objects. UnloadUnusedAssets then
			// frees the assets that nothing references now that the instance is gone, so memory
			// does not pile up across effects.
			AssetBundle.UnloadAllAssetBundles(false);
			await Resources.UnloadUnusedAssets().GetAwaiter();
		}
    }
}
