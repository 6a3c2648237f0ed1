/*
 * Holds the app's environment settings in one lazily created shared instance. Initialize takes the
 * platform, SDK and connection manager and lets the SDK initialize. On the emulator platform it
 * then waits for SDK login. It posts to a configuration API chosen by the SDK's application ID,
 * copies the response into the properties and signals ConfigurationLoaded. After that first load,
 * a timer polls an endpoints API every five minutes for backend URLs and weights, and
 * GetApiBaseUrl hands out those URLs in a shuffled order whose frequencies follow the weights.
 */
using Otogi.ApiClients;
using Otogi.TorvatraIntegration;
using BestHTTP;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using UniRx;
using UnityEngine;

namespace Otogi
{
    public class EnvironmentManager
    {
        /// <summary>
        /// Emits once each time a configuration response has been applied; outsiders see it only
        /// through the read-only ConfigurationLoaded.
        /// </summary>
        private readonly Subject<Unit> configurationLoaded;
        /// <summary>
        /// The instance is built on the first read of Instance; Lazy&lt;T&gt; in its default mode
        /// does this once even with concurrent readers.
        /// </summary>
        private static readonly Lazy<EnvironmentManager> instance = new Lazy<EnvironmentManager>(() => new EnvironmentManager());
        /// <summary>
        /// Maps each ApplicationIds constant to the base address that UpdateConfiguration appends a
        /// configuration path to. Several IDs share one base. An app ID with no entry makes the
        /// indexer throw KeyNotFoundException.
        /// </summary>
        private static Dictionary<string, string> AppIdConfigurationApiUrlMap = new Dictionary<string, string>()
        {
            // Server fetch application settings
            { ApplicationIds.AndroidProductionAdult, "http://api-prod-one.example" },
            { ApplicationIds.AndroidProductionNormal, "http://api-prod-one.example" },
            { ApplicationIds.EmulatorProductionAdult, "http://api-prod-two.example" },
            { ApplicationIds.EmulatorProductionNormal, "http://api-prod-two.example" },
            { ApplicationIds.DevelopmentAdult, "http://api-qa-01b.example" },
            { ApplicationIds.DevelopmentNormal, "http://api-qa-01b.example" },

            // Individual developer and QA setting
            { ApplicationIds.Dev00Adult, "http://api-stage-00a.example" },
            { ApplicationIds.Dev00Normal, "http://api-stage-00c.example" },
            { ApplicationIds.Dev01Adult, "http://api-stage-01a.example" },
            { ApplicationIds.Dev01Normal, "http://api-stage-01a.example" },
            { ApplicationIds.Dev02Adult, "http://api-stage-02a.example" },
            { ApplicationIds.Dev02Normal, "http://api-stage-02a.example" },
            { ApplicationIds.Dev03Adult, "http://api-stage-03a.example" },
            { ApplicationIds.Dev03Normal, "http://api-stage-03a.example" },
            { ApplicationIds.Dev04Adult, "http://api-stage-04a.example" },
            { ApplicationIds.Dev04Normal, "http://api-stage-04a.example" },
            { ApplicationIds.Dev05Adult, "http://api-stage-05a.example" },
            { ApplicationIds.Dev05Normal, "http://api-stage-05a.example" },

            // Individual developer and QA setting
            { ApplicationIds.LansaviaDev00Adult, "http://api-qa-00.example" },
            { ApplicationIds.LansaviaDev00Normal, "http://api-qa-00.example" },
            { ApplicationIds.LansaviaDev01Adult, "http://api-qa-01.example" },
            { ApplicationIds.LansaviaDev01Normal, "http://api-qa-01.example" },
            { ApplicationIds.LansaviaDev02Adult, "http://api-qa-02.example" },
            { ApplicationIds.LansaviaDev02Normal, "http://api-qa-02.example" },
            { ApplicationIds.LansaviaDev03Adult, "http://api-qa-03.example" },
            { ApplicationIds.LansaviaDev03Normal, "http://api-qa-03.example" },
            { ApplicationIds.LansaviaDev04Adult, "http://api-qa-04.example" },
            { ApplicationIds.LansaviaDev04Normal, "http://api-qa-04.example" },
            { ApplicationIds.LansaviaDev05Adult, "http://api-qa-05.example" },
            { ApplicationIds.LansaviaDev05Normal, "http://api-qa-05.example" }
        };

