using System;
using System.Collections.Generic;
using Base;
using Otogi.ApiClients;
using Otogi.TorvatraIntegration;
using UniRx;
using Newtonsoft.Json;

namespace Otogi
{
    /// <summary>
    /// Account data manager class.
    /// </summary>
    public class AccountManager
    {
        /// <summary>
        /// Torvatra api response.
        /// </summary>
        private class TorvatraAuthResponse
        {
            /// <summary>
            /// 認証result.
            /// </summary>
            /// <value>The auth.</value>
            [JsonProperty("auth")]
            public bool Auth { get; set; }

            /// <summary>
            /// ユーザートークン.
            /// </summary>
            /// <value>The token.</value>
            [JsonProperty("hash")]
            public string Token { get; set; }

            /// <summary>
            /// Backend url.
            /// </summary>
            /// <value>The backend URL.</value>
            [JsonProperty("backendUrl")]
            public string BackendUrl { get; set; }

            /// <summary>
            /// Asset url.
            /// </summary>
            /// <value>The asset URL.</value>
            [JsonProperty("assetUrl")]
            public string AssetUrl { get; set; }

            /// <summary>
            /// Static content url.
            /// </summary>
            /// <value>The static content URL.</value>
            [JsonProperty("staticContentUrl")]
            public string StaticContentUrl { get; set; }

            /// <summary>
            /// Signalr endpoint url.
            /// </summary>
            /// <value>The signalr endpoint URL.</value>
            [JsonProperty("signalrEndpointUrl")]
            public string SignalrEndpointUrl { get; set; }

            /// <summary>
            /// Websocket url.
            /// </summary>
            /// <value>The websocket URL.</value>
            [JsonProperty("websocketUrl")]
            public string WebsocketUrl { get; set; }

            /// <summary>
            /// Master data url.
            /// </summary>
            /// <value>The master data URL.</value>
            [JsonProperty("masterDataUrl")]
            public string MasterDataUrl { get; set; }

            /// <summary>
            /// Debug mode.
            /// </summary>
            /// <value><c>true</c> if debug mode; otherwise, <c>false</c>.</value>
            [JsonProperty("debugMode")]
            public bool DebugMode { get; set; }
        }

        /// <summary>
        /// Instance.
        /// </summary>
        private static readonly Lazy<AccountManager> instance = new Lazy<AccountManager>(() => new AccountManager());

        /// <summary>
        /// Initializes a new instance of the <see cref="AccountManager"/> class.
        /// </summary>
        private AccountManager()
        {
        }

        /// <summary>
        /// Gets the instance.
        /// </summary>
        /// <value>The instance.</value>
        public static AccountManager Instance
        {
            // Lazy<T> in its default mode builds the single instance once, on first read, even
            // when several threads read at the same time.
            get
            {
                return instance.Value;
            }
        }

        /// <summary>
        /// Gets or sets the Torvatra sdk.
        /// </summary>
        /// <value>The Torvatra sdk.</value>
        ITorvatraSdk TorvatraSdk
        {
            get;
            set;
        }

        /// <summary>
        /// Login urls.
        /// </summary>
        /// <value>The login URLS.</value>
        static Dictionary<string, string> LoginUrls = new Dictionary<string, string>
        {

            // DMM開発
            {"APP_ID_01", "https://server-one.example/api/TORVATRA/auth"},
            {"APP_ID_02", "https://server-one.example/api/TORVATRA/auth"},

            // DMM本番
            {"APP_ID_03", "https://server-two.example/api/TORVATRA/auth"},
            {"APP_ID_04", "https://server-two.example/api/TORVATRA/auth"},

            // Mobage未使用
            {"unused1", "https://stage-b1.example/api/TORVATRA/auth"},
            {"unused2", "https://stage-b1.example/api/TORVATRA/auth"},

            // Mobage開発
            {"APP_ID_05", "https://stage-a0.example/api/TORVATRA/auth"},
            {"APP_ID_06", "https://stage-a0.example/api/TORVATRA/auth"},

            {"APP_ID_07", "https://stage-a1.example/api/TORVATRA/auth"},
            {"APP_ID_08", "https://stage-a1.example/api/TORVATRA/auth"},

            {"APP_ID_09", "https://stage-a2.example/api/TORVATRA/auth"},
            {"APP_ID_10", "https://stage-a2.example/api/TORVATRA/auth"},

            {"APP_ID_11", "https://stage-a3.example/api/TORVATRA/auth"},
            {"APP_ID_12", "https://stage-a3.example/api/TORVATRA/auth"},

            {"APP_ID_13", "https://stage-a4.example/api/TORVATRA/auth"},
            {"APP_ID_14", "https://stage-a4.example/api/TORVATRA/auth"},

            {"APP_ID_15", "https://stage-a5.example/api/TORVATRA/auth"},
            {"APP_ID_16", "https://stage-a5.example/api/TORVATRA/auth"},

            {"APP_ID_17", "https://stage-b0.example/api/TORVATRA/auth"},
            {"APP_ID_18", "https://stage-b0.example/api/TORVATRA/auth"},

            {"APP_ID_19", "https://stage-b1.example/api/TORVATRA/auth"},
            {"APP_ID_20", "https://stage-b1.example/api/TORVATRA/auth"},

            {"APP_ID_21", "https://stage-b2.example/api/TORVATRA/auth"},
            {"APP_ID_22", "https://stage-b2.example/api/TORVATRA/auth"},

            {"APP_ID_23", "https://stage-b3.example/api/TORVATRA/auth"},
            {"APP_ID_24", "https://stage-b3.example/api/TORVATRA/auth"},

            {"APP_ID_25", "https://stage-b4.example/api/TORVATRA/auth"},
            {"APP_ID_26", "https://stage-b4.example/api/TORVATRA/auth"},

            {"APP_ID_27", "https://stage-b5.example/api/TORVATRA/auth"},
            {"APP_ID_28", "https://stage-b5.example/api/TORVATRA/auth"},
        };

