using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using DG.Tweening;
using UniRx;
using System.Linq;
using Otogi.ApiClients;

namespace Otogi
{
	/// <summary>
	/// Now loading manager
	/// </summary>
	public class NowLoadingManager : SingletonMonoBehaviour<NowLoadingManager> {
		/// <summary>
		/// NowLoadingProgress
		/// </summary>
		struct LoadProgress
		{
			/// <summary>
			/// Gets or sets the total asset count.
			/// </summary>
			/// <value>The total asset count.</value>
			public int TotalAssetCount {
				get;
				set;
			}

			/// <summary>
			/// Gets or sets the loaded asset count.
			/// </summary>
			/// <value>The loaded asset count.</value>
			public int LoadedAssetCount {
				get;
				set;
			}
		}

		/// <summary>
		/// Gets or sets the progress percent.
		/// </summary>
		/// <value>The progress.</value>
		public float ProgressPercent {
			get {
				return this.progressSlider.value;
			}
			set {
				this.progressSlider.value = value;

				SetProgressPercent(value);
			}
		}

		/// <summary>
		/// Sets the progress percent.
		/// </summary>
		/// <param name="value">Progress percent.</param>
		public void SetProgressPercent(float value)
		{
			this.progressText.text = $"{(int)(value * 100)}%";
		}

		/// <summary>
		/// Sets the no progress label.
		/// </summary>
		/// <param name="label">Label.</param>
		public void SetNoProgressLabel(string label)
		{
			this.progressSlider.value = 1;
			this.progressText.text = label;
		}

		/// <summary>
		/// Sets the generic progress.
		/// </summary>
		/// <param name="completedQuantity">Completed quantity.</param>
		/// <param name="totalQuantity">Total quantity.</param>
		/// <param name="label">Label.</param>
		public void SetGenericProgress(int completedQuantity, int totalQuantity, string label = null)
		{
			float percent = totalQuantity == 0 ? 0 : (float)completedQuantity / (float)totalQuantity;

			this.progressSlider.value = percent;

			if (string.IsNullOrEmpty(label))
			{
				this.progressText.text = $"{(int)(percent * 100)}%";
			}
			else
			{
				this.progressText.text = $"{label} {(int)(percent * 100)}%";
			}
		}

		/// <summary>
		/// Sets the download progress.
		/// </summary>
		/// <param name="currentBytes">Current bytes.</param>
		/// <param name="totalBytes">Total bytes.</param>
		/// <param name="speed">Speed.</param>
		/// <param name="label">Label.</param>
		public void SetDownloadProgress(long currentBytes, long totalBytes, long speed, string label = null)
		{
			float percent = totalBytes == 0 ? 0 : (float)currentBytes / (float)totalBytes;

			this.progressSlider.value = percent;

			long remainingBytes = totalBytes - currentBytes;
			TimeSpan remainingTime = speed == 0 ? TimeSpan.Zero : TimeSpan.FromSeconds(remainingBytes / speed);

			if (string.IsNullOrEmpty(label))
			{
				this.progressText.text = $"{(int)(percent * 100)}% ({remainingBytes / 1024 / 1024} MB) {remainingTime:hh}:{remainingTime:mm}:{remainingTime:ss}";
			}
			else
			{
				this.progressText.text = $"{label}　{(int)(percent * 100)}% ({remainingBytes / 1024 / 1024} MB) {remainingTime:hh}:{remainingTime:mm}:{remainingTime:ss}";
			}
		}

		/// <summary>
		/// Priority to handle multiple now loadings
		/// </summary>
		public enum Priority
		{	
			/// None
			None = -1,
			/// ApiRequest
			ApiRequest = 0,
			/// GameStart
			GameStart = 1,
			/// SceneChange
			SceneChange = 2,
			/// BattleStart
			BattleStart = 3,
			/// BulkAssetBundleDownload
			BulkAssetBundleDownload = 4
		}