        public IObservable<Unit> ConfigurationLoaded { get; private set; }
        /// <summary>
        /// Indexes into BackendUrls, each repeated as many times as its weight and shuffled;
        /// GetApiBaseUrl consumes one per call. It is left empty while there is only one URL.
        /// </summary>
        private Queue<int> WeightedBackendUrlIndexes = new Queue<int>();

        /// <summary>
        /// Adult and normal IDs come in pairs; InitializeApplicationSettings links each ID to its
        /// partner.
        /// </summary>
        public class ApplicationIds
        {
            public const string AndroidProductionAdult = "<ANDROID_PRODUCTION_ADULT_APP_ID>";
            public const string AndroidProductionNormal = "<ANDROID_PRODUCTION_NORMAL_APP_ID>";
            public const string EmulatorProductionAdult = "<EMULATOR_PRODUCTION_ADULT_APP_ID>";
            public const string EmulatorProductionNormal = "<EMULATOR_PRODUCTION_NORMAL_APP_ID>";
            public const string DevelopmentAdult = "unused1";
            public const string DevelopmentNormal = "unused2";
            public const string Dev00Adult = "<DEV00_ADULT_APP_ID>";
            public const string Dev00Normal = "<DEV00_NORMAL_APP_ID>";
            public const string Dev01Adult = "<DEV01_ADULT_APP_ID>";
            public const string Dev01Normal = "<DEV01_NORMAL_APP_ID>";
            public const string Dev02Adult = "<DEV02_ADULT_APP_ID>";
            public const string Dev02Normal = "<DEV02_NORMAL_APP_ID>";
            public const string Dev03Adult = "<DEV03_ADULT_APP_ID>";
            public const string Dev03Normal = "<DEV03_NORMAL_APP_ID>";
            public const string Dev04Adult = "<DEV04_ADULT_APP_ID>";
            public const string Dev04Normal = "<DEV04_NORMAL_APP_ID>";
            public const string Dev05Adult = "<DEV05_ADULT_APP_ID>";
            public const string Dev05Normal = "<DEV05_NORMAL_APP_ID>";
            public const string LansaviaDev00Adult = "<QA00_ADULT_APP_ID>";
            public const string LansaviaDev00Normal = "<QA00_NORMAL_APP_ID>";
            public const string LansaviaDev01Adult = "<QA01_ADULT_APP_ID>";
            public const string LansaviaDev01Normal = "<QA01_NORMAL_APP_ID>";
            public const string LansaviaDev02Adult = "<QA02_ADULT_APP_ID>";
            public const string LansaviaDev02Normal = "<QA02_NORMAL_APP_ID>";
            public const string LansaviaDev03Adult = "<QA03_ADULT_APP_ID>";
            public const string LansaviaDev03Normal = "<QA03_NORMAL_APP_ID>";
            public const string LansaviaDev04Adult = "<QA04_ADULT_APP_ID>";
            public const string LansaviaDev04Normal = "<QA04_NORMAL_APP_ID>";
            public const string LansaviaDev05Adult = "<QA05_ADULT_APP_ID>";
            public const string LansaviaDev05Normal = "<QA05_NORMAL_APP_ID>";
        }

        /// <summary>
        /// Codes assigned by InitializeApplicationSettings; the server configuration's Language
        /// later replaces them.
        /// </summary>
        public class LanguageList
        {
            public const string EN = "en";
            public const string TW = "tw";
        }

        /// <summary>
        /// Exposing the subject through AsObservable lets subscribers listen but not push values.
        /// </summary>
        private EnvironmentManager()
        {
            this.configurationLoaded = new Subject<Unit>();
            this.ConfigurationLoaded = this.configurationLoaded.AsObservable();
        }

