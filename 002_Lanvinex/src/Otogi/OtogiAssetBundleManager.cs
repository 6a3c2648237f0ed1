/*
 * Wraps the AssetBundleManager library in a singleton that returns UniRx observables for bundles,
 * assets, icon sprites, character prefabs, audio clips and downloaded images. Every bundle or
 * asset request goes through LoadAsset or LoadAssetBundle. These create the library operation at
 * once, wrap it in an AssetLoadQueueItem with its own Subject, and add it to a per-priority queue.
 * Each frame, Update drains those queues from High to Low while fewer than ConnectionCount items
 * are in processingOperations, subscribes to each operation, and pushes its result or error into
 * the item's Subject. Initialize has to run first because it sets the source URL, the static image
 * base URL and the network manager that DownloadStaticImage uses. The icon, prefab and audio
 * helpers only choose bundle, asset and sprite names and then map the loaded object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AssetBundles;
using UniRx;
using UnityEngine;
using UnityEngine.U2D;
using Object = UnityEngine.Object;

using Otogi.ApiClients;

namespace Otogi
{
	/// <summary>
	/// アセットバンドルを管理するクラス
	/// </summary>
	public class OtogiAssetBundleManager : SingletonMonoBehaviour<OtogiAssetBundleManager>
	{
		/// <summary>
		/// 同時接続数
		/// </summary>
		private static readonly int ConnectionCount = 3;

		#region アセットキュー保持用のData構造体
		/// <summary>
		/// One pending request. The bundle and asset names feed the log and error text, Operation
		/// is the library operation that Update waits on, and Subject receives the loaded object or
		/// the error. AssetName and AssetType stay unset for whole-bundle requests.
		/// </summary>
		private class AssetLoadQueueItem
		{
			#region パラメータ
			public string AssetBundleName;
			public string AssetName;
			public Type AssetType { get; set; }
			public Subject<UnityEngine.Object> Subject { get; set; }
			public AssetBundleLoadAssetOperation Operation { get; set; }
			#endregion
		}
		#endregion


		#region プライベートメンバ変数
		/// <summary>
		/// Holds items that Update has dequeued and whose operation has not finished yet. Its Count
		/// is compared with ConnectionCount (3) to cap how many loads are awaited at once. Each
		/// item is removed on success, on failure, or right away when its operation is null.
		/// </summary>
		private List<AssetLoadQueueItem> processingOperations = new List<AssetLoadQueueItem>();
		/// <summary>
		/// One FIFO queue per priority, filled by LoadAsset and LoadAssetBundle and drained by
		/// Update. Only the constructor creates the entries, so indexing with a priority outside
		/// Priorities throws KeyNotFoundException.
		/// </summary>
		private Dictionary<AssetDownloadPriority, Queue<AssetLoadQueueItem>> loadQueue =
			new Dictionary<AssetDownloadPriority, Queue<AssetLoadQueueItem>>();

		/// <summary>
		/// ステータスバー表示用のネットワーク管理クラス
		/// </summary>
		private INetworkConnectionManager NetworkConnectionManager { get; set; }

		/// <summary>
		/// 静的画像のベースURL
		/// </summary>
		private string staticImageBaseUrl;

		/// <summary>
		/// CreateCharaStandPrefab loads this mask material from Resources on first use, and both of
		/// its branches reuse it. If the load finds nothing it stays null and the next call tries
		/// again.
		/// </summary>
		private Material cacheMaskMaterial;
		#endregion

		#region パブリックメンバ変数
		/// <summary>
		/// 初期化判定
		/// </summary>
		public bool Initialized { get; private set; } = false;

		/// <summary>
		/// ログ出力設定
		/// </summary>
		public bool OutputLog { get; set; } = true;

		/// <summary>
		/// AssetBundleパッチ用のベースURL
		/// </summary>
		public string AssetBundleHashPatchBaseUrl { get; private set; }
		#endregion

		#region プライベート定数
		/// <summary>
		/// This order is the drain order in Update: every queued High item is started before any
		/// Normal item, and Normal before Low.
		/// </summary>
		private readonly AssetDownloadPriority[] Priorities = new AssetDownloadPriority[] { AssetDownloadPriority.High, AssetDownloadPriority.Normal, AssetDownloadPriority.Low };
		#endregion

		/// <summary>
		/// コンストラクタ
		/// </summary>
		private OtogiAssetBundleManager()
		{
			// Creates the three queues up front so LoadAsset and Update can index loadQueue
			// without checking for missing keys.
			foreach (var priority in this.Priorities)
			{
				this.loadQueue.Add(priority, new Queue<AssetLoadQueueItem>());
			}
		}

		/// <summary>
		/// Awake
		/// </summary>
		protected override void Awake()
		{
			base.Awake();
			Debug.Log("Asset bundle awake");
		}

		#region パブリックメソッド
		/// <summary>
		/// 初期化
		/// </summary>
		public IObservable<Unit> Initialize(string assetBundleUrl, string staticImageBaseUrl, INetworkConnectionManager networkManager)
		{
			// Example: "base/" and "base" both become "base/sp". DownloadStaticImage appends "/"
			// and the relative path to this value.
			this.staticImageBaseUrl = staticImageBaseUrl.TrimEnd('/') + "/sp";

			// DownloadStaticImage calls MakeRequest on this manager, so that method depends on
			// Initialize having run first.
			this.NetworkConnectionManager = networkManager;

			// 後にディレクトリ名をくっつける為、末尾に/が有ると問題が発生する
			assetBundleUrl = assetBundleUrl.TrimEnd('/');

			// AssetBundleパッチ用のURLを作成
			this.AssetBundleHashPatchBaseUrl = assetBundleUrl + "/" + Utility.GetPlatformName() + "/AssetBundlePatch";

			// AssetBundleManager側の通信が検知できる変数
			AssetBundleManager.logMode = AssetBundleManager.LogMode.All;
			// AssetBundle本体のURL登録
			AssetBundleManager.SetSourceAssetBundleURL(assetBundleUrl);

			// A plain Subject does not replay, so a caller has to subscribe to the returned
			// observable before the library operation finishes to see the completion signal.
			Subject<Unit> initializeSubject = new Subject<Unit>();

			var operation = AssetBundleManager.Initialize(networkManager);
			// With no operation to wait on, initialization counts as finished at once and a single
			// Unit is emitted synchronously.
			if (operation == null)
			{
				this.Initialized = true;
				return Observable.ReturnUnit();
			}

			// Initialized becomes true only here, when the library operation reports completion;
			// until then it stays false.
			operation.ToObservable().Subscribe(_ =>
			{
				// 初期化完了
				this.Initialized = true;
				initializeSubject.OnNext(Unit.Default);
				initializeSubject.OnCompleted();
			});

			return initializeSubject.AsObservable();
		}

		/// <summary>
		/// Emits one Unit immediately and touches no state.
		/// </summary>
		public IObservable<Unit> RefreshManifest()
		{
			// 不要なメソッドです
			return Observable.ReturnUnit();
		}

		/// <summary>
		/// AssetBundleのロードリクエストを発行（AssetBundle中のAssetのロードも要求可能）
		/// </summary>
		/// <param name="assetBundleName">AssetBundle名（/区切りを除いたフォルダ）</param>
		/// <param name="assetName">Asset名　/を除いたアセット名（拡張子を除いたファイル名）</param>
		/// <param name="loadOptions">ロードオプション</param>
		/// <returns></returns>
		public IObservable<T> LoadAsset<T>(string assetBundleName, string assetName, LoadOptions loadOptions = LoadOptions.None, AssetDownloadPriority priority = AssetDownloadPriority.Normal) where T : UnityEngine.Object
		{
			// The library operation is created here, at call time; the queue below only decides
			// when Update subscribes to it and relays its result. A null operation is not rejected
			// here: Update turns it into an OnError on the subject.
			var op = AssetBundleManager.LoadAssetAsync(assetBundleName, assetName, loadOptions, typeof(T));
			var subject = new Subject<Object>();

			var item = new AssetLoadQueueItem()
			{
				AssetBundleName = assetBundleName,
				AssetName = assetName,
				AssetType = typeof(T),
				Operation = op,
				Subject = subject,
			};

			// An unknown priority throws KeyNotFoundException here. Nothing is emitted until a
			// later Update dequeues this item.
			this.loadQueue[priority].Enqueue(item);

			// The as cast yields null instead of throwing when the loaded object is not a T. The
			// subject emits one value and then completes, so subscribers get at most one element.
			return item.Subject.Select(a => a as T).AsObservable();
		}

		/// <summary>
		/// AssetBundleをロードする
		/// </summary>
		/// <param name="assetBundleName">AssetBundleのパス</param>
		/// <param name="loadOptions">ロードオプション</param>
		/// <returns></returns>
		public IObservable<AssetBundle> LoadAssetBundle(string assetBundleName, LoadOptions loadOptions = LoadOptions.None, AssetDownloadPriority priority = AssetDownloadPriority.Normal)
		{
			// Follows the same flow as LoadAsset but for the whole bundle. AssetName and AssetType
			// are left unset, so a null-operation error message shows an empty asset name.
			var op = AssetBundleManager.LoadAssetBundleAsync(assetBundleName, loadOptions);
			var subject = new Subject<Object>();

			var item = new AssetLoadQueueItem()
			{
				AssetBundleName = assetBundleName,
				Operation = op,
				Subject = subject,
			};

			this.loadQueue[priority].Enqueue(item);

			// Update calls GetAsset on the finished operation, and the result is cast to
			// AssetBundle here; it becomes null if it is any other type.
			return item.Subject.Select(a => a as AssetBundle).AsObservable();
		}

		public IObservable<Sprite> LoadSingleSprite(string assetBundleName, string assetName, LoadOptions loadOptions = LoadOptions.None, AssetDownloadPriority priority = AssetDownloadPriority.Normal)
		{
			// アセットからSprite情報を含む情報のロード
			return LoadAsset<Texture2D>(assetBundleName, assetName, loadOptions, priority).Select(texture2d =>
			{
				// Uses the whole texture as the sprite rectangle with pivot Vector2.zero, the
				// bottom-left corner; a 256x128 texture gives Rect(0, 0, 256, 128). A null texture
				// from the cast makes this throw, and the observable then errors.
				return Sprite.Create(texture2d, new Rect(0, 0, texture2d.width, texture2d.height), Vector2.zero);
			}).AsObservable();
		}

		public IObservable<SpriteAtlas> LoadPcUiSprites(string assetBundleName, LoadOptions loadOptions = LoadOptions.None)
		{
			// The asset is expected to carry the bundle path's last segment: "ui/pc/menu" loads
			// asset "menu". A name without '/' is used whole.
			var assetName = assetBundleName.Split('/').Last();

			return LoadAsset<SpriteAtlas>(assetBundleName, assetName, loadOptions, AssetDownloadPriority.Normal).Select(spriteAtlas =>
			{
				return spriteAtlas;
			}).Take(1);
		}

		/// <summary>
		/// MMonsterからアイコンを取得する
		/// </summary>
		/// <param name="mMonsterId"></param>
		/// <returns></returns>
		public IObservable<Sprite> LoadMMonsterIcon(int mMonsterId, LoadOptions loadOptions = LoadOptions.None)
		{
			// Bundle and asset share one name. The whole atlas is loaded, and the monster id picks
			// one sprite from it.
			const string assetBundleName = "chara_icon";
			const string assetName = "chara_icon";

			// アセットからSprite情報を含む情報のロード
			return LoadAsset<SpriteAtlas>(assetBundleName, assetName, loadOptions, AssetDownloadPriority.Normal).Select(spriteAtlas =>
			{
				// The sprite name is the id in decimal, so id 123 looks up "123".
				// SpriteAtlas.GetSprite returns null when no sprite has that name, and that null
				// is passed on.
				return spriteAtlas.GetSprite(mMonsterId.ToString());
			}).Take(1);
		}

		public IObservable<Sprite> LoadWeaponIcon(int mWeaponId, LoadOptions loadOptions = LoadOptions.None)
		{
			const string assetBundleName = "weapon_icon";
			const string assetName = "weapon_icon";

			// アセットからSprite情報を含む情報のロード
			return LoadAsset<SpriteAtlas>(assetBundleName, assetName, loadOptions, AssetDownloadPriority.Normal).Select(spriteAtlas =>
			{
				// Same atlas lookup by decimal id as LoadMMonsterIcon, against the weapon atlas; a
				// missing id yields null.
				return spriteAtlas.GetSprite(mWeaponId.ToString());
			}).Take(1);
		}

		public IObservable<Sprite> LoadAccessoryIcon(int mAccessoryId, LoadOptions loadOptions = LoadOptions.None)
		{
			const string assetBundleName = "accessory_icon";
			const string assetName = "accessory_icon";

			// アセットからSprite情報を含む情報のロード
			return LoadAsset<SpriteAtlas>(assetBundleName, assetName, loadOptions, AssetDownloadPriority.Normal).Select(spriteAtlas =>
			{
				// Same atlas lookup by decimal id, against the accessory atlas.
				return spriteAtlas.GetSprite(mAccessoryId.ToString());
			}).Take(1);
		}

		public IObservable<Sprite> LoadItemIcon(int mItemId, LoadOptions loadOptions = LoadOptions.None)
		{
			const string assetBundleName = "item_icon";
			const string assetName = "item_icon";

			// アセットからSprite情報を含む情報のロード
			return LoadAsset<SpriteAtlas>(assetBundleName, assetName, loadOptions, AssetDownloadPriority.Normal).Select(spriteAtlas =>
			{
				// Same atlas lookup by decimal id, against the item atlas.
				return spriteAtlas.GetSprite(mItemId.ToString());
			}).Take(1);
		}

		public IObservable<Sprite> LoadFoodIcon(int mFoodId, LoadOptions loadOptions = LoadOptions.None)
		{
			const string assetBundleName = "food_icon";
			const string assetName = "food_icon";

			// アセットからSprite情報を含む情報のロード
			return LoadAsset<SpriteAtlas>(assetBundleName, assetName, loadOptions, AssetDownloadPriority.Normal).Select(spriteAtlas =>
			{
				// Same atlas lookup by decimal id, against the food atlas.
				return spriteAtlas.GetSprite(mFoodId.ToString());
			}).Take(1);
		}

		public IObservable<Sprite> LoadMaterialIcon(int mMaterialIcon, LoadOptions loadOptions = LoadOptions.None)
		{
			const string assetBundleName = "material_icon";
			const string assetName = "material_icon";

			// アセットからSprite情報を含む情報のロード
			return LoadAsset<SpriteAtlas>(assetBundleName, assetName, loadOptions, AssetDownloadPriority.Normal).Select(spriteAtlas =>
			{
				// Same atlas lookup by decimal id, against the material atlas.
				return spriteAtlas.GetSprite(mMaterialIcon.ToString());
			}).Take(1);
		}

		public IObservable<Sprite> LoadEnemyIcon(int mEnemyId, LoadOptions loadOptions = LoadOptions.None)
		{
			const string assetBundleName = "enemy_icon";
			const string assetName = "enemy_icon";

			// アセットからSprite情報を含む情報のロード
			return LoadAsset<SpriteAtlas>(assetBundleName, assetName, loadOptions, AssetDownloadPriority.Normal)
				.Select(spriteAtlas =>
				{
					var sprite = spriteAtlas.GetSprite(mEnemyId.ToString());
					// Unlike the other icon loaders, a missing enemy id falls back to the sprite
					// named "dummy" in the same atlas. If that sprite is also absent, the result
					// is still null.
					if (sprite == null)
					{
						sprite = spriteAtlas.GetSprite("dummy");
					}
					return sprite;
				}).Take(1);
		}

		public IObservable<GameObject> LoadCharaSpinePrefab(int mMonsterId, LoadOptions loadOptions = LoadOptions.None)
		{
			string assetBundleName = "chara/spine/" + mMonsterId;
			string assetName = "prefab";
			// Existence is checked before queueing, so an unknown id never reaches the library.
			// The fallback loads a fixed dummy bundle with LoadOptions.None rather than the
			// caller's options.
			if (ExistsAssetBundle(assetBundleName))
			{
				// アセットからPrefab情報を含む情報のロード
				return LoadAsset<GameObject>(assetBundleName, assetName, loadOptions, AssetDownloadPriority.Normal).Take(1);
			}
			else
			{
				// 読み込めなかった場合はダミーをロードする
				const int dummyMMonsterId = 10011;
				Debug.LogWarning($"LoadCharaSpinePrefab({mMonsterId})に失敗しました。ダミーのspineを読み込みます。");
				assetBundleName = $"chara/spine/{dummyMMonsterId}";
				return LoadAsset<GameObject>(assetBundleName, assetName, LoadOptions.None, AssetDownloadPriority.Normal).Take(1);
			}
		}

		public IObservable<GameObject> LoadCharaSpinePrefab(string mMonsterId, LoadOptions loadOptions = LoadOptions.None)
		{
			string assetBundleName = "chara/spine/" + mMonsterId;
			string assetName = "prefab";
			// String-id twin of the int overload, with the same existence check and the same dummy
			// bundle.
			if (ExistsAssetBundle(assetBundleName))
			{
				// アセットからPrefab情報を含む情報のロード
				return LoadAsset<GameObject>(assetBundleName, assetName, loadOptions, AssetDownloadPriority.Normal).Take(1);
			}
			else
			{
				// 読み込めなかった場合はダミーをロードする
				var dummyMMonsterId = 10011;
				Debug.LogWarning($"LoadCharaSpinePrefab({mMonsterId})に失敗しました。ダミーのspineを読み込みます。");
				assetBundleName = $"chara/spine/{dummyMMonsterId}";
				return LoadAsset<GameObject>(assetBundleName, assetName, LoadOptions.None, AssetDownloadPriority.Normal).Take(1);
			}
		}

		public IObservable<GameObject> LoadCharaStandPrefab(int mMonsterId)
		{
			// Converts the id to its decimal string and passes LoadOptions.None.
			return LoadCharaStandPrefab(mMonsterId.ToString(), LoadOptions.None);
		}

		public IObservable<GameObject> LoadCharaStandPrefab(string mMonsterId, LoadOptions loadOptions = LoadOptions.None)
		{
			string assetBundleName = "chara/stand/" + mMonsterId;
			string assetName = "prefab";
			// When the id's bundle is missing, this falls back to the bundle "chara/stand/dummy";
			// the asset inside is "prefab" in both cases.
			if (ExistsAssetBundle(assetBundleName))
			{
				// アセットからPrefab情報を含む情報のロード
				return LoadAsset<GameObject>(assetBundleName, assetName, loadOptions, AssetDownloadPriority.Normal).Take(1);
			}
			else
			{
				// 読み込めなかった場合はダミーをロードする
				var dummyMMonsterId = "dummy";
				Debug.LogWarning($"LoadCharaStandPrefab({mMonsterId})に失敗しました。ダミーを読み込みます。");
				var dummyAssetBundleName = "chara/stand/" + dummyMMonsterId;
				return LoadAsset<GameObject>(dummyAssetBundleName, assetName, LoadOptions.None, AssetDownloadPriority.Normal).Take(1);
			}
		}
		public IObservable<Sprite> LoadCharaStandImageLargeSprite(string mMonsterId, LoadOptions loadOptions = LoadOptions.None)
		{
			// Both the bundle path and the asset name come from the id: id "1001" loads asset
			// "1001" from "chara/standimagelarge/1001".
			string assetBundleName = "chara/standimagelarge/" + mMonsterId;
			string assetName = mMonsterId.ToString();
			if (ExistsAssetBundle(assetBundleName))
			{
				// アセットからPrefab情報を含む情報のロード
				return LoadAsset<Sprite>(assetBundleName, assetName, loadOptions, AssetDownloadPriority.Normal).Take(1);
			}
			else
			{
				// 読み込めなかった場合はダミーをロードする
				var dummyMMonsterId = 10571;
				// The fallback uses one fixed id for both the bundle path and the asset name,
				// loaded with LoadOptions.None.
				Debug.LogWarning($"LoadCharaStandImageLargeSprite（{mMonsterId}）に失敗しました。ダミーを読み込みます。");
				assetBundleName = $"chara/standimagelarge/{dummyMMonsterId}";
				assetName = dummyMMonsterId.ToString();
				return LoadAsset<Sprite>(assetBundleName, assetName, LoadOptions.None, AssetDownloadPriority.Normal).Take(1);
			}
		}

		public IObservable<CharaStandController> CreateCharaStandPrefab(string mMonsterId, Transform parent)
		{
			// Defaults to the square stand image, which in the next overload turns the gradation
			// mask off.
			return CreateCharaStandPrefab(mMonsterId, parent, StandImageType.Square);
		}

		public IObservable<CharaStandController> CreateCharaStandPrefab(string mMonsterId, Transform parent, StandImageType type)
		{
			bool useGradationMask = false;
			// Only the Large type gets the gradation mask by default; callers can override this
			// through the four-argument overload.
			if (type == StandImageType.Large)
				useGradationMask = true;
			return CreateCharaStandPrefab(mMonsterId, parent, type, useGradationMask);
		}

		public IObservable<CharaStandController> CreateCharaStandPrefab(string mMonsterId, Transform parent, StandImageType type, bool useGradationMask)
		{
			// For Large, a new UI object is built around a single sprite; every other type
			// instantiates the stand prefab from its bundle.
			if (type == StandImageType.Large)
			{
				return LoadCharaStandImageLargeSprite(mMonsterId).Select(sprite =>
				{
					// A null sprite passes through as a null controller, not as an error.
					if (sprite == null) return null;
					var go = new GameObject();
					go.name = "prefab";
					var rectTransform = go.AddComponent<RectTransform>();
					var image = go.AddComponent<UnityEngine.UI.Image>();
					if (parent != null)
					{
						// Destroys every existing child of parent before attaching the new object,
						// so a parent holds one large stand image. Destroy is deferred to the end
						// of the frame, so the old children still exist during this call.
						foreach (Transform t in parent)
						{
							Destroy(t.gameObject);
						}
						// SetParent keeps the world position by default, which is why position and
						// scale are reset to zero and one after native sizing.
						go.transform.SetParent(parent);
					}
					image.sprite = sprite;
					// Resizes the RectTransform to the sprite's pixel size.
					image.SetNativeSize();
					rectTransform.anchoredPosition3D = Vector3.zero;
					rectTransform.localScale = Vector3.one;

					if (useGradationMask)
					{
						// The material is loaded once and cached in cacheMaskMaterial. A failed
						// load only logs and leaves the Image on its default material.
						if (cacheMaskMaterial == null)
						{
							cacheMaskMaterial = Resources.Load<Material>("Material/UIWithMaskTexture2");
						}
						if (cacheMaskMaterial != null)
						{
							image.material = cacheMaskMaterial;
						}
						else
						{
							Debug.Log("maskMaterial not found.");
						}
					}

					// The controller is added last, after the sprite and material are set, and it
					// is what subscribers receive.
					return go.AddComponent<CharaStandController>();
				});
			}
			else
			{
				// Unlike the Large branch, this branch leaves the existing children of parent in
				// place.
				return LoadCharaStandPrefab(mMonsterId).Select(prefab =>
				{
					if (prefab == null) return null;
					// Passing worldPositionStays false keeps the prefab's local layout under
					// parent; without a parent, the copy is placed at the scene root.
					var go = parent != null ? Instantiate(prefab, parent, false) : Instantiate(prefab);

					if (go == null) return null;

					if (go != null)
					{
						if (useGradationMask)
						{
							// Only the first Image found in the instance's hierarchy gets the mask
							// material; an instance with no Image is left unchanged.
							var image = go.GetComponentInChildren<UnityEngine.UI.Image>();
							if (image != null)
							{
								if (cacheMaskMaterial == null)
								{
									cacheMaskMaterial = Resources.Load<Material>("Material/UIWithMaskTexture2");
								}
								if (cacheMaskMaterial != null)
								{
									image.material = cacheMaskMaterial;
								}
								else
								{
									Debug.Log("maskMaterial not found.");
								}
							}
						}
					}

					// Adds a new CharaStandController to the instance root; the returned
					// observable emits it.
					return go.AddComponent<CharaStandController>();
				});
			}
		}
		public IObservable<Sprite> LoadAttributeIcon(Lanvinex.BattleEngine.Models.Attribute attribute)
		{
			// Casts the battle-engine attribute enum to int and shows it without spirit flags.
			return this.LoadAttributeIcon((int)attribute, Constant.SpiritFlags.None);
		}
		public IObservable<Sprite> LoadAttributeIcon(Constant.Attribute attribute, Constant.SpiritFlags flags = Constant.SpiritFlags.None)
		{
			return this.LoadAttributeIcon((int)attribute, flags);
		}
		public IObservable<Sprite> LoadAttributeIcon(int attribute, Constant.SpiritFlags flags = Constant.SpiritFlags.None)
		{
			// Only a flags value exactly equal to CanBeUsedAsAnyAttribute selects "all". Any other
			// value, including None, uses the number, so attribute 3 gives sprite "attribute_3".
			string attributeId = flags == Constant.SpiritFlags.CanBeUsedAsAnyAttribute ? "all" : attribute.ToString();

			const string assetBundleName = "ui/common_icon_ui";
			const string assetName = "common_icon_ui";

			// アセットからSprite情報を含む情報のロード
			return LoadAsset<SpriteAtlas>(assetBundleName, assetName, LoadOptions.None, AssetDownloadPriority.Normal).Select(spriteAtlas =>
			{
				return spriteAtlas.GetSprite("attribute_" + attributeId);
			}).Take(1);
		}

		public IObservable<Sprite> LoadNoneIcon(ItemType type, bool isWeaponSkill = false)
		{
			string name = string.Empty;
			// The type is checked before isWeaponSkill, so Weapon with isWeaponSkill true still
			// gets "_w". Any other type without the flag gets no suffix and the sprite
			// "00_01_02_i_none".
			if (type == ItemType.Weapon)
			{
				name = "_w";
			}
			else if (type == ItemType.Accessory)
			{
				name = "_a";
			}
			else if (isWeaponSkill)
			{
				name = "_ws";
			}

			const string assetBundleName = "none_icon";
			const string assetName = "none_icon";
			return LoadAsset<SpriteAtlas>(assetBundleName, assetName, LoadOptions.None, AssetDownloadPriority.Normal).Select(spriteAtlas =>
			{
				return spriteAtlas.GetSprite("00_01_02_i_none" + name);
			}).Take(1);
		}

		public IObservable<Sprite> LoadWeaponCategoryIcon(Lanvinex.BattleEngine.Models.WeaponCategory weaponCategory)
		{
			// Both enum overloads cast to int and share the int version.
			return this.LoadWeaponCategoryIcon((int)weaponCategory);
		}
		public IObservable<Sprite> LoadWeaponCategoryIcon(Constant.WeaponCategory weaponCategory)
		{
			return this.LoadWeaponCategoryIcon((int)weaponCategory);
		}

		public IObservable<Sprite> LoadWeaponCategoryIcon(int weaponCategory)
		{
			const string assetBundleName = "ui/common_icon_ui";
			const string assetName = "common_icon_ui";

			// アセットからSprite情報を含む情報のロード
			return LoadAsset<SpriteAtlas>(assetBundleName, assetName, LoadOptions.None, AssetDownloadPriority.Normal).Select(spriteAtlas =>
			{
				// The sprite name is "weapontype_" plus the number, so 2 gives "weapontype_2".
				return spriteAtlas.GetSprite(string.Format("weapontype_{0}", weaponCategory));
			}).Take(1);
		}

		public IObservable<Sprite> LoadCustomAttributeIcon(string customAttributeIconName)
		{
			const string assetBundleName = "ui/common_icon_ui";
			const string assetName = "common_icon_ui";

			// アセットからSprite情報を含む情報のロード
			return LoadAsset<SpriteAtlas>(assetBundleName, assetName, LoadOptions.None, AssetDownloadPriority.Normal).Select(spriteAtlas =>
			{
				// A null name is replaced by an empty string before the lookup.
				return spriteAtlas.GetSprite(customAttributeIconName ?? "");
			}).Take(1);
		}

		public IObservable<Sprite> LoadGemIcon()
		{
			const string assetBundleName = "etc/icon";
			const string assetName = "etc_icon";
			// Gem, money and trophy icons all come from the same "etc/icon" atlas and differ only
			// in the sprite name.
			return LoadAsset<SpriteAtlas>(assetBundleName, assetName, LoadOptions.None, AssetDownloadPriority.Normal).Select(spriteAtlas =>
			{
				return spriteAtlas.GetSprite("gem");
			}).Take(1);

		}

		public IObservable<Sprite> LoadMoneyIcon()
		{
			const string assetBundleName = "etc/icon";
			const string assetName = "etc_icon";
			return LoadAsset<SpriteAtlas>(assetBundleName, assetName, LoadOptions.None, AssetDownloadPriority.Normal).Select(spriteAtlas =>
			{
				return spriteAtlas.GetSprite("money");
			}).Take(1);
		}

		public IObservable<Sprite> LoadTrophyIcon()
		{
			const string assetBundleName = "etc/icon";
			const string assetName = "etc_icon";
			return LoadAsset<SpriteAtlas>(assetBundleName, assetName, LoadOptions.None, AssetDownloadPriority.Normal).Select(spriteAtlas =>
			{
				return spriteAtlas.GetSprite("trophy");
			}).Take(1);
		}

		/// <summary>
		/// アイコンを取得する
		/// </summary>
		/// <param name="itemType"></param>
		/// <param name="itemId"></param>
		/// <returns></returns>
		public IObservable<Sprite> LoadIcon(ItemType itemType, int itemId)
		{
			// Each case hands off to a single-purpose loader. Spirit and Monster share the monster
			// icon atlas, and Money, Gem and Trophy ignore itemId.
			switch (itemType)
			{
				// 装備系
				case ItemType.Weapon:
					{
						return LoadWeaponIcon(itemId);
					}
				case ItemType.Accessory:
					{
						return LoadAccessoryIcon(itemId);
					}
				case ItemType.Item:
					{
						return LoadItemIcon(itemId);
					}
				case ItemType.Food:
					{
						return LoadFoodIcon(itemId);
					}
				case ItemType.Material:
					{
						return LoadMaterialIcon(itemId);
					}
				case ItemType.Money:
					{
						return LoadMoneyIcon();
					}
				case ItemType.Gem:
					{
						return LoadGemIcon();
					}
				case ItemType.Monster:
					{
						return LoadMMonsterIcon(itemId);
					}
				case ItemType.Enemy:
					{
						return LoadEnemyIcon(itemId);
					}

				// トロフィー
				case ItemType.Trophy:
					{
						return LoadTrophyIcon();
					}

				case ItemType.Spirit:
					{
						return LoadMMonsterIcon(itemId);
					}
			}
			// Any unmatched type emits one null sprite and completes, so callers have to handle
			// null rather than an error.
			return Observable.Return<Sprite>(null);
		}
		#endregion

		#region パブリックメソッド（オーディオ関係）

		/// <summary>
		/// サウンドをロードする
		/// </summary>
		/// <param name="bgmName">サウンド名</param>
		/// <returns></returns>
		public IObservable<AudioClip> LoadGeneralBgm(string bgmName)
		{
			// A name like "battle/boss" loads asset "boss" from bundle "sound/bgm/battle/boss".
			var assetName = bgmName.Split('/').Last();
			return LoadAsset<AudioClip>("sound/bgm/" + bgmName, assetName, LoadOptions.None, AssetDownloadPriority.Normal).Take(1);
		}

		/// <summary>
		/// SEをロードする
		/// </summary>
		/// <param name="assetBundleName"></param>
		/// <returns></returns>
		public IObservable<AudioClip> LoadSe(string assetBundleName)
		{
			// Uses the same naming rule as LoadGeneralBgm, under "sound/se/".
			var assetName = assetBundleName.Split('/').Last();
			return LoadAsset<AudioClip>("sound/se/" + assetBundleName, assetName, LoadOptions.None, AssetDownloadPriority.Normal).Take(1);
		}

		/// <summary>
		/// ボイスをロードする（アセットバンドルから配列）
		/// </summary>
		/// <returns></returns>
		public IObservable<AudioClip[]> LoadVoices(string assetBundleName)
		{
			// The bundle is loaded first so its asset names can be listed. Only then is each clip
			// requested through the queue, and the result arrives as one array in the order of
			// that listing.
			return LoadAssetBundle(assetBundleName, LoadOptions.None).SelectMany(_ =>
			{
				return LoadAssetsFromAssetBundle<AudioClip>(assetBundleName);
			});
		}
		
		/// <summary>
		/// ボイスをロードする（アセットバンドルから配列）
		/// </summary>
		/// <returns></returns>
		public IObservable<AudioClip[]> LoadGeneralVoices(string assetBundleName)
		{
			// Same steps as LoadVoices.
			return LoadAssetBundle(assetBundleName, LoadOptions.None).SelectMany(_ =>
			{
				return LoadAssetsFromAssetBundle<AudioClip>(assetBundleName);
			});
		}
		#endregion

		#region パブリックメソッド（エフェクト付随の3Dモデル等のローディング関連）

		/// <summary>
		/// アイテムパック演出用のモデルを取得する
		/// </summary>
		/// <returns></returns>
		public IObservable<GameObject> LoadItemPackEffect()
		{
			// There is no Take(1) here, but the subject completes after one value, so subscribers
			// still receive a single object.
			return LoadAsset<GameObject>("effect/gacha/item_pack", "item_pack", LoadOptions.None, AssetDownloadPriority.Normal);
		}

		/// <summary>
		/// スタンプガチャ演出用のモデルを取得する
		/// </summary>
		/// <returns></returns>
		public IObservable<GameObject> LoadStampGacheEffect()
		{
			return LoadAsset<GameObject>("effect/etc/stamp_gacha", "stamp_gacha", LoadOptions.None, AssetDownloadPriority.Normal);
		}
		#endregion

		#region プライベートメソッド

		/// <summary>
		/// AssetBundleからアセットを全てロードする
		/// </summary>
		/// <typeparam name="T">アセット読み込み時のUnity Object Type</typeparam>
		/// <param name="assetBundleName">AssetBundle名</param>
		/// <param name="loadOptions">ロードオプション</param>
		/// <returns></returns>
		private IObservable<T[]> LoadAssetsFromAssetBundle<T>(string assetBundleName, LoadOptions loadOptions = LoadOptions.None) where T : UnityEngine.Object
		{
			// Reads names from the already loaded bundle, so this has to run after LoadAssetBundle
			// has produced a value, as LoadVoices and LoadGeneralVoices arrange.
			var assetNames = GetAssetNamesFromLoadedAssetBundle(assetBundleName);
			var assetList = assetNames.Select(assetName =>
			{
				// Each listed name is cut to its file name without extension, so
				// "assets/voice/v01.ogg" becomes "v01". Every request is queued at Normal priority
				// and shares the three slots with all other loads.
				return LoadAsset<T>(assetBundleName, Path.GetFileNameWithoutExtension(assetName), loadOptions, AssetDownloadPriority.Normal);
			}).ToArray();

			// 全てのロードを一つのストリームに変換
			// 元のストリームの順番で結果が取得可能
			return Observable.WhenAll(assetList);
		}

		/// <summary>
		/// AssetBundleをアンロードする
		/// </summary>
		/// <param name="assetBundleName"></param>
		public void UnloadAssetBundle(string assetBundleName)
		{
			// Delegates to the library; items already queued in loadQueue for that bundle are left
			// there.
			AssetBundleManager.UnloadAssetBundle(assetBundleName);
		}

		/// <summary>
		/// AssetBundleを全てアンロードする
		/// </summary>
		public void UnloadAllAssetBundle()
		{
			// Unloads each name the library reports as loaded, one at a time.
			foreach (var assetBundleName in AssetBundleManager.GetAllLoadedAssetBundleNames())
			{
				AssetBundleManager.UnloadAssetBundle(assetBundleName);
			}
		}

		/// <summary>
		/// 静的画像ダウンロード処理
		/// </summary>
		/// <param name="url"></param>
		public IObservable<Sprite> DownloadStaticImage(string url)
		{
			// The URL is staticImageBaseUrl, set by Initialize, plus "/" and url. Last waits for
			// the request stream to complete and keeps only its final notification.
			// ObserveOnMainThread moves texture creation onto Unity's main thread, where Texture2D
			// has to be built.
			return NetworkConnectionManager.MakeRequest(this.staticImageBaseUrl + "/" + url, null, RequestOptions.EnableCache | RequestOptions.ReportProgress)
				.Last().ObserveOnMainThread().Select(result =>
				{
					var startTime = Time.realtimeSinceStartup;
					// The 0x0 size is a placeholder; LoadImage replaces it with the decoded
					// image's dimensions.
					var texture = new Texture2D(0, 0, TextureFormat.RGBA4444, false);
					texture.LoadImage(result.request.Response.Data);
					// Uses a center pivot here, unlike the bottom-left pivot in LoadSingleSprite.
					var sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));

					// Elapsed seconds times 1000 gives milliseconds, so 0.0125 s logs as 12.5ms.
					var time = (Time.realtimeSinceStartup - startTime) * 1000;
					Debug.Log($"[ABM] StaticImage={url} Create {System.Math.Round(time, 3)}ms");

					return sprite;
				});
		}

		/// <summary>
		/// 同時接続数の処理
		/// </summary>
		private void Update()
		{
			#region ガード

			// いくつのプロセスでダウンロード中なのかをチェック
			if (this.processingOperations.Count >= ConnectionCount)
			{
				// With three loads already awaited, nothing new starts this frame; queued items
				// wait for a later Update.
				return;
			}
			#endregion

			#region ロードを行う
			// 優先度を高い順に処理を行う
			foreach (var priority in this.Priorities)
			{
				// 送信および、ロードが終わっていないのもが同時接続数に達していないかはここで確認する
				// 要求数が同時接続数を越えている場合を考慮して。
				while (this.loadQueue[priority].Count > 0 && this.processingOperations.Count < ConnectionCount)
				{
					// Example: with 2 loads in flight, 0 High and 4 Normal items queued, one
					// Normal item is dequeued here and the loop stops at 3. The other Normal items
					// and all Low items wait.
					var item = this.loadQueue[priority].Dequeue();

					// 処理中のオペレーションに追加
					this.processingOperations.Add(item);

					// Captured for each item so the completion log can report the load duration.
					var startTime = Time.realtimeSinceStartup;
					#region Debug Log出力
					if (OutputLog == true)
					{
						Debug.Log("+ OtogiAssetBundleManager LoadStart AssetBundleName=" + item.AssetBundleName);
					}
					#endregion

					// A null operation is removed right away and fails its subject, so it does not
					// hold one of the three slots, and the loop moves on to the next item.
					if (item.Operation == null)
					{
						this.processingOperations.Remove(item);
						item.Subject.OnError(new NullReferenceException($"AssetBundle名:{item.AssetBundleName} Asset名:{item.AssetName} を読み込もうとしましたが、Nullのオペレーションが返されました。\nアセットが存在しない可能性があります。"));
						continue;
					}
					// Completion is handled asynchronously. The slot is freed only when this
					// callback or the error callback below runs.
					item.Operation.ToObservable().Subscribe(_ =>
					{
						try
						{
							var time = Time.realtimeSinceStartup - startTime;
							#region Debug Log出力
							if (OutputLog == true)
							{
								Debug.Log($"- OtogiAssetBundleManager LoadStart AssetBundleName={item.AssetBundleName} {time}sec");
							}
							#endregion

							// An exception from GetAsset, or from a subscriber's OnNext, is caught
							// and sent to OnError; the finally block frees the slot in every case.
							var obj = item.Operation.GetAsset();
							item.Subject.OnNext(obj);
							item.Subject.OnCompleted();
						}
						catch (Exception ex)
						{
							item.Subject.OnError(ex);
						}
						finally
						{
							this.processingOperations.Remove(item);
						}
					}, ex =>
					{
						// Errors from the operation free the slot and forward the exception to the
						// item's subscribers.
						this.processingOperations.Remove(item);
						item.Subject.OnError(ex);
					});
				}
			}

			#endregion
		}

		/// <summary>
		/// AssetBundleが存在するか確認する
		/// </summary>
		/// <param name="assetBundleName"></param>
		/// <returns></returns>
		public bool ExistsAssetBundle(string assetBundleName)
		{
			// The stand, spine and large-image loaders call this before choosing their dummy
			// fallback.
			return AssetBundleManager.ExistsAssetBundle(assetBundleName);
		}

		/// <summary>
		/// 読み込んだAssetBundle内のAsset名を取得する 
		/// </summary>
		/// <param name="assetBundleName"></param>
		/// <returns></returns>
		public string[] GetAssetNamesFromLoadedAssetBundle(string assetBundleName)
		{
			// LoadAssetsFromAssetBundle uses this after the bundle itself has been loaded through
			// the queue.
			return AssetBundleManager.GetAssetNamesFromLoadedAssetBundle(assetBundleName);
		}

		/// <summary>
		/// 存在しているAssetBundle一覧
		/// </summary>
		/// <returns></returns>
		public string[] GetAllAssetBundleNames()
		{
			return AssetBundleManager.GetAllAssetBundleNames();
		}

		/// <summary>
		/// AssetBundle内の更新されたものがあるかを判定する
		/// </summary>
		public bool ExistsNewerAssetBundle(string assetBundleName)
		{
			return AssetBundleManager.ExistsNewerAssetBundle(assetBundleName);
		}
		#endregion
	}
}