        /// <summary>
        /// URL of the login.
        /// </summary>
        /// <value>The login URL.</value>
        string LoginUrl { get; set; }

        /// <summary>
        /// Gets the user token.
        /// </summary>
        /// <value>The user token.</value>
        public string UserToken { get; private set; }

        /// <summary>
        /// Initialize the specified login data.
        /// </summary>
        /// <returns>The initialize.</returns>
        /// <param name="sdk">Login data.</param>
        public IObservable<Unit> Initialize(ITorvatraSdk sdk)
        {
            // Initialize must run before AuthenticateUser, which reads both TorvatraSdk and
            // LoginUrl set here.
            this.TorvatraSdk = sdk;

            var mobageSettings = this.TorvatraSdk.GetSettings();
            // The indexer throws KeyNotFoundException for an AppId that has no entry in LoginUrls,
            // so every app id in use needs a row there. Several ids share one server.
            this.LoginUrl = LoginUrls[mobageSettings.AppId];
            // エミュレータのみ api/TORVATRA/auth を api/TORVATRA/emulatorAuth にする
            if (EnvironmentManager.Instance.Platform == Constant.OtogiPlatform.TorvatraEmulator)
            {
                // Only the emulator platform swaps the endpoint. For example,
                // ".../api/TORVATRA/auth" becomes ".../api/TORVATRA/emulatorAuth". Replace changes
                // every occurrence of the path in the URL.
                this.LoginUrl = this.LoginUrl.Replace("api/TORVATRA/auth", "api/TORVATRA/emulatorAuth");
            }

            // Nothing here is asynchronous. The observable completes at once so callers can chain
            // it with other startup steps.
            return Observable.ReturnUnit();
        }

        /// <summary>
        /// Authenticates the login user.
        /// </summary>
        /// <returns>The login.</returns>
        public IObservable<Unit> AuthenticateUser()
        {
            IObservable<string> observable;

            if (EnvironmentManager.Instance.IsTorvatraSdkEnabled)
            {
                // The platform is sent as the enum member name produced by ToString.
                var postData = new Dictionary<string, string>() { { "platform", EnvironmentManager.Instance.Platform.ToString() } };
                observable = this.TorvatraSdk
                    .MakePostRequest<TorvatraAuthResponse>(this.LoginUrl, postData)
                    .Select(authResponse => authResponse.Token);
            }
            else
            {
                // This is thrown at call time, not through the returned observable, so the caller
                // sees it before subscribing.
                throw new InvalidOperationException("TORVATRA SDK must be enabled outside Unity");
            }

            var userTokenProcess = new Subject<Unit>();

            // Subscribing here sends the request as soon as AuthenticateUser is called, not when
            // the caller subscribes to the result.
            observable.Subscribe(newToken =>
            {
                // The API client is given a new access token only when the token differs from the
                // stored one. Repeating the login with the same token leaves the client as it is.
                if (this.UserToken != newToken)
                {
                    this.UserToken = newToken;
                    OtogiApiClientCreator.Instance.UpdateAccessToken(UserToken);
                }
                // Exactly one value is emitted and then the stream completes, whether or not the
                // token changed. SDK errors are passed on through OnError.
                userTokenProcess.OnNext(Unit.Default);
                userTokenProcess.OnCompleted();
            }, userTokenProcess.OnError);

            return userTokenProcess.AsObservable();
        }
        
        public void Neko()
        {
        }
    }
}