        public static EnvironmentManager Instance
        {
            get
            {
                return instance.Value;
            }
        }

        public ITorvatraSdk TorvatraSdk { get; private set; }
        public Constant.OtogiPlatform Platform { get; private set; }
        /// <summary>
        /// Null until the first configuration load, so GetApiBaseUrl can only be used after
        /// Initialize has finished.
        /// </summary>
        public string[] BackendUrls { get; private set; }
        /// <summary>
        /// Parallel to BackendUrls: the weight at index i belongs to the URL at index i.
        /// </summary>
        public int[] BackendWeights { get; set; }
        public string BattleServerEndpoint { get; private set; }
        public string AssetUrl { get; private set; }
        public string StaticContentUrl { get; private set; }
        public string SignalrEndpointUrl { get; private set; }
        public string MasterDataUrl { get; private set; }
        public bool IsMaintenance { get; private set; }
        public string MaintenanceApiUrl { get; private set; }
        public bool IsDebugModeOn { get; private set; }
        public bool IsTorvatraSdkEnabled { get; private set; }
        public bool IsAdultApplication { get; private set; }
        public string ApplicationId { get; private set; }
        public string OtherApplicationId { get; private set; }
        public string Language { get; private set; }
        private INetworkConnectionManager NetworkConnectionManager { get; set; }

        /// <summary>
        /// Starts the whole load and returns an observable that yields one Unit once SDK setup and
        /// the first configuration are done.
        /// </summary>
        public IObservable<Unit> Initialize(Constant.OtogiPlatform platform, ITorvatraSdk sdk, INetworkConnectionManager networkConnectionManager)
        {
            Debug.Log("EnvManager.Initialize()");
            this.NetworkConnectionManager = networkConnectionManager;
            this.TorvatraSdk = sdk;
            this.Platform = platform;
            // Must be set before the load starts, because UpdateConfiguration returns at once
            // without requesting anything while this is false.
            this.IsTorvatraSdkEnabled = true;
            // Calling InitializeUsingTorvatra starts the task right away; ToObservable turns its
            // completion into a single Unit.
            var observable = this.InitializeUsingTorvatra().ToObservable();
            observable.Subscribe(_ =>
            {
                // The first tick fires at once and then every five minutes. Starting only after
                // the load guarantees MaintenanceApiUrl is set before the endpoints URL is built.
                // The subscription is not kept, so polling is not stopped here.
                Observable.Timer(TimeSpan.Zero, TimeSpan.FromMinutes(5))
                    .Subscribe(__ => this.UpdateEndpointSettings());
            });

            return observable;
        }

        /// <summary>
        /// Runs SDK setup, an optional login wait and the first configuration load in that order.
        /// </summary>
        private async Task InitializeUsingTorvatra()
        {
            Debug.Log("Start TorvatraSdk.Initialize()");
            this.TorvatraSdk.Initialize();
            Debug.Log("Completed TorvatraSdk.Initialize()");

            // On the emulator the settings request needs a logged-in SDK, so this waits until
            // IsTorvatraSdkLoggedIn returns true.
            if (this.Platform == Constant.OtogiPlatform.TorvatraEmulator)
            {
                // スマートフォンエミュレーター対応 -Start
                await new WaitUntil(this.IsTorvatraSdkLoggedIn);
                // スマートフォンエミュレーター対応 -End
            }

            // Awaiting the observable subscribes to it, which is what sends the request; true
            // makes it seed BackendUrls with the configured backend.
            await this.UpdateConfiguration(true);
        }

        /// <summary>
        /// Refreshes the settings without touching backend URLs. The returned observable is lazy,
        /// so the caller must subscribe for the request to go out.
        /// </summary>
        public IObservable<Unit> UpdateEnvironmentConfiguration()
        {
            Debug.Log("UpdateEnvironmentConfiguration()");
            return this.UpdateConfiguration(false);
        }

