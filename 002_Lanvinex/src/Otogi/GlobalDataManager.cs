/*
 * Fetches player, party, spirit, quest and game configuration data from the server and holds each
 * as a reactive property, so screens can read the current value or observe later changes. Each
 * Update method gets an API client from OtogiApiClientCreator, turns the async call into an
 * observable, and on the main thread stores the payload in the matching property. The local asset
 * bundle version is read lazily from LocalUserSettings and written through to it when set.
 * GetServerTime reads the stored atom, so UpdateAtom must have stored a value first.
 */
using Otogi.ApiClients;
using Otogi.Settings;
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using UniRx;
using Newtonsoft.Json;
namespace Otogi
{
    /// <summary>
    /// ユーザ情報・各種マスタデータ等の取得と保持を担当するクラス
    /// </summary>
    public sealed class GlobalDataManager
    {

        /// <summary>
        /// シングルトンインスタンスの取得
        /// </summary>
        public static GlobalDataManager Instance { get; } = new GlobalDataManager();

        /// <summary>
        /// サーバーから受け取ったアセットバンドル情報を保持
        /// </summary>
        public int ServerAssetBundleVersion { get; set; } = 1;

        /// <summary>
        /// ローカルにキャッシュしているアセットバンドル情報
        /// </summary>
        private int? localAssetBundleVersion;

        /// <summary>
        /// UUserViewModelの情報を更新する毎にイベントが発火する
        /// </summary>
        UniRx.ReactiveProperty<UUserViewModel> atom = new UniRx.ReactiveProperty<UUserViewModel>();
        /// <summary>
        /// UUserViewModelの情報を更新する毎に流れる
        /// プレイヤーの情報等が取得できる
        /// </summary>
        public IReadOnlyReactiveProperty<UUserViewModel> Atom => atom;

        /// <summary>
        /// Holds the user's preferences and is only set by UpdateUserPreference; it stays null
        /// until that call's result is subscribed to.
        /// </summary>
        UniRx.ReactiveProperty<UserPreferenceModel> userPreferenceModel = new UniRx.ReactiveProperty<UserPreferenceModel>();
        public IReadOnlyReactiveProperty<UserPreferenceModel> UserPreference => userPreferenceModel;

        /// <summary>
        /// クエストアナウンス：ダメージ情報確認
        /// </summary>
        private UniRx.ReactiveProperty<QuestDetailsViewModel> questDetailsViewModel = new UniRx.ReactiveProperty<QuestDetailsViewModel>();
        public IReadOnlyReactiveProperty<QuestDetailsViewModel> QuestDetailsViewModel => questDetailsViewModel;

        /// <summary>
        /// ゲーム内の各種クライアント設定情報
        /// </summary>
        private UniRx.ReactiveProperty<GameConfigurationViewModel> gameConfigModel = new UniRx.ReactiveProperty<GameConfigurationViewModel>();
        public IReadOnlyReactiveProperty<GameConfigurationViewModel> GameConfig => gameConfigModel;

        private UniRx.ReactiveProperty<UPartyCategoryViewModel[]> uPartys = new UniRx.ReactiveProperty<UPartyCategoryViewModel[]>();
        /// <summary>
        /// ユーザのパーティリストビューモデルの配列が流れる
        /// </summary>
        public IReadOnlyReactiveProperty<UPartyCategoryViewModel[]> UPartys => uPartys;

        private UniRx.ReactiveProperty<USpiritSlotViewModel[]> uSpirits = new UniRx.ReactiveProperty<USpiritSlotViewModel[]>();
        /// <summary>
        /// ユーザの精霊リストビューモデルの配列が流れる
        /// </summary>
        public IReadOnlyReactiveProperty<USpiritSlotViewModel[]> USpirits => uSpirits;

        /// <summary>
        /// タイトルにて表示するポップアップ
        /// </summary>
        public List<LoginPopupViewModel> LoginPopups { get; set; }

        /// <summary>
        /// 静的コンストラクタのかわり
        /// </summary>
        GlobalDataManager()
        {
            // Seeds quest details with an empty model, so subscribers see a non-null value before
            // any fetch.
            InitializedQuestDetailsViewModel();
        }

        /// <summary>
        /// ローカルに保存しているアセットバンドルの情報を返す
        /// </summary>
        public int LocalAssetBundleVersion
        {
            get
            {
                // The setting is read once on first access, and later reads use the cached value.
                if (!localAssetBundleVersion.HasValue)
                {
                    localAssetBundleVersion = LocalUserSettings.Instance.GetInt(LocalSettingsType.AssetBundleVersion);
                }
                return localAssetBundleVersion.Value;
            }
            set
            {
                localAssetBundleVersion = value;
                // Updates both the cache and the stored setting, so the next session starts from
                // this value.
                LocalUserSettings.Instance.Set(LocalSettingsType.AssetBundleVersion, value);
            }
        }

        /// <summary>
        /// サーバ時間取得
        /// </summary>
        /// <returns></returns>
        public DateTime GetServerTime()
        {
            // Atom starts with no value, so calling this before UpdateAtom has stored a response
            // throws a NullReferenceException.
            return Instance.Atom.Value.ViewStaminaStatus.ServerTime;
        }

