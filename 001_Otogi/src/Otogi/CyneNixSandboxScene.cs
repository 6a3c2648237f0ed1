/*
 * A debug scene that puts buttons in front of asset bundle loading, cache inspection, audio and
 * icon experiments. Awake first waits until startup has finished, then wires two serialized
 * buttons and clones the hidden commonButton once per named action through AddButton. The Spine
 * load button stores the loaded prefab in spineCache, and the copy button reads it, so copying
 * only works after a load has completed. The other private helpers each load one kind of asset in
 * order, such as still prefabs, voices, effects and icons, and log or show the result, often
 * pausing a second between items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Albevio;
using AssetBundles;
using DG.Tweening;
using DG.Tweening.Core;
using Lanvinex.BattleEngine.Models;
using Otogi.ApiClients;
using Otogi.ApiClients.Models;
using Otogi.Scenario;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Attribute = Constant.Attribute;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;
using WeaponCategory = Constant.WeaponCategory;
namespace Otogi
{
    /// <summary>
    /// Scene-level MonoBehaviour; its fields are assigned in the scene, and every action is started
    /// from a button click rather than from Update.
    /// </summary>
    public class CyneNixSandboxScene : SceneBase
    {
        [SerializeField] private Button loadFromJsonButton;
        [SerializeField] private Button copyButton;
        [SerializeField] private Transform spineParent;
        [SerializeField] private Button commonButton;
        [SerializeField] private Transform anythingParent;
        [SerializeField] private ItemIcon itemIcon;
        [SerializeField] private Text somethingText;
        /// <summary>
        /// Last Spine prefab asset delivered by the load button, not an instance; stays null until
        /// the first load completes, and each new load overwrites it.
        /// </summary>
        private GameObject spineCache;
        
        /// <summary>
        /// Unity calls Awake as async; it returns to Unity at the first await, so the wiring below
        /// happens a few frames after the scene starts.
        /// </summary>
        private async Task Awake()
        {
            // The template is hidden before anything else because AddButton clones it, and each
            // clone is activated on its own; only the clones should be visible.
            commonButton.gameObject.SetActive(false);
            // Waits five frames and then polls until the initialization manager reports
            // Initialized, so the asset bundle and audio managers are ready before any button can
            // use them.
            await Observable.TimerFrame(5).GetAwaiter();
            await new WaitUntil(() => InitializationManager.Instance.Initialized);
            this.loadFromJsonButton.OnClickAsObservableWithEffect().Subscribe(__ =>
            {
                // Both timers start at the same moment; Load stops when the bundle is delivered
                // and Instantiate stops after instantiation, so the gap between them is the cost
                // of instantiating alone.
                TimeLogger.Start("loadFromJsonButton.OnClickAsObservable_Instantiate");
                TimeLogger.Start("loadFromJsonButton.OnClickAsObservable_Load");
                
                // Every click starts a fresh load and adds another instance under spineParent;
                // nothing is removed.
                OtogiAssetBundleManager.Instance.LoadCharaSpinePrefab(10011)
                    .Subscribe(spine =>
                    {
                        TimeLogger.Finish("loadFromJsonButton.OnClickAsObservable_Load");
                        
                        this.spineCache = spine;
                        GameObject.Instantiate(spine, this.spineParent);
                        
                        TimeLogger.Finish("loadFromJsonButton.OnClickAsObservable_Instantiate");
                    });
            });

            // Clicks made before the first Spine load finishes are filtered out here, so
            // Instantiate never receives a null prefab.
            this.copyButton.OnClickAsObservableWithEffect()
                .Where(_ => this.spineCache != null)
                .Subscribe(_ =>
                {
                    TimeLogger.Start("copyButton.OnClickAsObservable");
                    // The two-argument Vector3 constructor leaves z at 0, so the copy sits at
                    // world position (3, 1, 0), parented under spineParent.
                    Object.Instantiate(this.spineCache, new Vector3(3f, 1f), Quaternion.identity, this.spineParent);
                    TimeLogger.Finish("copyButton.OnClickAsObservable");
                });

            // Action<Button> returns nothing, so the async lambda is async void: the click handler
            // returns at the first await, and the task is not handed back to the subscriber.
            AddButton(
                "LoadStillSandbox",
                // ReSharper disable once AsyncVoidLambda
                async button => await LoadStillSandbox()
                );

            AddButton(
                "GetEnemyIcon",
                // ReSharper disable once AsyncVoidLambda
                async button => await GetEnemyIcon()
                );

            AddButton(
                "PlaySummonEvolution",
                button =>
                {
                    PlaySummonEvolution();
                }
                );

            AddButton(
                "Neko",
                button =>
                {
                    LogTopLevelAssetBundleNames();
                }
                );
            
            AddButton(
                "DeleteAdventureIcon",
                button =>
                {
                    DeleteAdventureIconCache();
                }
                );
            
            AddButton(
                "BulkLoading",
                button =>
                {
                    BulkLoading();
                }
                );
        }

        /// <summary>
        /// Clones the template as a sibling under the same parent. The label and the GameObject
        /// name both come from name, with "Button" appended to the object name. The clone passes
        /// itself to the callback so a handler can relabel its own button, as PlayNextBgmButton
        /// does. The label is the first Text found in the clone's children, and duplicate names are
        /// not checked.
        /// </summary>
        private void AddButton(string name, Action<Button> onClicked)
        {
            var button = Instantiate(this.commonButton, this.commonButton.transform.parent);
            button.gameObject.SetActive(true);
            button.OnClickAsObservableWithEffect().Subscribe(_ => onClicked(button));
            button.GetComponentInChildren<Text>().text = name;
            button.gameObject.name = name + "Button";
        }

        /// <summary>
        /// Creates one Image per value of four enums, two attribute sets and two weapon category
        /// sets. Each sprite load is awaited before the next, so the icons are added under
        /// anythingParent in enum order. Scale is reset after SetParent because parenting keeps the
        /// world transform, and SetNativeSize then sizes each Image to its sprite.
        /// </summary>
        private async Task InstantiateCommonIcons()
        {
            foreach (var attribute in Enum.GetValues(typeof(Attribute)))
            {
                var go = new GameObject("Icon");
                var image = go.AddComponent<Image>();
                image.sprite = await OtogiAssetBundleManager.Instance.LoadAttributeIcon((Attribute) attribute);
                go.transform.SetParent(this.anythingParent);
                go.transform.localScale = Vector3.one;
                image.SetNativeSize();
            }
            
            // Same loop for the battle engine's Attribute type, which resolves to a different
            // LoadAttributeIcon overload.
            foreach (var attribute in Enum.GetValues(typeof(Lanvinex.BattleEngine.Models.Attribute)))
            {
                var go = new GameObject("Icon");
                var image = go.AddComponent<Image>();
                image.sprite = await OtogiAssetBundleManager.Instance.LoadAttributeIcon((Lanvinex.BattleEngine.Models.Attribute) attribute);
                go.transform.SetParent(this.anythingParent);
                go.transform.localScale = Vector3.one;
                image.SetNativeSize();
            }
            
            foreach (var weaponCategory in Enum.GetValues(typeof(WeaponCategory)))
            {
                var go = new GameObject("Icon");
                var image = go.AddComponent<Image>();
                image.sprite = await OtogiAssetBundleManager.Instance.LoadWeaponCategoryIcon((WeaponCategory) weaponCategory);
                go.transform.SetParent(this.anythingParent);
                go.transform.localScale = Vector3.one;
                image.SetNativeSize();
            }
            
            foreach (var weaponCategory in Enum.GetValues(typeof(Lanvinex.BattleEngine.Models.WeaponCategory)))
            {
                var go = new GameObject("Icon");
                var image = go.AddComponent<Image>();
                image.sprite = await OtogiAssetBundleManager.Instance.LoadWeaponCategoryIcon((Lanvinex.BattleEngine.Models.WeaponCategory) weaponCategory);
                go.transform.SetParent(this.anythingParent);
                go.transform.localScale = Vector3.one;
                image.SetNativeSize();
            }
        }

        /// <summary>
        /// Times each still bundle from the start of the load until one frame after instantiation,
        /// so the first frame of the instance is included. realtimeSinceStartup ignores time scale.
        /// Each instance is shown for one second and then destroyed before the next bundle starts,
        /// so only one is alive at a time.
        /// </summary>
        private async Task LoadStillSandbox()
        {
            // このままだと，Manager の管理から漏れそうね...
            var bundleNames = OtogiAssetBundleManager.Instance
                .GetAllAssetBundleNames()
                .Where(x => x.StartsWith("chara/still/"));
            
            // The Where query is lazy and is enumerated once here, in the manager's order.
            foreach (var bundleName in bundleNames)
            {
                // Taken before the load so the logged figure covers load, instantiate and one
                // frame.
                var startTime = Time.realtimeSinceStartup;
                var prefab = await OtogiAssetBundleManager.Instance
                    .LoadAsset<GameObject>(bundleName, "prefab")
                    .GetAwaiter();
                var go = Instantiate(prefab);
                await Observable.NextFrame().GetAwaiter();
                var elapsedSeconds = Time.realtimeSinceStartup - startTime;
                Debug.Log($"elapsedSeconds={elapsedSeconds} (Load {bundleName})");
                await Task.Delay(TimeSpan.FromSeconds(1));
                Destroy(go);
            }
            
        }

        /// <summary>
        /// The index wraps modulo the BGM count: with 5 names, index 7 picks the name at position
        /// 2. With no names, the modulo divides by zero and throws. Names are bundle names with
        /// every "sound/bgm/" removed, and the button label shows the name that was played.
        /// </summary>
        private async Task PlayNextBgmButton(Button button, int playNextBgmIndex)
        {
            var bgmNames = OtogiAssetBundleManager.Instance
                .GetAllAssetBundleNames()
                .Where(x => x.StartsWith("sound/bgm/"))
                .Select(x=> x.Replace("sound/bgm/", ""))
                .ToArray() ;
            var name = bgmNames[playNextBgmIndex % bgmNames.Length];
            
            await AudioManager.Instance.LoadBGM(name).GetAwaiter();
            AudioManager.Instance.PlayBGM(name);
            button.GetComponentInChildren<Text>().text = "PlayNextBgm\n" + name;
        }

        /// <summary>
        /// Loads one login bonus clip under a local name, plays it, then unloads it right after the
        /// play call in the same step; the load must finish first because the play and unload calls
        /// use that name.
        /// </summary>
        private async Task PlayLoginBonusVoice(int number)
        {
            var name = $"loginbonus{number}";
            await AudioManager.Instance.LoadSingleVoice($"sound/voice/loginbonus/loginbonus{number}", name).GetAwaiter();
            AudioManager.Instance.PlayVoice(name);
            AudioManager.Instance.UnloadSingleVoice(name);
        }

        /// <summary>
        /// A battle general voice is one bundle holding several named clips. Ten of them are played
        /// one second apart, about ten seconds in all, before the bundle is unloaded.
        /// </summary>
        private async Task PlayBattleVoice(int id)
        {
            var name = $"voice_battle_{id}";
            await AudioManager.Instance.LoadGeneralVoice($"sound/voice/battle/{name}", name).GetAwaiter();
            foreach (var se in new[] {"attack", "chainskill", "change", "death", "dying", "lose", "resurrect", "skillattack", "skillbuff", "victory"})
            {
                Debug.Log($"play {name}/{se}");
                AudioManager.Instance.PlayGeneralVoice(name, se);
                await Task.Delay(TimeSpan.FromSeconds(1));
            }
            AudioManager.Instance.UnloadGeneralVoice(name);
        }

        /// <summary>
        /// Same load, play and unload order as the login bonus voice, using the album bundle path
        /// built from id.
        /// </summary>
        private async Task PlayAlbumVoice(int id)
        {
            var name = $"voice_album_{id}";
            await AudioManager.Instance.LoadSingleVoice($"sound/voice/album/{name}", name).GetAwaiter();
            AudioManager.Instance.PlayVoice(name);
            AudioManager.Instance.UnloadSingleVoice(name);
        }

        /// <summary>
        /// Plays only the "hensei" clip from the general voice bundle, then unloads it right away.
        /// </summary>
        private async Task PlayHenseiVoice(int id)
        {
            var name = $"voice_hensei_{id}";
            await AudioManager.Instance.LoadGeneralVoice($"sound/voice/hensei/{name}", name).GetAwaiter();
            AudioManager.Instance.PlayGeneralVoice(name, "hensei");
            AudioManager.Instance.UnloadGeneralVoice(name);
        }

        /// <summary>
        /// Plays the six home clips one second apart, then unloads the bundle after the last one.
        /// </summary>
        private async Task PlayHomeVoice(int id)
        {
            var name = $"voice_home_{id}";
            await AudioManager.Instance.LoadGeneralVoice($"sound/voice/home/{name}", name).GetAwaiter();
            
            foreach (var se in new[] {"favorite", "home1", "home2", "homeclick1", "homeclick2", "homeclick3"})
            {
                Debug.Log($"play {name}/{se}");
                AudioManager.Instance.PlayGeneralVoice(name, se);
                await Task.Delay(TimeSpan.FromSeconds(1));
            }
            AudioManager.Instance.UnloadGeneralVoice(name);
        }

        /// <summary>
        /// Plays the four clips for details, enhance, evolution and first, one second apart, then
        /// unloads.
        /// </summary>
        private async Task PlayOtherVoice(int id)
        {
            var name = $"voice_other_{id}";
            await AudioManager.Instance.LoadGeneralVoice($"sound/voice/other/{name}", name).GetAwaiter();
            
            foreach (var se in new[] {"details", "enhance", "evolution", "first"})
            {
                Debug.Log($"play {name}/{se}");
                AudioManager.Instance.PlayGeneralVoice(name, se);
                await Task.Delay(TimeSpan.FromSeconds(1));
            }
            AudioManager.Instance.UnloadGeneralVoice(name);
        }

        /// <summary>
        /// Plays the single "title" clip and unloads immediately, like the hensei voice.
        /// </summary>
        private async Task PlayTitleVoice(int id)
        {
            var name = $"voice_title_{id}";
            await AudioManager.Instance.LoadGeneralVoice($"sound/voice/title/{name}", name).GetAwaiter();
            AudioManager.Instance.PlayGeneralVoice(name, "title");
            AudioManager.Instance.UnloadGeneralVoice(name);
        }

        private void SetGemIcon()
        {
            this.itemIcon.SetItem(ItemType.Gem);
        }

        private void SetMoneyIcon()
        {
            this.itemIcon.SetItem(ItemType.Money);
        }

        /// <summary>
        /// Sends the journals request for monsters and discards the response; only completion or an
        /// exception reaches the caller.
        /// </summary>
        private async Task RequestHeavy()
        {
            await OtogiApiClientCreator.Instance
                .GetApiClient<JournalsClient>()
                .GetUMonstersAsync();
        }

        /// <summary>
        /// Shows the summon cut-in, waits three seconds, then loads and shows the animation for the
        /// same id. Neither instance is destroyed.
        /// </summary>
        private async Task PlaySummon()
        {
            var prefab = await OtogiAssetBundleManager.Instance
                .LoadAsset<GameObject>("effect/summon/cutin/8001", "8001_cutin")
                .GetAwaiter();
            Instantiate(prefab);
            await Observable.Timer(TimeSpan.FromSeconds(3)).GetAwaiter();

            prefab = await OtogiAssetBundleManager.Instance
                .LoadAsset<GameObject>("effect/summon/animation/8001", "8001_animation")
                .GetAwaiter();
            Instantiate(prefab);
        }

        /// <summary>
        /// AddTo ties the subscription to this component's GameObject, so if the scene is destroyed
        /// before the effect finishes loading, nothing is instantiated.
        /// </summary>
        private void PlayItemPack()
        {
            OtogiAssetBundleManager.Instance
                .LoadItemPackEffect()
                .Subscribe(prefab =>
                {
                    Instantiate(prefab);
                })
                .AddTo(this);
        }
        
        /// <summary>
        /// Same pattern as PlayItemPack, for the stamp gacha effect.
        /// </summary>
        private void PlayStampGachaEffect()
        {
            OtogiAssetBundleManager.Instance
                .LoadStampGacheEffect()
                .Subscribe(prefab =>
                {
                    Instantiate(prefab);
                })
                .AddTo(this);
        }

        /// <summary>
        /// Plays each text effect in turn. The asset name is the last path segment, so
        /// "skill/ef_txt_win" loads asset "ef_txt_win" from that bundle. Each instance is destroyed
        /// once its first animation loop has ended, then a one-second gap follows.
        /// </summary>
        private async Task PlayTextEffects()
        {
            var effectPaths = new[]
            {
                "skill/ef_txt_start",
                "skill/ef_txt_battlestart00",
                "skill/ef_txt_battlestart01",
                "skill/ef_txt_battlestart02",
                "skill/ef_txt_battlestart03",
                "skill/ef_txt_win",
                "skill/ef_txt_lose",
            };
            foreach (var effectPath in effectPaths)
            {
                var animator = null as Animator;
                
                {
                    var prefab = await OtogiAssetBundleManager.Instance
                        .LoadAsset<GameObject>(effectPath, effectPath.Split('/').Last())
                        .GetAwaiter();
                    var go = Object.Instantiate(prefab);
                    Debug.Log($"begin wait");
                    animator = go.GetComponent<Animator>();
                    // Polls layer 0 every frame. normalizedTime reaches 1.0 at the end of the
                    // first pass through the state, and Take(1) completes the stream so the await
                    // can resume.
                    await Observable
                        .EveryUpdate()
                        .Select(_ => animator.GetCurrentAnimatorStateInfo(0))
                        .Where(x => x.normalizedTime >= 1.0f)
                        .Take(1)
                        .GetAwaiter();
                    Debug.Log($"end wait");
                    
                    Object.Destroy(go);
                    Debug.Log($"finish Destroy");
                    
                    await Task.Delay(TimeSpan.FromSeconds(1));
                    Debug.Log($"finish await Task.Delay(TimeSpan.FromSeconds(1));");
                }
            }
        }
        
        /// <summary>
        /// Shows five enemy icons in turn. Take(1) lets the await finish on the first value from
        /// SetItem even if that stream keeps emitting, and a one-second pause follows each icon.
        /// </summary>
        private async Task GetEnemyIcon()
        {
            var enemyIds = new[]
            {
                2071,
                2072,
                2073,
                2074,
                2075,
            };

            foreach (var enemyId in enemyIds)
            {
                Debug.Log($"enemyId={enemyId}");
                await this.itemIcon.SetItem(ItemType.Enemy, enemyId, null).Take(1).GetAwaiter();
                await Task.Delay(TimeSpan.FromSeconds(1));    
            }
        }

        /// <summary>
        /// The subscription is not tied to this scene's lifetime, so a load that finishes after the
        /// scene has closed still instantiates the effect.
        /// </summary>
        private void PlaySummonEvolution()
        {
            OtogiAssetBundleManager.Instance
                .LoadAsset<GameObject>("effect/etc/smn_evolution_android", "smn_evolution_android")
                .Subscribe(prefab =>
                {
                    GameObject.Instantiate(prefab);
                });
        }

        /// <summary>
        /// Logs the bundle names that contain no "/", then every cache path Unity knows about. It
        /// then times GetCachedVersions for the first three bundles, keyed by the last path
        /// segment, and logs how many cached versions each has.
        /// </summary>
        private void LogTopLevelAssetBundleNames()
        {
            foreach (var x in OtogiAssetBundleManager.Instance
                .GetAllAssetBundleNames()
                .Where(x => !x.Contains("/")))
            {
                Debug.Log(x);
            }

            {
                var cachePaths = new List<string>();
                Caching.GetAllCachePaths(cachePaths);
                foreach (var x in cachePaths)
                {
                    Debug.Log(x);
                }
            }
            
            // Groups bundle names by their last segment and keeps groups with more than two
            // entries, at most ten; ToArray forces the query to run.
            foreach (var x in OtogiAssetBundleManager.Instance
                .GetAllAssetBundleNames()
                .Select(x=>x.Split('/').Last())
                .GroupBy(x=>x)
                .Where(x=>x.Count() > 2)
                .Take(10)
                .ToArray())
            {
            }

            var names = OtogiAssetBundleManager.Instance
                .GetAllAssetBundleNames()
                .Select(x=>x.Split('/').Last())
                .Take(3)
                .ToArray();
            foreach (var bundleName in names)
            {
                var versions = new List<Hash128>();
                // Brackets only the GetCachedVersions call, so the logged time is for one cache
                // lookup.
                TimeLogger.Start("[AB]Caching.GetCachedVersions", "");
                Caching.GetCachedVersions(bundleName, versions);
                Debug.Log($"{bundleName}:{versions.Count}");
                TimeLogger.Finish("[AB]Caching.GetCachedVersions");
            }
        }

        /// <summary>
        /// Builds the list of adventure icon bundles that have at least one cached version, and
        /// only asks for confirmation when that list is not empty. On yes, each bundle is first
        /// unloaded from the manager, then its cached versions are cleared. A "no" answer or a
        /// closed dialog is filtered out, and nothing is deleted.
        /// </summary>
        private void DeleteAdventureIconCache()
        {
            var names = OtogiAssetBundleManager.Instance
                .GetAllAssetBundleNames()
                .Where(x=>x.StartsWith("adventure/adventure_icon_"))
                .Where(x =>
                {
                    var versions = new List<Hash128>();
                    // The cache is keyed by the last path segment rather than the full bundle
                    // name, the same key ClearAllCachedVersions uses below.
                    Caching.GetCachedVersions(x.Split('/').Last(), versions);
                    return versions.Any();
                })
                .ToArray();
            if (names.Any())
            {
                Dialog.ShowYesNo("確認", "要消除冒險頭像嗎？")
                    .Where(yes=>yes)
                    .Subscribe(_ =>
                    {
                        foreach (var name in names)
                        {
                            OtogiAssetBundleManager.Instance.UnloadAssetBundle(name);
                            Caching.ClearAllCachedVersions(name.Split('/').Last());
                        }
                    });
            }
        }

        private void BulkLoading()
        {
            // The method itself loads nothing. It shows the loading indicator under the bulk
            // download priority and hides it after 60 seconds, and each press schedules its own
            // hide.
            NowLoadingManager.Instance.Show(NowLoadingManager.Priority.BulkAssetBundleDownload);
            
            Observable
                .Timer(TimeSpan.FromSeconds(60))
                .Subscribe(_ =>
                {
                    NowLoadingManager.Instance.Hide(NowLoadingManager.Priority.BulkAssetBundleDownload);
                });
        }
    }
}