        /// <summary>
        /// Reads the app ID from the SDK, resolves per-app settings on the first pass, posts the
        /// platform name and applies the response.
        /// </summary>
        private IObservable<Unit> UpdateConfiguration(bool initialization)
        {
            if (!this.IsTorvatraSdkEnabled)
            {
                return Observable.ReturnUnit();
            }
            Debug.Log("TorvatraSdk.GetSettings()");
            var applicationId = this.TorvatraSdk.GetSettings().AppId;
            Debug.Log($"App ID is {applicationId}");
            // Every recognised ID sets OtherApplicationId, so this runs only until one call
            // succeeds. Later calls still use the current app ID for the URL lookup below.
            if (string.IsNullOrEmpty(this.OtherApplicationId))
            {
                this.InitializeApplicationSettings(applicationId);
            }

            string url;
            // The emulator platform asks a separate configuration path under the same base.
            switch (this.Platform)
            {
                case Constant.OtogiPlatform.TorvatraEmulator:
                    url = $"{AppIdConfigurationApiUrlMap[applicationId]}/api/Configuration/EmulatorEnvironment";
                    break;
                default:
                    url = $"{AppIdConfigurationApiUrlMap[applicationId]}/api/Configuration/Environment";
                    break;
            }
            
            Debug.Log($"TorvatraSdk.MakePostRequest({url})");
            var parameters = new Dictionary<string, string>
            {
                { "platform", this.Platform.ToString() }
            };

            // The Select body runs for each response delivered; nothing is sent until someone
            // subscribes.
            return this.TorvatraSdk.MakePostRequest<EnvironmentConfigurationViewModel>(url, parameters)
                .Select(configuration =>
                {
                    Debug.Log("Done TorvatraSdk.MakePostRequest()");
                    // Only the first load sets a single backend with weight 100; later refreshes
                    // leave URLs and weights to endpoint polling. With one URL GetApiBaseUrl
                    // returns it directly, so the weight goes unused until polling supplies more
                    // URLs.
                    if (initialization)
                    {
                        this.BackendUrls = new string[] { configuration.BackendUrl };
                        this.BackendWeights = new int[] { 100 };
                    }
                    this.AssetUrl = configuration.AssetUrl;
                    this.StaticContentUrl = configuration.StaticContentUrl;
                    this.BattleServerEndpoint = configuration.WebsocketUrl;
                    this.MasterDataUrl = configuration.MasterDataUrl;
                    this.IsMaintenance = configuration.Maintenance;
                    this.MaintenanceApiUrl = configuration.MaintenanceApiUrl;
                    this.IsDebugModeOn = configuration.DebugMode;
                    // Replaces the default language chosen in InitializeApplicationSettings.
                    this.Language = configuration.Language;
                    // When DebugMode is false, every later Debug.Log call is suppressed, including
                    // the two below.
                    Debug.unityLogger.logEnabled = this.IsDebugModeOn;

                    Debug.Log("End UpdateConfiguration()");
                    // Fires before Select returns, so ConfigurationLoaded subscribers run before
                    // the caller of this method sees the result.
                    this.configurationLoaded.OnNext(Unit.Default);
                    Debug.Log("End configurationLoaded.OnNext");

                    return Unit.Default;
                });
        }

