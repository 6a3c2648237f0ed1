/*
 * Loads background sprites, effect prefabs and Spine prefabs through OtogiAssetBundleManager and
 * caches them in dictionaries keyed by caller keys, asset names or model ids. Most loaders come in
 * pairs: a callback form whose onLoadCompleted runs on success and failure alike, and an
 * IObservable form. The observable effect and Spine loaders register in-flight loads in
 * objectProgress, so repeated requests for the same key reuse one load. Effect loads also raise
 * and lower loadingCount. Missing bundles are swapped for fixed fallback bundles, and failed
 * effect loads cache another already cached effect under the requested name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UnityEngine;
using UniRx;
using Albevio;
using Otogi;
using Otogi.ApiClients;
using Unity.Linq;

/// <summary>
/// リソース管理
/// </summary>
public class ResourceManager
{
    /// <summary>背景</summary>
    public Dictionary<string, Sprite> bg = new Dictionary<string, Sprite>();

    /// <summary>保管用リスト</summary>
    public SafeDictionary<string, SafeDictionary<string, Sprite>> Keep;

    /// <summary>保管用リスト</summary>
    public SafeDictionary<string, GameObject> KeepBattleEffect;

    public SafeDictionary<ItemType, SafeDictionary<string, Sprite>> icon;

    /// <summary>スパインキャッシュ</summary>
    public Dictionary<string, GameObject> Spine { get; private set; } = new Dictionary<string, GameObject>();

    /// <summary>
    /// Number of effect loads in progress. Only the observable LoadGameEffect and
    /// LoadGameEffectBandle change it, using Interlocked, and it is read through LoadingCount.
    /// </summary>
    private int loadingCount = 0;

    /// <summary>ロード中の数</summary>
    public int LoadingCount => this.loadingCount;

    /// <summary>
    /// ロードの進行状態
    /// </summary>
    private Dictionary<string, IObservable<GameObject>> objectProgress = new Dictionary<string, IObservable<GameObject>>();

    public ResourceManager()
    {
        this.KeepBattleEffect = new Otogi.SafeDictionary<string, UnityEngine.GameObject>(key =>
        {
            Debug.LogError("not found key=" + key + ". return dummy");
            // Hands back the first cached effect; if KeepBattleEffect is empty, First() throws
            // InvalidOperationException.
            return this.KeepBattleEffect.Values.First();
        });

        this.Keep = new SafeDictionary<string, SafeDictionary<string, Sprite>>(key =>
        {
            Debug.LogError("not found key=" + key + ". return dummy");
            // Each call logs the key and builds a new empty inner sprite table.
            return new SafeDictionary<string, Sprite>();
        });

        this.icon = new SafeDictionary<ItemType, SafeDictionary<string, Sprite>>(iconType =>
        {
            // Every ItemType, listed in the switch or not, reaches the same return: a new empty
            // sprite table.
            switch (iconType)
            {
                case ItemType.Weapon:
                case ItemType.Accessory:
                case ItemType.Item:
                case ItemType.Food:
                case ItemType.Material:
                case ItemType.Recipe:
                case ItemType.Money:
                case ItemType.Gem:
                case ItemType.Skill:
                case ItemType.Monster:
                case ItemType.Monster2:
                case ItemType.Enemy:
                case ItemType.Trophy:
                case ItemType.Spirit:
                    break;
            }
            
            return new SafeDictionary<string, Sprite>();
        });
    }

    /// <summary>
    /// 背景のロード
    /// </summary>
    public void LoadBg(string assetBundleName, string key, Action onLoadCompleted = null)
    {
        // The bundle name is lower-cased before the existence check and the load, while the key is
        // used as given.
        assetBundleName = assetBundleName.ToLower();

        // An empty or null key completes at once without loading, so callers waiting on the
        // callback still continue.
        if (string.IsNullOrEmpty(key))
        {
            onLoadCompleted?.Invoke();
            return;
        }

        // A missing bundle is replaced by a fixed battle background bundle plus the last
        // underscore segment of the requested name. For example, "bg/x_y_03" becomes
        // "bg/battle/bg_battle_0053_03".
        if (!OtogiAssetBundleManager.Instance.ExistsAssetBundle(assetBundleName))
        {
            var origin = assetBundleName;
            assetBundleName = "bg/battle/bg_battle_0053_" + assetBundleName.Split('_').Last();
            Debug.LogWarning("dummy load. " + origin + " -> " + assetBundleName);
        }

        // The asset is named after the last path segment of the bundle, e.g.
        // "bg/battle/bg_battle_0053_03" loads the asset "bg_battle_0053_03".
        var assetName = assetBundleName.Split('/').Last();
        OtogiAssetBundleManager.Instance.LoadSingleSprite(assetBundleName, assetName)
            .Subscribe(sprite =>
            {
                // A later load for the same key overwrites the earlier sprite.
                if (!bg.ContainsKey(key))
                {
                    bg.Add(key, sprite);
                }
                else
                {
                    bg[key] = sprite;
                }

                onLoadCompleted?.Invoke();
            },
            ex =>
            {
                // On failure the callback still runs but bg is left unchanged, so the key may be
                // absent afterwards.
                onLoadCompleted?.Invoke();
            });
    }

    /// <summary>
    /// 背景のロード
    /// </summary>
    public IObservable<Unit> LoadBg(string assetBundleName, string key)
    {
        // Unlike the callback form, there is no empty-key shortcut, and loader errors pass through
        // to the subscriber; a null key makes the Dictionary throw ArgumentNullException when the
        // sprite arrives.
        assetBundleName = assetBundleName.ToLower();

        if (!OtogiAssetBundleManager.Instance.ExistsAssetBundle(assetBundleName))
        {
            var origin = assetBundleName;
            assetBundleName = "bg/battle/bg_battle_0053_" + assetBundleName.Split('_').Last();
            Debug.LogWarning("dummy load. " + origin + " -> " + assetBundleName);
        }

        var assetName = assetBundleName.Split('/').Last();
        return OtogiAssetBundleManager.Instance.LoadSingleSprite(assetBundleName, assetName)
            .SelectMany(sprite =>
            {
                if (!bg.ContainsKey(key))
                {
                    bg.Add(key, sprite);
                }
                else
                {
                    bg[key] = sprite;
                }

                // Each cached sprite maps to a single Unit, so subscribers learn only that the
                // background is ready.
                return Observable.ReturnUnit();
            });
    }

    /// <summary>
    /// エフェクトのロード
    /// </summary>
    public void LoadKeepBattleEffect(string assetBundleName, Action onLoadCompleted = null)
    {
        // The asset name is taken before lower-casing, so it keeps the caller's case and is also
        // the cache key, while the bundle name is lower-cased.
        var assetName = assetBundleName.Split('/').Last();
        assetBundleName = assetBundleName.ToLower();
        this.LoadGameEffect(assetBundleName, assetName, KeepBattleEffect, onLoadCompleted);
    }

    /// <summary>
    /// エフェクトのロード
    /// </summary>
    public IObservable<Unit> LoadKeepBattleEffect(string assetBundleName)
    {
        // Defer delays the load until subscription, and each subscription starts its own callback
        // load. On a cache hit the callback fires before the subject is returned, so the
        // ReplaySubject is what still delivers the Unit to that subscriber.
        return Observable.Defer(() =>
        {
            var assetName = assetBundleName.Split('/').Last();
            assetBundleName = assetBundleName.ToLower();
            var subject = new ReplaySubject<Unit>();
            this.LoadGameEffect(assetBundleName, assetName, KeepBattleEffect, () =>
            {
                subject.OnNext(Unit.Default);
                subject.OnCompleted();
            });
            return subject.AsObservable();
        });
    }

    /// <summary>
    /// エフェクトのロード
    /// </summary>
    public IObservable<GameObject> LoadEffectAssets(string assetBundleName)
    {
        var assetName = assetBundleName.Split('/').Last();
        assetBundleName = assetBundleName.ToLower();
        // This goes through the observable LoadGameEffect, so it shares in-flight loads and counts
        // toward loadingCount, unlike the callback loader above.
        return this.LoadGameEffect(assetBundleName, assetName, KeepBattleEffect);
    }

    /// <summary>
    /// エフェクトのロード
    /// </summary>
    public IObservable<Unit> LoadEffectAssetsBundle(string assetBundleName)
    {
        // The bundle name is passed without lower-casing, and the effects are cached under their
        // own object names rather than a caller key.
        return this.LoadGameEffectBandle(assetBundleName, KeepBattleEffect);
    }

    /// <summary>
    /// サモン演出カットインのロード
    /// </summary>
    public void LoadKeepSummonCutinEffect(string spiritId, Action onLoadCompleted = null)
    {
        // Names are built from the spirit id and not lower-cased. For example, id "abc" loads the
        // asset "abc_cutin" from "effect/summon/cutin/abc", cached under "abc_cutin".
        var assetBundleName = "effect/summon/cutin/" + spiritId;
        var assetName = spiritId + "_cutin";
        LoadGameEffect(assetBundleName, assetName, KeepBattleEffect, onLoadCompleted);
    }

    /// <summary>
    /// サモン演出カットインのロード
    /// </summary>
    public IObservable<GameObject> LoadKeepSummonCutinEffect(string spiritId)
    {
        var assetBundleName = "effect/summon/cutin/" + spiritId;
        var assetName = spiritId + "_cutin";
        return LoadGameEffect(assetBundleName, assetName, KeepBattleEffect);
    }

    /// <summary>
    /// サモン演出キャラ演出のロード
    /// </summary>
    public void LoadKeepSummonAnimationEffect(string spiritId, Action onLoadCompleted = null)
    {
        // Same pattern as the cut-in loader, with the "animation" path and the "_animation"
        // suffix.
        var assetBundleName = "effect/summon/animation/" + spiritId;
        var assetName = spiritId + "_animation";
        LoadGameEffect(assetBundleName, assetName, KeepBattleEffect, onLoadCompleted);
    }

    /// <summary>
    /// サモン演出キャラ演出のロード
    /// </summary>
    public IObservable<GameObject> LoadKeepSummonAnimationEffect(string spiritId)
    {
        var assetBundleName = "effect/summon/animation/" + spiritId;
        var assetName = spiritId + "_animation";
        return LoadGameEffect(assetBundleName, assetName, KeepBattleEffect);
    }

    /// <summary>
    /// スパインのロード
    /// </summary>
    public void LoadSpine(string modelId, Action onLoadCompleted = null)
    {
        // Caches the prefab in Spine under modelId; the callback runs on a cache hit, on success
        // and on failure.
        LoadGameSpine(modelId, false, onLoadCompleted);
    }

    /// <summary>
    /// スパインのロード
    /// </summary>
    public IObservable<GameObject> LoadSpine(string modelId)
    {
        return LoadGameSpine(modelId, false);
    }

    /// <summary>
    /// スパインのロード
    /// </summary>
    private void LoadGameSpine(string id, bool isEncrypted, Action onLoadCompleted = null)
    {
        // On a cache hit the callback runs synchronously, before this method returns.
        if (Spine.ContainsKey(id))
        {
            onLoadCompleted?.Invoke();
            return;
        }

        LoadCharaSpinePrefab(id)
            .Subscribe(go =>
            {
                // Checked again because this callback form does not use objectProgress, so another
                // load of the same id may have finished first.
                if (!Spine.ContainsKey(id))
                {
                    Spine.Add(id, go);
                }

                onLoadCompleted?.Invoke();
            },
            ex =>
            {
                // Nothing is cached on failure, so a later call tries the load again.
                onLoadCompleted?.Invoke();
            });
    }

    /// <summary>
    /// スパインのロード
    /// </summary>
    private IObservable<GameObject> LoadGameSpine(string id, bool isEncrypted)
    {
        // The order matters: finished cache first, then an in-flight load, and only then a new
        // request, so callers arriving at the same time share one load.
        if (Spine.ContainsKey(id))
        {
            return Observable.Return(Spine[id]);
        }

        if (objectProgress.ContainsKey(id))
        {
            return objectProgress[id];
        }

        // A plain Subject replays nothing, so only subscribers attached before the load finishes
        // receive the prefab; later calls are answered by the Spine cache check above.
        var subject = new Subject<GameObject>();
        objectProgress[id] = subject.AsObservable();

        LoadCharaSpinePrefab(id).Subscribe(go =>
        {
            if (!Spine.ContainsKey(id))
            {
                Spine.Add(id, go);
            }

            // Emits the cached entry, which is the earlier prefab if another path already stored
            // this id.
            subject.OnNext(Spine[id]);
            subject.OnCompleted();
        },
        ex =>
        {
            // Removing the in-flight entry on error lets the next call start a fresh load instead
            // of getting the failed observable.
            objectProgress.Remove(id);
            subject.OnError(ex);
        });

        return subject.AsObservable();
    }

    /// <summary>
    /// スパインのプレハブのロード（数字のIDはモデルIDとして）
    /// </summary>
    private static IObservable<GameObject> LoadCharaSpinePrefab(string id)
    {
        int modelId;
        // A numeric id such as "1001" goes to the int overload as a model id; any other string
        // goes to the string overload.
        if (int.TryParse(id, out modelId))
        {
            return OtogiAssetBundleManager.Instance.LoadCharaSpinePrefab(modelId);
        }

        return OtogiAssetBundleManager.Instance.LoadCharaSpinePrefab(id);
    }

    /// <summary>
    /// カラクターのバストショットのロード
    /// </summary>
    public void LoadCaracterBustshotSprite(string mMonsterId, Action<Sprite> call)
    {
        var assetBundleName = "chara/bustshot/chara_bustshot_" + mMonsterId;
        // A missing bustshot bundle switches to a fixed monster id, and the asset name follows
        // that id, so the callback receives that sprite instead.
        if (!OtogiAssetBundleManager.Instance.ExistsAssetBundle(assetBundleName))
        {
            mMonsterId = "10011";
            assetBundleName = "chara/bustshot/chara_bustshot_" + mMonsterId;
        }

        var assetName = mMonsterId;

        LoadSingleSprite(assetBundleName, assetName, call);
    }

    /// <summary>
    /// カラクターのバストショットのロード
    /// </summary>
    public IObservable<Sprite> LoadCaracterBustshotSprite(string mMonsterId)
    {
        // Each subscription starts its own load. Load errors are not forwarded to the returned
        // observable, because LoadSingleSprite gives no error handler.
        return Observable.Defer(() =>
        {
            var subject = new Subject<Sprite>();
            LoadCaracterBustshotSprite(mMonsterId, sprite =>
            {
                subject.OnNext(sprite);
                subject.OnCompleted();
            });
            return subject.AsObservable();
        });
    }

    /// <summary>
    /// スプライトロード
    /// </summary>
    public void LoadSingleSprite(string assetBundleName, string assetName, Action<Sprite> call)
    {
        // No onError is given, so UniRx's default Subscribe rethrows a load error instead of
        // passing it to call.
        OtogiAssetBundleManager.Instance.LoadSingleSprite(assetBundleName, assetName)
            .Subscribe(sprite =>
            {
                call(sprite);
            });
    }

    /// <summary>
    /// 汎用ロードメソッド(アセットバンドル名，アセット名)
    /// </summary>
    private void LoadGameEffect(string assetBundleName, string assetName, IDictionary<string, UnityEngine.GameObject> list, Action onLoadCompleted)
    {
        // The requested asset name is the cache key even when a fallback bundle is loaded, so the
        // fallback is cached under the requested name.
        var listKey = assetName;

        if (list.ContainsKey(listKey))
        {
            onLoadCompleted?.Invoke();
            return;
        }

        // Both the bundle and the asset name switch to a fixed skill effect when the requested
        // bundle does not exist.
        if (!OtogiAssetBundleManager.Instance.ExistsAssetBundle(assetBundleName))
        {
            var origin = assetBundleName;
            assetBundleName = "effect/skill/se_debaff_09";
            assetName = "se_debaff_09";
            Debug.LogWarning("not found " + origin + ". load dummy asset bundle -> " + assetBundleName);
        }

        OtogiAssetBundleManager.Instance.LoadAsset<GameObject>(assetBundleName, assetName)
            .Subscribe(
                effectRootGameObject =>
                {
                    // SE volume is applied once to the loaded prefab before it is cached.
                    SingletonMonoBehaviour<AudioManager>.Instance.ApplySEVolume(effectRootGameObject);

                    if (!list.ContainsKey(listKey))
                    {
                        list.Add(listKey, effectRootGameObject);
                    }

                    effectRootGameObject.DescendantsAndSelf();

                    onLoadCompleted?.Invoke();
                },
                ex =>
                {
                    // ロードに失敗した場合、キャッシュされている適当なエフェクトを返す。
                    if (!list.ContainsKey(listKey))
                    {
                        // If the cache is empty, FirstOrDefault stores null under this key, and
                        // later calls then hit the cache check and return without loading.
                        list.Add(listKey, list.Values.FirstOrDefault());
                    }
                    onLoadCompleted?.Invoke();
                });
    }

    /// <summary>
    /// 汎用ロードメソッド(アセットバンドル名，アセット名)
    /// </summary>
    private IObservable<GameObject> LoadGameEffect(string assetBundleName, string assetName, IDictionary<string, GameObject> list)
    {
        // Follows the same cache and fallback rules as the callback form, and adds sharing through
        // objectProgress, keyed by asset name.
        var listKey = assetName;

        if (list.ContainsKey(listKey))
        {
            return Observable.Return(list[listKey]);
        }

        if (objectProgress.ContainsKey(listKey))
        {
            return objectProgress[listKey];
        }

        if (!OtogiAssetBundleManager.Instance.ExistsAssetBundle(assetBundleName))
        {
            var origin = assetBundleName;
            assetBundleName = "effect/skill/se_debaff_09";
            assetName = "se_debaff_09";
            Debug.LogWarning("not found " + origin + ". load dummy asset bundle -> " + assetBundleName);
        }

        // A ReplaySubject lets callers who get this shared observable after the load has completed
        // still receive the prefab.
        var subject = new ReplaySubject<GameObject>();
        objectProgress[listKey] = subject.AsObservable();
        // The count is raised only for real loads, after the cache and in-flight checks, and is
        // lowered on both success and failure.
        Interlocked.Increment(ref loadingCount);

        OtogiAssetBundleManager.Instance.LoadAsset<GameObject>(assetBundleName, assetName)
            .Subscribe(
                effectRootGameObject =>
                {
                    SingletonMonoBehaviour<AudioManager>.Instance.ApplySEVolume(effectRootGameObject);

                    if (!list.ContainsKey(listKey))
                    {
                        list.Add(listKey, effectRootGameObject);
                    }

                    effectRootGameObject.DescendantsAndSelf();
                    

                    Interlocked.Decrement(ref loadingCount);

                    subject.OnNext(list[listKey]);
                    subject.OnCompleted();
                },
                ex =>
                {
                    // ロードに失敗した場合、キャッシュされている適当なエフェクトを返す。
                    if (!list.ContainsKey(listKey))
                    {
                        list.Add(listKey, list.Values.FirstOrDefault());
                    }
                    Interlocked.Decrement(ref loadingCount);
                    // A failure still emits the cached fallback (possibly null) and completes
                    // rather than calling OnError, so subscribers see the same signal as for a
                    // real load.
                    subject.OnNext(list[listKey]);
                    subject.OnCompleted();
                });

        return subject.AsObservable();
    }

    /// <summary>
    /// 汎用ロードメソッド(アセットバンドル名)
    /// </summary>
    private IObservable<Unit> LoadGameEffectBandle(string assetBundleName, IDictionary<string, GameObject> list)
    {
        // The count rises when this method is called, not when the observable is subscribed, and
        // falls only when a subscription finishes loading the bundle.
        Interlocked.Increment(ref loadingCount);

        // Each subscription loads the bundle again, and returning Disposable.Empty means
        // unsubscribing does not cancel the load.
        return Observable.Create<Unit>(observer =>
        {
            OtogiAssetBundleManager.Instance.LoadAssetBundle(assetBundleName)
                .Subscribe(
                assetBundle =>
                {
                    // エフェクトの分だけ 繰り返す
                    foreach (var asset in assetBundle.LoadAllAssets())
                    {
                        var go = (GameObject) asset;
                        var key = go.name;
                        if (!list.ContainsKey(key))
                        {
                            SingletonMonoBehaviour<AudioManager>.Instance.ApplySEVolume(go);

                            if (!list.ContainsKey(key))
                            {
                                list.Add(key, go);
                            }

                            go.DescendantsAndSelf();
                        }
                    }

                    observer.OnNext(Unit.Default);
                    observer.OnCompleted();

                    Interlocked.Decrement(ref loadingCount);
                }, 
                ex =>
                {
                    Debug.Log(string.Format("Failed to load AssetBundle:{0}", assetBundleName));
                    // A failed bundle load is logged and still reported with one Unit and
                    // completion, so callers continue without those effects.
                    observer.OnNext(Unit.Default);
                    observer.OnCompleted();

                    Interlocked.Decrement(ref loadingCount);
                });

            return Disposable.Empty;
        });
    }


    /// <summary>
    /// A dictionary-shaped stub that stores nothing: the setter drops values, ContainsKey returns
    /// false for any key, and each read returns a new result from instanciator, or null when none
    /// was given.
    /// </summary>
    public class FakeDictionary<TKey, TValue> where TValue : class
    {
        private Func<TValue> instanciator;

        public FakeDictionary() : this(null)
        {
        }

        public FakeDictionary(Func<TValue> instanciator)
        {
            this.instanciator = instanciator;
        }

        public TValue this[TKey index]
        {
            get
            {
                return instanciator?.Invoke();
            }

            set { }
        }

        public bool ContainsKey(string chainSkillEffectName)
        {
            return false;
        }
    }

    /// <summary>
    /// Every outer key returns the same inner FakeDictionary, so all lookups go through one
    /// instanciator.
    /// </summary>
    public class FakeMultiDimensionalDictionary<TOuterKey, TInnerKey, TValue> where TValue : class
    {
        private FakeDictionary<TInnerKey, TValue> dic;

        public FakeMultiDimensionalDictionary() : this(null)
        {
        }

        public FakeMultiDimensionalDictionary(Func<TValue> instanciator)
        {
            dic = new FakeDictionary<TInnerKey, TValue>(instanciator);
        }

        public FakeDictionary<TInnerKey, TValue> this[TOuterKey index]
        {
            get { return dic; }
            set { }
        }
    }
}