		/// <summary>
		/// カメラ
		/// </summary>
		[SerializeField] private Camera spineCamera;
		/// <summary>
		/// ロード中画面
		/// canvasの配下に各UIを設置
		/// </summary>
		[SerializeField] private Canvas nowLoadingCanvas;
		/// <summary>
		/// ロードアニメーション用RawImage
		/// </summary>
		[SerializeField] private RawImage rawImage;
		/// <summary>
		/// 開始表示用ViewのImage
		/// </summary>
		[SerializeField] private Image viewImage;
        /// <summary>
        ///  キャラクターのImage
        /// </summary>
        [SerializeField] private Image charaImage;
        /// <summary>
        /// スウィーツのImage
        /// </summary>
        [SerializeField] private Image sweetsImage;
		/// <summary>
		/// ローディング時に表示されるTipsのタイトル
		/// </summary>
		[SerializeField] private Text tipsTitle;
		/// <summary>
		/// ローディング時に表示されるTipsの内容
		/// </summary>
		[SerializeField] private Text tipsBody;
		/// <summary>
		/// Tipsに表示される背景
		/// </summary>
		[SerializeField] private Image backgroundImage;
		/// <summary>
		/// Tipsで表示されるキャラクター
		/// </summary>
		[SerializeField] private Image tipsCharaImage;
		/// <summary>
		/// Tipsで表示されるキャラクターのスプライト
		/// </summary>
		[SerializeField] private Sprite[] tipsCharaSprite;
		/// <summary>
		/// Tipsで表示されるキャラクターの座標リスト
		/// </summary>
		private readonly Vector3[] tipsCharaPos = new Vector3[]{
			new Vector3(-240f, 188f , 0f),
			new Vector3(-232f, 197f , 0f),
			new Vector3(-236f, 187f , 0f),
			new Vector3(-238f, 213f , 0f),
			new Vector3(-248f, 201f , 0f)
		};
		/// <summary>
		/// プログレススライダー
		/// </summary>
		[SerializeField] private Slider progressSlider;
		/// <summary>
		/// プログレス進行度
		/// </summary>
		[SerializeField] private Text progressText;
		/// <summary>
		/// ローディング制御
		/// </summary>
		private NowLoadingManager.Priority priority = NowLoadingManager.Priority.None;
		/// <summary>
		/// ローディング中のアニメーション
		/// </summary>
		[SerializeField] private GameObject nowloadingAnimationPrefab;
		/// <summary>
		/// ローディング中のアニメーション
		/// </summary>
		[Header("Event")]
		[SerializeField] private GameObject eventNowloadingAnimationPrefab;
		/// <summary>
		/// ローディング中のアニメーション
		/// </summary>
		private GameObject nowloadingAnimation;
		/// <summary>
		/// ローディング中のアニメーション
		/// </summary>
		private GameObject eventNowloadingAnimation;
		/// <summary>
		/// ローディングバーのTween
		/// </summary>
		private Tweener rawImageMoveTweener;
		/// <summary>
		/// ローディング時に表示されるTips
		/// </summary>
		private MTipsViewModel[] tips;
		/// <summary>
		/// タイマー
		/// </summary>
		IDisposable tipsProcessDisposer;
		/// <summary>
		/// API通信中のローディング表示用コルーチン
		/// </summary>
		IEnumerator apiRequestCoroutine;
		/// <summary>
		/// Awake
		/// </summary>
		protected override void Awake()
		{
			base.Awake ();

			Hide (Priority.None);
		}

		/// <summary>
		/// Gets the tips.
		/// </summary>
		/// <returns>The tips.</returns>
		public IObservable<Unit> Initialize()
		{
			// 初期化中はNowLoadingを表示しない
			Global.SetNowLoading ();
			
			// アプリ起動時に立ち絵表示。
			// ローディング中のアニメーションをデフォルトに戻す
			this.nowloadingAnimation = GameObject.Instantiate(nowloadingAnimationPrefab, this.spineCamera.transform);
			this.nowloadingAnimation.transform.localPosition = new Vector3(-0.5f, -1.0f, 1.0f);
			
			this.eventNowloadingAnimation = GameObject.Instantiate(eventNowloadingAnimationPrefab, this.spineCamera.transform);
			this.eventNowloadingAnimation.transform.localPosition = new Vector3(-0.5f, -1.0f, 1.0f);

			this.nowloadingAnimation.SetActive(true);
			this.eventNowloadingAnimation.SetActive(false);

			IObservable<IObservable<Unit>> allTasks = OtogiApiClientCreator.Instance.GetApiClient<MTipsClient> ().GetMTipsAsync()
					.ToObservable ()
					.ObserveOnMainThread ()
					.Select (response => 
						{
							this.tips = response.Result.ToArray ();
							return Observable.ReturnUnit ();
						});

			// Start ApiRequest あまりにも早く終わる場合もありえるので、InfoView 表示時間を計算してから実行
			OtogiApiClientCreator.Instance.OnBeginRequest
				.Where (_ => this.priority == Priority.None)
				.ObserveOnMainThread ()
				.Subscribe (_ => {
					if(this.apiRequestCoroutine != null)
					{
						StopCoroutine(this.apiRequestCoroutine);
					}
					this.apiRequestCoroutine = ApiRequestCoroutine();
					StartCoroutine(this.apiRequestCoroutine);
				});
				
			// Finish ApiRequest
			OtogiApiClientCreator.Instance.OnAllRequestFinished
				.Where (_ => this.priority == Priority.ApiRequest || this.priority == Priority.None)
				.ObserveOnMainThread ()
				.Subscribe (_ => {
					if(this.apiRequestCoroutine != null)
					{
						StopCoroutine(this.apiRequestCoroutine);
						this.apiRequestCoroutine = null;
					}
					Hide (Priority.ApiRequest);
				});
				
			SetInfoViewImage ();

			return Observable.WhenAll (new [] { allTasks }).AsUnitObservable ();
		}
		