        /// <summary>
        /// Fetches backend URLs and weights from the maintenance API and replaces the current ones
        /// when the response is usable.
        /// </summary>
        private void UpdateEndpointSettings()
        {
            // MakeRequest reports progress; only the Completed report carries a finished response.
            this.NetworkConnectionManager.MakeRequest($"{this.MaintenanceApiUrl}/api/Configuration/Endpoints")
                .Where(p => p.type == ReportTypes.Completed)
                .Subscribe(p =>
                {
                    var response = p.request.Response;
                    // On a non-200 status the current endpoints stay in place and the next timer
                    // tick tries again.
                    if (response.StatusCode != 200)
                    {
                        return;
                    }
                    try
                    {
                        var result = JsonConvert.DeserializeObject<EndpointConfigurationViewModel>(response.DataAsText);
                        // URLs and weights are matched by index, so arrays of different lengths
                        // are rejected and nothing is changed. Null arrays throw here and end up
                        // in the catch.
                        if (result.BackendUrls.Length != result.BackendWeights.Length)
                        {
                            Debug.LogWarning("Endpoints configuration is incorrect");
                            return;
                        }

                        // The queue is rebuilt only when the URL count changes. For example, going
                        // from 1 URL to 2 with weights {70, 30} builds a 100-entry queue at once.
                        // If the count stays 2 but the weights become {50, 50}, the old queue is
                        // used up first, and then GetApiBaseUrl rebuilds it with the new weights.
                        // Going from 2 URLs to 1 clears the queue.
                        var shouldUpdateWeight = this.BackendUrls.Length != result.BackendUrls.Length;
                        this.BackendUrls = result.BackendUrls;
                        this.BackendWeights = result.BackendWeights;
                        Debug.Log("Endpoint settings updated");

                        if (shouldUpdateWeight)
                        {
                            this.ComputeWeightedBackendUrlIndexOrder();
                        }
                    }
                    catch (Exception e)
                    {
                        Debug.LogException(e);
                    }
                });
        }

        /// <summary>
        /// With one URL it returns that URL; otherwise it takes the next shuffled index. Over a
        /// full queue built from weights {70, 30}, URL 0 is returned 70 times and URL 1 30 times.
        /// </summary>
        public string GetApiBaseUrl()
        {
            if (this.BackendUrls.Length == 1)
            {
                return this.BackendUrls[0];
            }

            // Refilling as soon as the last index is taken keeps the queue from being empty on the
            // next call while more than one URL exists.
            var orderedBackedUrlIndex = this.WeightedBackendUrlIndexes.Dequeue();
            if (this.WeightedBackendUrlIndexes.Count == 0)
            {
                this.ComputeWeightedBackendUrlIndexOrder();
            }

            return this.BackendUrls[orderedBackedUrlIndex];
        }

        /// <summary>
        /// Expands the weights into a list of URL indexes and shuffles it into a new queue.
        /// </summary>
        private void ComputeWeightedBackendUrlIndexOrder()
        {
            if (this.BackendUrls.Length == 1)
            {
                if (this.WeightedBackendUrlIndexes.Count > 0)
                {
                    this.WeightedBackendUrlIndexes.Clear();
                }
                return;
            }

            // The capacity is the total weight. A weight of 0 adds no entries, so that URL is
            // never picked.
            var newList = new List<int>(this.BackendWeights.Sum());
            for (var i = 0; i < this.BackendWeights.Length; i++)
            {
                // Select is lazy, but AddRange enumerates it immediately, so every entry gets the
                // current value of i. Weights {2, 1} give [0, 0, 1].
                newList.AddRange(Enumerable.Range(0, this.BackendWeights[i]).Select(w => i));
            }

            // Fisher–Yates shuffle from the end. random.Next(n--) draws k in 0..n-1 using the
            // value before the decrement; the decremented n is then the last unshuffled slot,
            // which is swapped with k.
            var n = newList.Count;
            var random = new System.Random();
            while (n > 1)
            {
                var k = random.Next(n--);
                var temp = newList[n];
                newList[n] = newList[k];
                newList[k] = temp;
            }

            // A new queue replaces the old one, so indexes left over from earlier weights are
            // dropped.
            this.WeightedBackendUrlIndexes = new Queue<int>(newList);
        }

        private bool IsTorvatraSdkLoggedIn()
        {
            return this.TorvatraSdk.IsLoggedIn();
        }

        /// <summary>
        /// Shape of the endpoints JSON; the two arrays are parallel by index.
        /// </summary>
        private class EndpointConfigurationViewModel
        {
            public string[] BackendUrls { get; set; }
            public int[] BackendWeights { get; set; }
        }