        /// <summary>
        /// UUserClientが管理するアトム情報を更新する
        /// これで、プレイヤーのLvやETP等が更新される
        /// </summary>
        /// <returns></returns>
        public IObservable<UUserViewModel> UpdateAtom()
        {
            var observable = OtogiApiClientCreator.Instance.GetApiClient<UUsersClient>().GetAtomAsync().ToObservable();

            // The store uses its own subscription, so atom is updated even if the caller never
            // subscribes to the returned sequence.
            observable.ObserveOnMainThread().Subscribe(response =>
            {
                atom.Value = response.Result;
            });

            // Callers get the payload without its response wrapper, limited to the first value.
            return observable.Select(x => x.Result).Take(1);
        }

        /// <summary>
        /// ユーザーの設定情報で起動チュートリアルに関する情報を更新
        /// </summary>
        /// <returns></returns>
        public IObservable<UserPreferenceModel> UpdateUserPreference()
        {
            var observable = OtogiApiClientCreator.Instance.GetApiClient<UUsersClient>().GetUserPreferencesAsync().ToObservable();

            return observable.ObserveOnMainThread().SelectMany(response =>
            {
                // Converts the response type to UserPreferenceModel by serializing to JSON and
                // deserializing, so fields carry over when their JSON names match.
                string jsonString = JsonConvert.SerializeObject(response.Result);
                userPreferenceModel.Value = JsonConvert.DeserializeObject<UserPreferenceModel>(jsonString);

                // Unlike UpdateAtom, the property is set inside the returned chain, so it only
                // changes once the caller subscribes, and again on each subscription.
                return Observable.Return(userPreferenceModel.Value);
            });
        }

        /// <summary>
        /// updateQuestDetailsViewModeに失敗した時用
        /// </summary>
        public void InitializedQuestDetailsViewModel()
        {
            // Resets the property to an empty model, which is the state to fall back to when a
            // quest details update fails.
            questDetailsViewModel.Value = new QuestDetailsViewModel();
        }

        /// <summary>
        /// クエストに関するViewModelを更新する
        /// </summary>
        /// <returns></returns>
        public IObservable<QuestDetailsViewModel> UpdateQuestDetailsViewModel(int questId)
        {
            var observable = OtogiApiClientCreator.Instance.GetApiClient<QuestClient>().GetQuestDetailsAsync(questId).ToObservable();

            // Same pattern as UpdateAtom: this subscription stores the result whether or not the
            // caller subscribes.
            observable.ObserveOnMainThread().Subscribe(response =>
            {
                questDetailsViewModel.Value = response.Result;
            });

            return observable.Select(x => x.Result).Take(1);
        }

        /// <summary>
        /// クライアントが持つ各種設定情報を更新する
        /// 　・全ユーザにかかわる最大挑戦回数、実行可能クエスト数などの情報
        /// </summary>
        /// <returns></returns>
        public IObservable<GameConfigurationViewModel> UpdateGameConfig()
        {
            var observable = OtogiApiClientCreator.Instance.GetApiClient<ConfigurationClient>().GetGameConfigurationAsync().ToObservable();

            // The configuration is stored by this separate subscription; the caller receives the
            // same result through the returned sequence.
            observable.ObserveOnMainThread().Subscribe(response =>
            {
                gameConfigModel.Value = response.Result;
            });

            return observable.Select(x => x.Result).Take(1);
        }

        /// <summary>
        /// ユーザに設定されているパーティを取得する
        /// </summary>
        /// <returns></returns>
        public IObservable<UPartyCategoryViewModel[]> UpdateUPartys()
        {
            var client = OtogiApiClientCreator.Instance.GetApiClient<UPartiesClient>();
            var uPartyList = new List<IObservable<SwaggerResponse<UPartyCategoryViewModel>>>();
            // パーティは７つ
            const int maxPartyNum = 7;
            // Starts one request per party category, indices 0 through 6, before waiting on any of
            // them.
            for (int i = 0; i < maxPartyNum; ++i)
            {
                uPartyList.Add(client.GetUPartyListAsync(i).ToObservable());
            }
            // WhenAll emits once when all seven responses arrive, keeping request order, so
            // element i belongs to category i; if any request fails, the sequence errors and
            // uPartys keeps its old value.
            return Observable.WhenAll(uPartyList)
                .ObserveOnMainThread()
                .Select(l => l.Select(p => p.Result))
                .Select(up =>
                {
                    // ToArray builds the array once, so the stored value and the returned value
                    // are the same instance.
                    uPartys.Value = up.ToArray();

                    return uPartys.Value;
                });
        }

        /// <summary>
        /// ユーザに設定されている精霊情報を取得する
        /// </summary>
        /// <returns></returns>
        public IObservable<USpiritSlotViewModel[]> UpdateUSpirits()
        {
            var client = OtogiApiClientCreator.Instance.GetApiClient<USpiritSlotsClient>();
            var observable = client.GetUSpiritSlotsAsync().ToObservable();
            // The spirit slots are stored only when the returned sequence is subscribed, as in
            // UpdateUserPreference.
            return observable.ObserveOnMainThread()
                .Select(us =>
                {
                    var usp = us.Result.ToArray();
                    uSpirits.Value = usp;
                    return usp;
                });
        }
    }
}