		private IEnumerator ApiRequestCoroutine()
		{
			yield return new WaitForSeconds(0.5f);
			this.Show (Priority.ApiRequest)
				.Subscribe (_ => {}).AddTo(this);
		}

		/// <summary>
		/// Show the specified priority.
		/// </summary>
		/// <param name="priority">Priority.</param>
		public IObservable<Unit> Show(Priority priority)
		{
			// 現在のPriorityより低いPriorityの場合は無視
			if (this.priority >= priority) {
				return Observable.ReturnUnit ();
			}
			// Priorityが上がるごとに 背景, Tips, ViewImageの描画をONにして更新する
			return Observable.Defer (
				() => {
					this.nowLoadingCanvas.gameObject.SetActive(true);
					this.priority = priority;
					if (priority == Priority.BattleStart) {
						ChangeTips ();
						// 初回起動の利用規約のためにⅤ書と戦闘開始用のローディング画面を表示するとき
						this.spineCamera.gameObject.SetActive (false);
						this.rawImage.gameObject.SetActive (false);
						this.tipsTitle.gameObject.SetActive (true);
						this.tipsBody.gameObject.SetActive (true);
						this.backgroundImage.gameObject.SetActive (true);
						this.progressSlider.gameObject.SetActive (true);
						this.progressText.gameObject.SetActive (true);
						this.viewImage.gameObject.SetActive (false);
						this.charaImage.gameObject.SetActive (true);
						this.sweetsImage.gameObject.SetActive (true);
						this.progressSlider.value = 0f;
						this.progressText.text = string.Empty;

						StartChangeTipsProcess ();
					} else if (priority == Priority.BulkAssetBundleDownload) {
						this.spineCamera.gameObject.SetActive (false);
						this.rawImage.gameObject.SetActive (false);
						this.tipsTitle.gameObject.SetActive (false);
						this.tipsBody.gameObject.SetActive (false);
						this.backgroundImage.gameObject.SetActive (true);
						this.progressSlider.gameObject.SetActive (true);
						this.progressText.gameObject.SetActive (true);
						this.viewImage.gameObject.SetActive (true);
						this.charaImage.gameObject.SetActive (false);
						this.sweetsImage.gameObject.SetActive (false);
						this.progressSlider.value = 0f;
						this.progressText.text = string.Empty;
					} else if (priority == Priority.GameStart) {
						// 開始用のViewを描画
						this.spineCamera.gameObject.SetActive (true);
						this.rawImage.gameObject.SetActive (true);
						this.tipsTitle.gameObject.SetActive (false);
						this.tipsBody.gameObject.SetActive (false);
						this.backgroundImage.gameObject.SetActive (false);
						this.progressSlider.gameObject.SetActive (false);
						this.progressText.gameObject.SetActive (false);
						this.viewImage.gameObject.SetActive (true);
						this.charaImage.gameObject.SetActive (false);
						this.sweetsImage.gameObject.SetActive (false);
					} else {
						// すでにViewが画面外に移動している時用のローディングのとき
						this.spineCamera.gameObject.SetActive (true);
						this.rawImage.gameObject.SetActive (true);
						this.tipsTitle.gameObject.SetActive (false);
						this.tipsBody.gameObject.SetActive (false);
						this.backgroundImage.gameObject.SetActive (false);
						this.progressSlider.gameObject.SetActive (false);
						this.progressText.gameObject.SetActive (false);
						this.viewImage.gameObject.SetActive (false);
						this.charaImage.gameObject.SetActive (true);
						this.sweetsImage.gameObject.SetActive (true);
					}

					this.priority = priority;

					return Observable.ReturnUnit ();
				}
			).SelectMany(_ => {
				// ローディング開始時に画面内に移動する
				var subject = new Subject<Unit> ();
				if (this.rawImageMoveTweener != null) {
					this.rawImageMoveTweener.Kill ();
				}
				this.rawImageMoveTweener = this.rawImage.GetComponent<RectTransform> ().DOMove (new Vector2 (this.rawImage.GetComponent <RectTransform> ().position.x, this.rawImage.GetComponent <RectTransform> ().position.y), 0f).SetEase (Ease.Linear).OnComplete (() => {
					subject.OnNext (Unit.Default);
					subject.OnCompleted ();
				});
				
				return subject.AsObservable();
			});
		}