        /// <summary>
        /// Records the app ID and sets the adult flag, the partner ID of the opposite kind and a
        /// default language. IDs in the Lansavia group get EN and all others get TW.
        /// </summary>
        private void InitializeApplicationSettings(string applicationId)
        {
            this.ApplicationId = applicationId;
            switch (applicationId)
            {
                // Android Production Adult
                case ApplicationIds.AndroidProductionAdult:
                    this.IsAdultApplication = true;
                    this.OtherApplicationId = ApplicationIds.AndroidProductionNormal;
                    this.Language = LanguageList.TW;
                    break;
                // Android Production Normal
                case ApplicationIds.AndroidProductionNormal:
                    this.IsAdultApplication = false;
                    this.OtherApplicationId = ApplicationIds.AndroidProductionAdult;
                    this.Language = LanguageList.TW;
                    break;
                // Android Emulator Production Adult
                case ApplicationIds.EmulatorProductionAdult:
                    this.IsAdultApplication = true;
                    this.OtherApplicationId = ApplicationIds.EmulatorProductionNormal;
                    this.Language = LanguageList.TW;
                    break;
                // Android Emulator Production Normal
                case ApplicationIds.EmulatorProductionNormal:
                    this.IsAdultApplication = false;
                    this.OtherApplicationId = ApplicationIds.EmulatorProductionAdult;
                    this.Language = LanguageList.TW;
                    break;
                // Development Adult
                case ApplicationIds.DevelopmentAdult:
                    this.IsAdultApplication = true;
                    this.OtherApplicationId = ApplicationIds.DevelopmentNormal;
                    this.Language = LanguageList.TW;
                    break;
                // Development Normal
                case ApplicationIds.DevelopmentNormal:
                    this.IsAdultApplication = false;
                    this.OtherApplicationId = ApplicationIds.DevelopmentAdult;
                    this.Language = LanguageList.TW;
                    break;
                // Dev00 Adult
                case ApplicationIds.Dev00Adult:
                    this.IsAdultApplication = true;
                    this.OtherApplicationId = ApplicationIds.Dev00Normal;
                    this.Language = LanguageList.TW;
                    break;
                // Dev00 Normal
                case ApplicationIds.Dev00Normal:
                    this.IsAdultApplication = false;
                    this.OtherApplicationId = ApplicationIds.Dev00Adult;
                    this.Language = LanguageList.TW;
                    break;
                // Dev01 Adult
                case ApplicationIds.Dev01Adult:
                    this.IsAdultApplication = true;
                    this.OtherApplicationId = ApplicationIds.Dev01Normal;
                    this.Language = LanguageList.TW;
                    break;
                // Dev01 Normal
                case ApplicationIds.Dev01Normal:
                    this.IsAdultApplication = false;
                    this.OtherApplicationId = ApplicationIds.Dev01Adult;
                    this.Language = LanguageList.TW;
                    break;
                // Dev02 Adult
                case ApplicationIds.Dev02Adult:
                    this.IsAdultApplication = true;
                    this.OtherApplicationId = ApplicationIds.Dev02Normal;
                    this.Language = LanguageList.TW;
                    break;
                // Dev02 Normal
                case ApplicationIds.Dev02Normal:
                    this.IsAdultApplication = false;
                    this.OtherApplicationId = ApplicationIds.Dev02Adult;
                    this.Language = LanguageList.TW;
                    break;
                // Dev03 Adult
                case ApplicationIds.Dev03Adult:
                    this.IsAdultApplication = true;
                    this.OtherApplicationId = ApplicationIds.Dev03Normal;
                    this.Language = LanguageList.TW;
                    break;
                // Dev03 Normal
                case ApplicationIds.Dev03Normal:
                    this.IsAdultApplication = false;
                    this.OtherApplicationId = ApplicationIds.Dev03Adult;
                    this.Language = LanguageList.TW;
                    break;
                // Dev04 Adult
                case ApplicationIds.Dev04Adult:
                    this.IsAdultApplication = true;
                    this.OtherApplicationId = ApplicationIds.Dev04Normal;
                    this.Language = LanguageList.TW;
                    break;
                // Dev04 Normal
                case ApplicationIds.Dev04Normal:
                    this.IsAdultApplication = false;
                    this.OtherApplicationId = ApplicationIds.Dev04Adult;
                    this.Language = LanguageList.TW;
                    break;
                // Dev05 Adult
                case ApplicationIds.Dev05Adult:
                    this.IsAdultApplication = true;
                    this.OtherApplicationId = ApplicationIds.Dev05Normal;
                    this.Language = LanguageList.TW;
                    break;
                // Dev05 Normal
                case ApplicationIds.Dev05Normal:
                    this.IsAdultApplication = false;
                    this.OtherApplicationId = ApplicationIds.Dev05Adult;
                    this.Language = LanguageList.TW;
                    break;
                // LansaviaDev00 Adult
                case ApplicationIds.LansaviaDev00Adult:
                    this.IsAdultApplication = true;
                    this.OtherApplicationId = ApplicationIds.LansaviaDev00Normal;
                    this.Language = LanguageList.EN;
                    break;
                // LansaviaDev00 Normal
                case ApplicationIds.LansaviaDev00Normal:
                    this.IsAdultApplication = false;
                    this.OtherApplicationId = ApplicationIds.LansaviaDev00Adult;
                    this.Language = LanguageList.EN;
                    break;
                // LansaviaDev01 Adult
                case ApplicationIds.LansaviaDev01Adult:
                    this.IsAdultApplication = true;
                    this.OtherApplicationId = ApplicationIds.LansaviaDev01Normal;
                    this.Language = LanguageList.EN;
                    break;
                // LansaviaDev01 Normal
                case ApplicationIds.LansaviaDev01Normal:
                    this.IsAdultApplication = false;
                    this.OtherApplicationId = ApplicationIds.LansaviaDev01Adult;
                    this.Language = LanguageList.EN;
                    break;
                // LansaviaDev02 Adult
                case ApplicationIds.LansaviaDev02Adult:
                    this.IsAdultApplication = true;
                    this.OtherApplicationId = ApplicationIds.LansaviaDev02Normal;
                    this.Language = LanguageList.EN;
                    break;
                // LansaviaDev02 Normal
                case ApplicationIds.LansaviaDev02Normal:
                    this.IsAdultApplication = false;
                    this.OtherApplicationId = ApplicationIds.LansaviaDev02Adult;
                    this.Language = LanguageList.EN;
                    break;
                // LansaviaDev03 Adult
                case ApplicationIds.LansaviaDev03Adult:
                    this.IsAdultApplication = true;
                    this.OtherApplicationId = ApplicationIds.LansaviaDev03Normal;
                    this.Language = LanguageList.EN;
                    break;
                // LansaviaDev03 Normal
                case ApplicationIds.LansaviaDev03Normal:
                    this.IsAdultApplication = false;
                    this.OtherApplicationId = ApplicationIds.LansaviaDev03Adult;
                    this.Language = LanguageList.EN;
                    break;
                // LansaviaDev04 Adult
                case ApplicationIds.LansaviaDev04Adult:
                    this.IsAdultApplication = true;
                    this.OtherApplicationId = ApplicationIds.LansaviaDev04Normal;
                    this.Language = LanguageList.EN;
                    break;
                // LansaviaDev04 Normal
                case ApplicationIds.LansaviaDev04Normal:
                    this.IsAdultApplication = false;
                    this.OtherApplicationId = ApplicationIds.LansaviaDev04Adult;
                    this.Language = LanguageList.EN;
                    break;
                // LansaviaDev05 Adult
                case ApplicationIds.LansaviaDev05Adult:
                    this.IsAdultApplication = true;
                    this.OtherApplicationId = ApplicationIds.LansaviaDev05Normal;
                    this.Language = LanguageList.EN;
                    break;
                // LansaviaDev05 Normal
                case ApplicationIds.LansaviaDev05Normal:
                    this.IsAdultApplication = false;
                    this.OtherApplicationId = ApplicationIds.LansaviaDev05Adult;
                    this.Language = LanguageList.EN;
                    break;
                default:
                    // ApplicationId is already set by this point, but OtherApplicationId stays
                    // empty, so the next UpdateConfiguration call tries this lookup again.
                    throw new ArgumentOutOfRangeException("applicationId");
            }
        }
    }
}
