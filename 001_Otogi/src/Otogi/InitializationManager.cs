/*
 * Startup sequence. Start first ensures the prefab managers exist and persist across scenes. It
 * then runs environment setup, SDK account setup, sign-in, master data, asset bundles, loading
 * screen, audio and user data as one observable chain. Each SelectMany waits for the previous
 * step, and each Do is a side effect between steps. Initialized becomes true only after the whole
 * chain succeeds, and a failure is logged and leaves it false.
 */
using System;
using Albevio;
using Otogi.ApiClients;
using Otogi.TorvatraIntegration;
using UniRx;
using UnityEngine;

namespace Otogi
{
    /// <summary>
    /// 起動時の初期化 SceneChangerはInitializedを待ってからエントリーシーンを始める
    /// 環境設定、サインイン、マスターデータ、アセットバンドル、Globalのマネージャー、ユーザー情報をこの順で始める
    /// </summary>
    public class InitializationManager : SingletonMonoBehaviour<InitializationManager>
    {
        //! 初期化が終わったか
        public bool Initialized { get; private set; }

        private void Start()
        {
            //! プレハブから作るマネージャー(子オブジェクトと参照を持つ) Globalより先に作る
            var network = CreateFromPrefab<NetworkConnectionManager>();
            CreateFromPrefab<AudioManager>();
            var nowLoading = CreateFromPrefab<NowLoadingManager>();
            CreateFromPrefab<SceneFadePanel>(); //! FadeTransitionのフェード(ApplicationBaseシーンの部品)
            Operation.Start("PopManager", null, PopManager.LoadPopManager, _ => Global.PopMng = PopManager.Instance);

            var environment = EnvironmentManager.Instance;
            environment.Initialize(Constant.OtogiPlatform.TorvatraAndroid, new TorvatraAndroidSdk(), network)
                .SelectMany(_ => AccountManager.Instance.Initialize(environment.TorvatraSdk))
                .Do(_ => OtogiApiClientCreator.Instance.NetworkConnectionManager = network)
                //! サインイン ユーザートークンはOtogiApiClientCreator.UpdateAccessTokenに渡る
                .SelectMany(_ => AccountManager.Instance.AuthenticateUser())
                .SelectMany(_ =>
                {
                    MasterDataManager.Instance.Initialize(environment.MasterDataUrl, network);
                    // The chain continues when master data reports completion, not when Initialize
                    // returns.
                    return MasterDataManager.Instance.InitializationCompleted;
                })
                .SelectMany(_ => Global.AssetBundleMng.Initialize(environment.AssetUrl, environment.StaticContentUrl, network))
                //! 読み込んだアセットバンドルの版(応答のヘッダーが伝えた版)を記録し、それより新しい版の応答でタイトルに戻す
                .Do(_ => GlobalDataManager.Instance.LocalAssetBundleVersion = GlobalDataManager.Instance.ServerAssetBundleVersion)
                .Do(_ => network.EnableAssetBundleVersionCheck())
                .SelectMany(_ => nowLoading.Initialize())
                .SelectMany(_ => Global.AudioMng.Initialize())
                .Do(_ => Global.AudioMng.LoadVolumeSettings()) //! 保存した音量
                .SelectMany(_ => GlobalDataManager.Instance.UpdateAtom())
                .ObserveOnMainThread()
                .Subscribe(_ => Initialized = true, Debug.LogException)
                .AddTo(this);
        }

        /// <summary>
        /// Resources/Managers/型名 のプレハブから作り、シーンを跨いで保持する (エントリーシーンが先に使って作られていればそれ)
        /// </summary>
        private static T CreateFromPrefab<T>() where T : Component
        {
            // Reuses a manager that already exists so that a second copy is not made.
            var manager = FindObjectOfType<T>();
            if (manager == null) manager = Instantiate(Resources.Load<T>("Managers/" + typeof(T).Name));
            // Keeps the manager alive across scene loads.
            DontDestroyOnLoad(manager.gameObject);
            return manager;
        }
    }
}