		/// <summary>
		/// Hide the specified priority.
		/// </summary>
		/// <param name="priority">Priority.</param>
		public void Hide(Priority priority)
		{
			// 現在のPriorityより高いPriorityのHideの場合は無視
			// 現在のPriorityより低いPriorityの場合は稀にAPIRequestのタイミング依存でここに来てしまう
			if (this.priority > priority) {
				return;
			}

			this.priority = Priority.None;
			this.tipsTitle.gameObject.SetActive (false);
			this.tipsBody.gameObject.SetActive (false);
			this.backgroundImage.gameObject.SetActive (false);
			this.progressSlider.gameObject.SetActive (false);
			this.progressText.gameObject.SetActive (false);
			this.viewImage.gameObject.SetActive (false);

			// ローディング終了時に画面外に移動する
			if (this.rawImageMoveTweener != null) {
				this.rawImageMoveTweener.Kill ();
			}
			this.rawImageMoveTweener = this.rawImage.GetComponent <RectTransform> ().DOMove (new Vector2 (this.rawImage.GetComponent <RectTransform> ().position.x, this.rawImage.GetComponent <RectTransform> ().position.y), 0f).SetEase (Ease.Linear).OnComplete (() => {
				if (this.priority == Priority.None) {
					// TapToStart 以降の描画をOffにする
					this.spineCamera.gameObject.SetActive (false);
					this.nowLoadingCanvas.gameObject.SetActive(false);
				}
			});

			// Tipsのタイマーを停止する
			this.StopChangeTipsProcess ();
		}

		/// <summary>
		/// Sets the size view image.
		/// Check:AssetBundleManager -> OnAllDownloadCompleted
		/// </summary>
		void SetInfoViewImage ()
		{
			OtogiAssetBundleManager.Instance.DownloadStaticImage ("start_info.png")
				.Subscribe (sprite => {
						viewImage.sprite = sprite;
						viewImage.SetNativeSize ();
						}).AddTo (this);
		}

		/// <summary>
		/// Tipsを変更する
		/// </summary>
		void ChangeTips ()
		{
			// Tipsの内容ランダムで取得
			int i = UnityEngine.Random.Range (1, this.tips.Length);
			int j = UnityEngine.Random.Range (0, this.tipsCharaSprite.Length);

			this.tipsTitle.text = this.tips[i].Title;
			this.tipsBody.text = Global.TxtMng.ReplaceNewLine(this.tips[i].Tips);
			if (this.tipsCharaSprite.Length == 0) return; // プレハブのキャラ絵がない (スタンドインのプレハブ)
			this.tipsCharaImage.sprite = this.tipsCharaSprite[j];
			this.tipsCharaImage.SetNativeSize ();
			this.tipsCharaImage.transform.localPosition = this.tipsCharaPos[j];

		}
		/// <summary>
		/// Tipsを10秒置きに変更する
		/// </summary>
		void StartChangeTipsProcess ()
		{
			this.ChangeTips ();
			this.tipsProcessDisposer = this.tipsProcessDisposer = Observable.Interval (TimeSpan.FromSeconds (10f)).Repeat ().Subscribe (_ => this.ChangeTips ());
		}
		/// <summary>
		/// Tipsのタイマーを停止する
		/// </summary>
		void StopChangeTipsProcess ()
		{
			this.tipsProcessDisposer?.Dispose ();
			this.tipsProcessDisposer = null;
		}

		/// <summary>
		/// Starts the load.
		/// 初回起動の利用規約のためにⅤ書と戦闘開始用のローディング画面を表示するとき
		/// </summary>
		public IObservable<Unit> StartLoad()
		{
			return this.Show(Priority.BattleStart);
		}
		
		/// <summary>
		/// Aprilfool
		/// </summary>
		public void Aprilfool(){
			if (Global.IsAprilFool(0)){
				this.nowloadingAnimation.SetActive(false);
				this.eventNowloadingAnimation.SetActive(true);
				return;
			}

			this.nowloadingAnimation.SetActive(true);
			this.eventNowloadingAnimation.SetActive(false);
		}
	}
}
