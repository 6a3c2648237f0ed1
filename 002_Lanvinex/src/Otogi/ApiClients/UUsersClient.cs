using BestHTTP;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using UniRx;

namespace Otogi.ApiClients
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "11.17.19.0 (NJsonSchema v9.10.62.0 (Newtonsoft.Json v11.0.0.0))")]
    public class UUsersClient : OtogiApiClientBase
    {
        private System.Lazy<Newtonsoft.Json.JsonSerializerSettings> jsonSerializerSettings;

        public UUsersClient()
        {
            jsonSerializerSettings = new System.Lazy<Newtonsoft.Json.JsonSerializerSettings>(() =>
            {
                var settings = new Newtonsoft.Json.JsonSerializerSettings();
                return settings;
            });
        }

        /// <summary>
        /// アトムユーザを取得する
        /// </summary>
        /// <returns>OK</returns>
        public Task<SwaggerResponse<UUserViewModel>> GetAtomAsync()
        {
            return GetAtomAsync(CancellationToken.None);
        }

        /// <summary>
        /// アトムユーザを取得する
        /// </summary>
        /// <returns>OK</returns>
        public async Task<SwaggerResponse<UUserViewModel>> GetAtomAsync(CancellationToken cancellationToken)
        {
            var client_ = new StringBuilder();
            if (BaseUrl != null) client_.Append(BaseUrl.TrimEnd('/'));

            client_.Append("/api/UUser/atom");

            var httpMethod = HTTPMethods.Get;
            var requestState = new RequestState { RequestStartedAt = DateTime.UtcNow, Method = httpMethod, Url = client_.ToString() };
            var requestParameters = new RequestParameters { ApproximateSize = null, AuthToken = Token };

            byte[] bodyRaw = null;

            RaiseOnRequest();
            var progressReport = await NetworkConnectionManager.MakeRequest(requestState.Url, httpMethod, bodyRaw, requestParameters, RequestOptions.None).ToTask();
            var response_ = progressReport.request.Response;
            RaiseOnResponse(progressReport.request, requestState, response_);

            var responseData_ = response_.DataAsText;
            var result_ = JsonConvert.DeserializeObject<UUserViewModel>(responseData_);
            return new SwaggerResponse<UUserViewModel>(response_.StatusCode.ToString(), response_.Headers, result_);
        }

        /// <summary>
        /// キャラのホーム設定を変更する。
        /// </summary>
        /// <returns>OK</returns>
        public Task<SwaggerResponse<UUserViewModel>> SetHomeCharacterAsync(int monsterOrSpiritId)
        {
            return SetHomeCharacterAsync(monsterOrSpiritId, CancellationToken.None);
        }

        /// <summary>
        /// キャラのホーム設定を変更する。
        /// </summary>
        /// <returns>OK</returns>
        public async Task<SwaggerResponse<UUserViewModel>> SetHomeCharacterAsync(int monsterOrSpiritId, CancellationToken cancellationToken)
        {
            var client_ = new StringBuilder();
            if (BaseUrl != null) client_.Append(BaseUrl.TrimEnd('/'));

            client_.Append("/api/UUser/SetHomeCharacter/{monsterOrSpiritId}");
            client_.Replace("{monsterOrSpiritId}", Uri.EscapeDataString(ConvertToString(monsterOrSpiritId, System.Globalization.CultureInfo.InvariantCulture)));

            var httpMethod = HTTPMethods.Post;
            var requestState = new RequestState { RequestStartedAt = DateTime.UtcNow, Method = httpMethod, Url = client_.ToString() };
            var requestParameters = new RequestParameters { ApproximateSize = null, AuthToken = Token };

            byte[] bodyRaw = null;

            RaiseOnRequest();
            var progressReport = await NetworkConnectionManager.MakeRequest(requestState.Url, httpMethod, bodyRaw, requestParameters, RequestOptions.None).ToTask();
            var response_ = progressReport.request.Response;
            RaiseOnResponse(progressReport.request, requestState, response_);

            var responseData_ = response_.DataAsText;
            var result_ = JsonConvert.DeserializeObject<UUserViewModel>(responseData_);
            return new SwaggerResponse<UUserViewModel>(response_.StatusCode.ToString(), response_.Headers, result_);
        }

        /// <summary>
        /// 成人エントリーを行う。
        /// </summary>
        /// <returns>OK</returns>
        public Task<SwaggerResponse<string>> AdultTryRegisterAsync()
        {
            return AdultTryRegisterAsync(CancellationToken.None);
        }

        /// <summary>
        /// 成人エントリーを行う。
        /// </summary>
        /// <returns>OK</returns>
        public async Task<SwaggerResponse<string>> AdultTryRegisterAsync(CancellationToken cancellationToken)
        {
            var client_ = new StringBuilder();
            if (BaseUrl != null) client_.Append(BaseUrl.TrimEnd('/'));

            client_.Append("/AdultTryRegister");

            var httpMethod = HTTPMethods.Post;
            var requestState = new RequestState { RequestStartedAt = DateTime.UtcNow, Method = httpMethod, Url = client_.ToString() };
            var requestParameters = new RequestParameters { ApproximateSize = null, AuthToken = Token };

            byte[] bodyRaw = null;

            RaiseOnRequest();
            var progressReport = await NetworkConnectionManager.MakeRequest(requestState.Url, httpMethod, bodyRaw, requestParameters, RequestOptions.None).ToTask();
            var response_ = progressReport.request.Response;
            RaiseOnResponse(progressReport.request, requestState, response_);

            var responseData_ = response_.DataAsText;
            var result_ = JsonConvert.DeserializeObject<string>(responseData_);
            return new SwaggerResponse<string>(response_.StatusCode.ToString(), response_.Headers, result_);
        }

        /// <summary>
        /// 子供エントリーを行う。
        /// </summary>
        /// <returns>OK</returns>
        public Task<SwaggerResponse<string>> PostChildRegisterAsync()
        {
            return PostChildRegisterAsync(CancellationToken.None);
        }

        /// <summary>
        /// 子供エントリーを行う。
        /// </summary>
        /// <returns>OK</returns>
        public async Task<SwaggerResponse<string>> PostChildRegisterAsync(CancellationToken cancellationToken)
        {
            var client_ = new StringBuilder();
            if (BaseUrl != null) client_.Append(BaseUrl.TrimEnd('/'));

            client_.Append("/ChildTryRegister");

            var httpMethod = HTTPMethods.Get;
            var requestState = new RequestState { RequestStartedAt = DateTime.UtcNow, Method = httpMethod, Url = client_.ToString() };
            var requestParameters = new RequestParameters { ApproximateSize = null, AuthToken = Token };

            byte[] bodyRaw = null;

            RaiseOnRequest();
            var progressReport = await NetworkConnectionManager.MakeRequest(requestState.Url, httpMethod, bodyRaw, requestParameters, RequestOptions.None).ToTask();
            var response_ = progressReport.request.Response;
            RaiseOnResponse(progressReport.request, requestState, response_);

            var responseData_ = response_.DataAsText;
            var result_ = JsonConvert.DeserializeObject<string>(responseData_);
            return new SwaggerResponse<string>(response_.StatusCode.ToString(), response_.Headers, result_);
        }

        /// <summary>
        /// Apply tutorial status.
        /// </summary>
        /// <returns>OK</returns>
        public Task<SwaggerResponse<Tutorialstatus>> PostTutorialStatusAsync(Tutorialstatus tutorialstatus)
        {
            return PostTutorialStatusAsync(tutorialstatus, CancellationToken.None);
        }

        /// <summary>
        /// Apply tutorial status.
        /// </summary>
        /// <returns>OK</returns>
        public async Task<SwaggerResponse<Tutorialstatus>> PostTutorialStatusAsync(Tutorialstatus tutorialstatus, CancellationToken cancellationToken)
        {
            var client_ = new StringBuilder();
            if (BaseUrl != null) client_.Append(BaseUrl.TrimEnd('/'));

            client_.Append("/api/UUsers/TutorialStatus/{tutorialstatus}");
            client_.Replace("{tutorialstatus}", Uri.EscapeDataString(ConvertToString(tutorialstatus, System.Globalization.CultureInfo.InvariantCulture)));

            var httpMethod = HTTPMethods.Post;
            var requestState = new RequestState { RequestStartedAt = DateTime.UtcNow, Method = httpMethod, Url = client_.ToString() };
            var requestParameters = new RequestParameters { ApproximateSize = null, AuthToken = Token };

            byte[] bodyRaw = null;

            RaiseOnRequest();
            var progressReport = await NetworkConnectionManager.MakeRequest(requestState.Url, httpMethod, bodyRaw, requestParameters, RequestOptions.None).ToTask();
            var response_ = progressReport.request.Response;
            RaiseOnResponse(progressReport.request, requestState, response_);

            var responseData_ = response_.DataAsText;
            var result_ = JsonConvert.DeserializeObject<Tutorialstatus>(responseData_);
            return new SwaggerResponse<Tutorialstatus>(response_.StatusCode.ToString(), response_.Headers, result_);
        }

        /// <summary>
        /// Get Tutorial status.
        /// </summary>
        /// <returns>OK</returns>
        public Task<SwaggerResponse<Tutorialstatus>> GetTutorialStatusAsync()
        {
            return GetTutorialStatusAsync(CancellationToken.None);
        }

        /// <summary>
        /// Get Tutorial status.
        /// </summary>
        /// <returns>OK</returns>
        public async Task<SwaggerResponse<Tutorialstatus>> GetTutorialStatusAsync(CancellationToken cancellationToken)
        {
            var client_ = new StringBuilder();
            if (BaseUrl != null) client_.Append(BaseUrl.TrimEnd('/'));

            client_.Append("/api/UUsers/TutorialStatus");

            var httpMethod = HTTPMethods.Get;
            var requestState = new RequestState { RequestStartedAt = DateTime.UtcNow, Method = httpMethod, Url = client_.ToString() };
            var requestParameters = new RequestParameters { ApproximateSize = null, AuthToken = Token };

            byte[] bodyRaw = null;

            RaiseOnRequest();
            var progressReport = await NetworkConnectionManager.MakeRequest(requestState.Url, httpMethod, bodyRaw, requestParameters, RequestOptions.None).ToTask();
            var response_ = progressReport.request.Response;
            RaiseOnResponse(progressReport.request, requestState, response_);

            var responseData_ = response_.DataAsText;
            var result_ = JsonConvert.DeserializeObject<Tutorialstatus>(responseData_);
            return new SwaggerResponse<Tutorialstatus>(response_.StatusCode.ToString(), response_.Headers, result_);
        }

        /// <summary>
        /// Get Academy status.
        /// </summary>
        /// <returns>OK</returns>
        public Task<SwaggerResponse<AcademyStatus>> GetAcademyStatusAsync()
        {
            return GetAcademyStatusAsync(CancellationToken.None);
        }

        /// <summary>
        /// Get Academy status.
        /// </summary>
        /// <returns>OK</returns>
        public async Task<SwaggerResponse<AcademyStatus>> GetAcademyStatusAsync(CancellationToken cancellationToken)
        {
            var client_ = new StringBuilder();
            if (BaseUrl != null) client_.Append(BaseUrl.TrimEnd('/'));

            client_.Append("/api/UUsers/AcademyStatus");

            var httpMethod = HTTPMethods.Get;
            var requestState = new RequestState { RequestStartedAt = DateTime.UtcNow, Method = httpMethod, Url = client_.ToString() };
            var requestParameters = new RequestParameters { ApproximateSize = null, AuthToken = Token };

            byte[] bodyRaw = null;

            RaiseOnRequest();
            var progressReport = await NetworkConnectionManager.MakeRequest(requestState.Url, httpMethod, bodyRaw, requestParameters, RequestOptions.None).ToTask();
            var response_ = progressReport.request.Response;
            RaiseOnResponse(progressReport.request, requestState, response_);

            var responseData_ = response_.DataAsText;
            var result_ = JsonConvert.DeserializeObject<AcademyStatus>(responseData_);
            return new SwaggerResponse<AcademyStatus>(response_.StatusCode.ToString(), response_.Headers, result_);
        }

        /// <summary>
        /// Apply Academy status.
        /// </summary>
        /// <returns>OK</returns>
        public Task<SwaggerResponse<AcademyStatus>> PostAcademyStatusAsync(AcademyStatus academystatus)
        {
            return PostAcademyStatusAsync(academystatus, CancellationToken.None);
        }

        /// <summary>
        /// Apply Academy status.
        /// </summary>
        /// <returns>OK</returns>
        public async Task<SwaggerResponse<AcademyStatus>> PostAcademyStatusAsync(AcademyStatus academystatus, CancellationToken cancellationToken)
        {
            var client_ = new StringBuilder();
            if (BaseUrl != null) client_.Append(BaseUrl.TrimEnd('/'));

            client_.Append("/api/UUsers/AcademyStatus/{academystatus}");
            client_.Replace("{academystatus}", Uri.EscapeDataString(ConvertToString(academystatus, System.Globalization.CultureInfo.InvariantCulture)));

            var httpMethod = HTTPMethods.Post;
            var requestState = new RequestState { RequestStartedAt = DateTime.UtcNow, Method = httpMethod, Url = client_.ToString() };
            var requestParameters = new RequestParameters { ApproximateSize = null, AuthToken = Token };

            byte[] bodyRaw = null;

            RaiseOnRequest();
            var progressReport = await NetworkConnectionManager.MakeRequest(requestState.Url, httpMethod, bodyRaw, requestParameters, RequestOptions.None).ToTask();
            var response_ = progressReport.request.Response;
            RaiseOnResponse(progressReport.request, requestState, response_);

            var responseData_ = response_.DataAsText;
            var result_ = JsonConvert.DeserializeObject<AcademyStatus>(responseData_);
            return new SwaggerResponse<AcademyStatus>(response_.StatusCode.ToString(), response_.Headers, result_);
        }

        /// <summary>
        /// ログインボーナスを取得する
        /// </summary>
        /// <returns>OK</returns>
        public Task<SwaggerResponse<System.Collections.Generic.List<LoginBonusViewModel>>> GetLoginBonusAsync()
        {
            return GetLoginBonusAsync(CancellationToken.None);
        }

        /// <summary>
        /// ログインボーナスを取得する
        /// </summary>
        /// <returns>OK</returns>
        public async Task<SwaggerResponse<System.Collections.Generic.List<LoginBonusViewModel>>> GetLoginBonusAsync(CancellationToken cancellationToken)
        {
            var client_ = new StringBuilder();
            if (BaseUrl != null) client_.Append(BaseUrl.TrimEnd('/'));

            client_.Append("/api/UUsers/LoginBonus");

            var httpMethod = HTTPMethods.Get;
            var requestState = new RequestState { RequestStartedAt = DateTime.UtcNow, Method = httpMethod, Url = client_.ToString() };
            var requestParameters = new RequestParameters { ApproximateSize = null, AuthToken = Token };

            byte[] bodyRaw = null;

            RaiseOnRequest();
            var progressReport = await NetworkConnectionManager.MakeRequest(requestState.Url, httpMethod, bodyRaw, requestParameters, RequestOptions.None).ToTask();
            var response_ = progressReport.request.Response;
            RaiseOnResponse(progressReport.request, requestState, response_);

            var responseData_ = response_.DataAsText;
            var result_ = JsonConvert.DeserializeObject<List<LoginBonusViewModel>>(responseData_);
            return new SwaggerResponse<List<LoginBonusViewModel>>(response_.StatusCode.ToString(), response_.Headers, result_);
        }

        /// <summary>
        /// ログインボーナスを取得可能か（可能なら未取得のログインボーナスが存在）
        /// </summary>
        /// <returns>OK</returns>
        public Task<SwaggerResponse<bool>> HasLoginBonusAsync()
        {
            return HasLoginBonusAsync(CancellationToken.None);
        }

        /// <summary>
        /// ログインボーナスを取得可能か（可能なら未取得のログインボーナスが存在）
        /// </summary>
        /// <returns>OK</returns>
        public async Task<SwaggerResponse<bool>> HasLoginBonusAsync(CancellationToken cancellationToken)
        {
            var client_ = new StringBuilder();
            if (BaseUrl != null) client_.Append(BaseUrl.TrimEnd('/'));

            client_.Append("/api/UUsers/HasLoginBonus");

            var httpMethod = HTTPMethods.Get;
            var requestState = new RequestState { RequestStartedAt = DateTime.UtcNow, Method = httpMethod, Url = client_.ToString() };
            var requestParameters = new RequestParameters { ApproximateSize = null, AuthToken = Token };

            byte[] bodyRaw = null;

            RaiseOnRequest();
            var progressReport = await NetworkConnectionManager.MakeRequest(requestState.Url, httpMethod, bodyRaw, requestParameters, RequestOptions.None).ToTask();
            var response_ = progressReport.request.Response;
            RaiseOnResponse(progressReport.request, requestState, response_);

            var responseData_ = response_.DataAsText;
            var result_ = JsonConvert.DeserializeObject<bool>(responseData_);
            return new SwaggerResponse<bool>(response_.StatusCode.ToString(), response_.Headers, result_);
        }

        /// <summary>
        /// Update player BGM config
        /// </summary>
        /// <returns>OK</returns>
        public Task<SwaggerResponse<double>> PostSetBgmVolumeAsync(double vol)
        {
            return PostSetBgmVolumeAsync(vol, CancellationToken.None);
        }

        /// <summary>
        /// Update player BGM config
        /// </summary>
        /// <returns>OK</returns>
        public async Task<SwaggerResponse<double>> PostSetBgmVolumeAsync(double vol, CancellationToken cancellationToken)
        {
            var client_ = new StringBuilder();
            if (BaseUrl != null) client_.Append(BaseUrl.TrimEnd('/'));

            client_.Append("/api/UUser/SetBGMVolume?");
            client_.Append("vol=").Append(Uri.EscapeDataString(ConvertToString(vol, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
            client_.Length--;

            var httpMethod = HTTPMethods.Post;
            var requestState = new RequestState { RequestStartedAt = DateTime.UtcNow, Method = httpMethod, Url = client_.ToString() };
            var requestParameters = new RequestParameters { ApproximateSize = null, AuthToken = Token };

            byte[] bodyRaw = null;

            RaiseOnRequest();
            var progressReport = await NetworkConnectionManager.MakeRequest(requestState.Url, httpMethod, bodyRaw, requestParameters, RequestOptions.None).ToTask();
            var response_ = progressReport.request.Response;
            RaiseOnResponse(progressReport.request, requestState, response_);

            var responseData_ = response_.DataAsText;
            var result_ = JsonConvert.DeserializeObject<double>(responseData_);
            return new SwaggerResponse<double>(response_.StatusCode.ToString(), response_.Headers, result_);
        }

        /// <summary>
        /// Mute BGM
        /// </summary>
        /// <returns>OK</returns>
        public Task<SwaggerResponse<bool>> PostBgmMuteAsync()
        {
            return PostBgmMuteAsync(CancellationToken.None);
        }

        /// <summary>
        /// Mute BGM
        /// </summary>
        /// <returns>OK</returns>
        public async Task<SwaggerResponse<bool>> PostBgmMuteAsync(CancellationToken cancellationToken)
        {
            var client_ = new StringBuilder();
            if (BaseUrl != null) client_.Append(BaseUrl.TrimEnd('/'));

            client_.Append("/api/UUser/BGMMute");

            var httpMethod = HTTPMethods.Post;
            var requestState = new RequestState { RequestStartedAt = DateTime.UtcNow, Method = httpMethod, Url = client_.ToString() };
            var requestParameters = new RequestParameters { ApproximateSize = null, AuthToken = Token };

            byte[] bodyRaw = null;

            RaiseOnRequest();
            var progressReport = await NetworkConnectionManager.MakeRequest(requestState.Url, httpMethod, bodyRaw, requestParameters, RequestOptions.None).ToTask();
            var response_ = progressReport.request.Response;
            RaiseOnResponse(progressReport.request, requestState, response_);

            var responseData_ = response_.DataAsText;
            var result_ = JsonConvert.DeserializeObject<bool>(responseData_);
            return new SwaggerResponse<bool>(response_.StatusCode.ToString(), response_.Headers, result_);
        }

        /// <summary>
        /// Unmute BGM
        /// </summary>
        /// <returns>OK</returns>
        public Task<SwaggerResponse<bool>> PostBgmNotMuteAsync()
        {
            return PostBgmNotMuteAsync(CancellationToken.None);
        }

        /// <summary>
        /// Unmute BGM
        /// </summary>
        /// <returns>OK</returns>
        public async Task<SwaggerResponse<bool>> PostBgmNotMuteAsync(CancellationToken cancellationToken)
        {
            var client_ = new StringBuilder();
            if (BaseUrl != null) client_.Append(BaseUrl.TrimEnd('/'));

            client_.Append("/api/UUser/BGMNotMute");

            var httpMethod = HTTPMethods.Post;
            var requestState = new RequestState { RequestStartedAt = DateTime.UtcNow, Method = httpMethod, Url = client_.ToString() };
            var requestParameters = new RequestParameters { ApproximateSize = null, AuthToken = Token };

            byte[] bodyRaw = null;

            RaiseOnRequest();
            var progressReport = await NetworkConnectionManager.MakeRequest(requestState.Url, httpMethod, bodyRaw, requestParameters, RequestOptions.None).ToTask();
            var response_ = progressReport.request.Response;
            RaiseOnResponse(progressReport.request, requestState, response_);

            var responseData_ = response_.DataAsText;
            var result_ = JsonConvert.DeserializeObject<bool>(responseData_);
            return new SwaggerResponse<bool>(response_.StatusCode.ToString(), response_.Headers, result_);
        }

        /// <summary>
        /// Update player SE config
        /// </summary>
        /// <returns>OK</returns>
        public Task<SwaggerResponse<double>> PostSetSeVolumeAsync(double vol)
        {
            return PostSetSeVolumeAsync(vol, CancellationToken.None);
        }

        /// <summary>
        /// Update player SE config
        /// </summary>
        /// <returns>OK</returns>
        public async Task<SwaggerResponse<double>> PostSetSeVolumeAsync(double vol, CancellationToken cancellationToken)
        {
            var client_ = new StringBuilder();
            if (BaseUrl != null) client_.Append(BaseUrl.TrimEnd('/'));

            client_.Append("/api/UUser/SetSEVolume?");
            client_.Append("vol=").Append(Uri.EscapeDataString(ConvertToString(vol, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
            client_.Length--;

            var httpMethod = HTTPMethods.Post;
            var requestState = new RequestState { RequestStartedAt = DateTime.UtcNow, Method = httpMethod, Url = client_.ToString() };
            var requestParameters = new RequestParameters { ApproximateSize = null, AuthToken = Token };

            byte[] bodyRaw = null;

            RaiseOnRequest();
            var progressReport = await NetworkConnectionManager.MakeRequest(requestState.Url, httpMethod, bodyRaw, requestParameters, RequestOptions.None).ToTask();
            var response_ = progressReport.request.Response;
            RaiseOnResponse(progressReport.request, requestState, response_);

            var responseData_ = response_.DataAsText;
            var result_ = JsonConvert.DeserializeObject<double>(responseData_);
            return new SwaggerResponse<double>(response_.StatusCode.ToString(), response_.Headers, result_);
        }

        /// <summary>
        /// Mute SE
        /// </summary>
        /// <returns>OK</returns>
        public Task<SwaggerResponse<bool>> PostSeMuteAsync()
        {
            return PostSeMuteAsync(CancellationToken.None);
        }

        /// <summary>
        /// Mute SE
        /// </summary>
        /// <returns>OK</returns>
        public async Task<SwaggerResponse<bool>> PostSeMuteAsync(CancellationToken cancellationToken)
        {
            var client_ = new StringBuilder();
            if (BaseUrl != null) client_.Append(BaseUrl.TrimEnd('/'));

            client_.Append("/api/UUser/SEMute");

            var httpMethod = HTTPMethods.Post;
            var requestState = new RequestState { RequestStartedAt = DateTime.UtcNow, Method = httpMethod, Url = client_.ToString() };
            var requestParameters = new RequestParameters { ApproximateSize = null, AuthToken = Token };

            byte[] bodyRaw = null;

            RaiseOnRequest();
            var progressReport = await NetworkConnectionManager.MakeRequest(requestState.Url, httpMethod, bodyRaw, requestParameters, RequestOptions.None).ToTask();
            var response_ = progressReport.request.Response;
            RaiseOnResponse(progressReport.request, requestState, response_);

            var responseData_ = response_.DataAsText;
            var result_ = JsonConvert.DeserializeObject<bool>(responseData_);
            return new SwaggerResponse<bool>(response_.StatusCode.ToString(), response_.Headers, result_);
        }

        /// <summary>
        /// Unmute SE
        /// </summary>
        /// <returns>OK</returns>
        public Task<SwaggerResponse<bool>> PostSeNotMuteAsync()
        {
            return PostSeNotMuteAsync(CancellationToken.None);
        }

        /// <summary>
        /// Unmute SE
        /// </summary>
        /// <returns>OK</returns>
        public async Task<SwaggerResponse<bool>> PostSeNotMuteAsync(CancellationToken cancellationToken)
        {
            var client_ = new StringBuilder();
            if (BaseUrl != null) client_.Append(BaseUrl.TrimEnd('/'));

            client_.Append("/api/UUser/SENotMute");

            var httpMethod = HTTPMethods.Post;
            var requestState = new RequestState { RequestStartedAt = DateTime.UtcNow, Method = httpMethod, Url = client_.ToString() };
            var requestParameters = new RequestParameters { ApproximateSize = null, AuthToken = Token };

            byte[] bodyRaw = null;

            RaiseOnRequest();
            var progressReport = await NetworkConnectionManager.MakeRequest(requestState.Url, httpMethod, bodyRaw, requestParameters, RequestOptions.None).ToTask();
            var response_ = progressReport.request.Response;
            RaiseOnResponse(progressReport.request, requestState, response_);

            var responseData_ = response_.DataAsText;
            var result_ = JsonConvert.DeserializeObject<bool>(responseData_);
            return new SwaggerResponse<bool>(response_.StatusCode.ToString(), response_.Headers, result_);
        }

        /// <summary>
        /// Update player voice config
        /// </summary>
        /// <returns>OK</returns>
        public Task<SwaggerResponse<double>> PostSetVoiceVolumeAsync(double vol)
        {
            return PostSetVoiceVolumeAsync(vol, CancellationToken.None);
        }

        /// <summary>
        /// Update player voice config
        /// </summary>
        /// <returns>OK</returns>
        public async Task<SwaggerResponse<double>> PostSetVoiceVolumeAsync(double vol, CancellationToken cancellationToken)
        {
            var client_ = new StringBuilder();
            if (BaseUrl != null) client_.Append(BaseUrl.TrimEnd('/'));

            client_.Append("/api/UUser/SetVoiceVolume?");
            client_.Append("vol=").Append(Uri.EscapeDataString(ConvertToString(vol, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
            client_.Length--;

            var httpMethod = HTTPMethods.Post;
            var requestState = new RequestState { RequestStartedAt = DateTime.UtcNow, Method = httpMethod, Url = client_.ToString() };
            var requestParameters = new RequestParameters { ApproximateSize = null, AuthToken = Token };

            byte[] bodyRaw = null;

            RaiseOnRequest();
            var progressReport = await NetworkConnectionManager.MakeRequest(requestState.Url, httpMethod, bodyRaw, requestParameters, RequestOptions.None).ToTask();
            var response_ = progressReport.request.Response;
            RaiseOnResponse(progressReport.request, requestState, response_);

            var responseData_ = response_.DataAsText;
            var result_ = JsonConvert.DeserializeObject<double>(responseData_);
            return new SwaggerResponse<double>(response_.StatusCode.ToString(), response_.Headers, result_);
        }

        /// <summary>
        /// Mute Voice
        /// </summary>
        /// <returns>OK</returns>
        public Task<SwaggerResponse<bool>> PostVoiceMuteAsync()
        {
            return PostVoiceMuteAsync(CancellationToken.None);
        }

        /// <summary>
        /// Mute Voice
        /// </summary>
        /// <returns>OK</returns>
        public async Task<SwaggerResponse<bool>> PostVoiceMuteAsync(CancellationToken cancellationToken)
        {
            var client_ = new StringBuilder();
            if (BaseUrl != null) client_.Append(BaseUrl.TrimEnd('/'));

            client_.Append("/api/UUser/VoiceMute");

            var httpMethod = HTTPMethods.Post;
            var requestState = new RequestState { RequestStartedAt = DateTime.UtcNow, Method = httpMethod, Url = client_.ToString() };
            var requestParameters = new RequestParameters { ApproximateSize = null, AuthToken = Token };

            byte[] bodyRaw = null;

            RaiseOnRequest();
            var progressReport = await NetworkConnectionManager.MakeRequest(requestState.Url, httpMethod, bodyRaw, requestParameters, RequestOptions.None).ToTask();
            var response_ = progressReport.request.Response;
            RaiseOnResponse(progressReport.request, requestState, response_);

            var responseData_ = response_.DataAsText;
            var result_ = JsonConvert.DeserializeObject<bool>(responseData_);
            return new SwaggerResponse<bool>(response_.StatusCode.ToString(), response_.Headers, result_);
        }

        /// <summary>
        /// Unmute Voice
        /// </summary>
        /// <returns>OK</returns>
        public Task<SwaggerResponse<bool>> PostVoiceNotMuteAsync()
        {
            return PostVoiceNotMuteAsync(CancellationToken.None);
        }

        /// <summary>
        /// Unmute Voice
        /// </summary>
        /// <returns>OK</returns>
        public async Task<SwaggerResponse<bool>> PostVoiceNotMuteAsync(CancellationToken cancellationToken)
        {
            var client_ = new StringBuilder();
            if (BaseUrl != null) client_.Append(BaseUrl.TrimEnd('/'));

            client_.Append("/api/UUser/VoiceNotMute");

            var httpMethod = HTTPMethods.Post;
            var requestState = new RequestState { RequestStartedAt = DateTime.UtcNow, Method = httpMethod, Url = client_.ToString() };
            var requestParameters = new RequestParameters { ApproximateSize = null, AuthToken = Token };

            byte[] bodyRaw = null;

            RaiseOnRequest();
            var progressReport = await NetworkConnectionManager.MakeRequest(requestState.Url, httpMethod, bodyRaw, requestParameters, RequestOptions.None).ToTask();
            var response_ = progressReport.request.Response;
            RaiseOnResponse(progressReport.request, requestState, response_);

            var responseData_ = response_.DataAsText;
            var result_ = JsonConvert.DeserializeObject<bool>(responseData_);
            return new SwaggerResponse<bool>(response_.StatusCode.ToString(), response_.Headers, result_);
        }

        /// <summary>
        /// Mute Master
        /// </summary>
        /// <returns>OK</returns>
        public Task<SwaggerResponse<bool>> PostMasterMuteAsync()
        {
            return PostMasterMuteAsync(CancellationToken.None);
        }

        /// <summary>
        /// Mute Master
        /// </summary>
        /// <returns>OK</returns>
        public async Task<SwaggerResponse<bool>> PostMasterMuteAsync(CancellationToken cancellationToken)
        {
            var client_ = new StringBuilder();
            if (BaseUrl != null) client_.Append(BaseUrl.TrimEnd('/'));

            client_.Append("/api/UUser/MasterMute");

            var httpMethod = HTTPMethods.Post;
            var requestState = new RequestState { RequestStartedAt = DateTime.UtcNow, Method = httpMethod, Url = client_.ToString() };
            var requestParameters = new RequestParameters { ApproximateSize = null, AuthToken = Token };

            byte[] bodyRaw = null;

            RaiseOnRequest();
            var progressReport = await NetworkConnectionManager.MakeRequest(requestState.Url, httpMethod, bodyRaw, requestParameters, RequestOptions.None).ToTask();
            var response_ = progressReport.request.Response;
            RaiseOnResponse(progressReport.request, requestState, response_);

            var responseData_ = response_.DataAsText;
            var result_ = JsonConvert.DeserializeObject<bool>(responseData_);
            return new SwaggerResponse<bool>(response_.StatusCode.ToString(), response_.Headers, result_);
        }

        /// <summary>
        /// Unmute Master
        /// </summary>
        /// <returns>OK</returns>
        public Task<SwaggerResponse<bool>> PostMasterNotMuteAsync()
        {
            return PostMasterNotMuteAsync(CancellationToken.None);
        }

        /// <summary>
        /// Unmute Master
        /// </summary>
        /// <returns>OK</returns>
        public async Task<SwaggerResponse<bool>> PostMasterNotMuteAsync(CancellationToken cancellationToken)
        {
            var client_ = new StringBuilder();
            if (BaseUrl != null) client_.Append(BaseUrl.TrimEnd('/'));

            client_.Append("/api/UUser/MasterNotMute");

            var httpMethod = HTTPMethods.Post;
            var requestState = new RequestState { RequestStartedAt = DateTime.UtcNow, Method = httpMethod, Url = client_.ToString() };
            var requestParameters = new RequestParameters { ApproximateSize = null, AuthToken = Token };

            byte[] bodyRaw = null;

            RaiseOnRequest();
            var progressReport = await NetworkConnectionManager.MakeRequest(requestState.Url, httpMethod, bodyRaw, requestParameters, RequestOptions.None).ToTask();
            var response_ = progressReport.request.Response;
            RaiseOnResponse(progressReport.request, requestState, response_);

            var responseData_ = response_.DataAsText;
            var result_ = JsonConvert.DeserializeObject<bool>(responseData_);
            return new SwaggerResponse<bool>(response_.StatusCode.ToString(), response_.Headers, result_);
        }

        /// <summary>
        /// Enable monster auto lock for a rarity
        /// </summary>
        /// <returns>OK</returns>
        public Task<SwaggerResponse<Rarity?>> PostMonsterAutoLockAsync(Rarity rarity)
        {
            return PostMonsterAutoLockAsync(rarity, CancellationToken.None);
        }

        /// <summary>
        /// Enable monster auto lock for a rarity
        /// </summary>
        /// <returns>OK</returns>
        public async Task<SwaggerResponse<Rarity?>> PostMonsterAutoLockAsync(Rarity rarity, CancellationToken cancellationToken)
        {
            var client_ = new StringBuilder();
            if (BaseUrl != null) client_.Append(BaseUrl.TrimEnd('/'));

            client_.Append("/api/UUser/EnableMonsterAutoLock/{rarity}");
            client_.Replace("{rarity}", Uri.EscapeDataString(ConvertToString(rarity, System.Globalization.CultureInfo.InvariantCulture)));

            var httpMethod = HTTPMethods.Post;
            var requestState = new RequestState { RequestStartedAt = DateTime.UtcNow, Method = httpMethod, Url = client_.ToString() };
            var requestParameters = new RequestParameters { ApproximateSize = null, AuthToken = Token };

            byte[] bodyRaw = null;

            RaiseOnRequest();
            var progressReport = await NetworkConnectionManager.MakeRequest(requestState.Url, httpMethod, bodyRaw, requestParameters, RequestOptions.None).ToTask();
            var response_ = progressReport.request.Response;
            RaiseOnResponse(progressReport.request, requestState, response_);

            var responseData_ = response_.DataAsText;
            var result_ = JsonConvert.DeserializeObject<Rarity?>(responseData_);
            return new SwaggerResponse<Rarity?>(response_.StatusCode.ToString(), response_.Headers, result_);
        }

        /// <summary>
        /// Disable monster auto lock
        /// </summary>
        /// <returns>OK</returns>
        public Task<SwaggerResponse<Rarity?>> PostDisableMonsterAutoLockAsync()
        {
            return PostDisableMonsterAutoLockAsync(CancellationToken.None);
        }

        /// <summary>
        /// Disable monster auto lock
        /// </summary>
        /// <returns>OK</returns>
        public async Task<SwaggerResponse<Rarity?>> PostDisableMonsterAutoLockAsync(CancellationToken cancellationToken)
        {
            var client_ = new StringBuilder();
            if (BaseUrl != null) client_.Append(BaseUrl.TrimEnd('/'));

            client_.Append("/api/UUser/DisableMonsterAutoLock");

            var httpMethod = HTTPMethods.Post;
            var requestState = new RequestState { RequestStartedAt = DateTime.UtcNow, Method = httpMethod, Url = client_.ToString() };
            var requestParameters = new RequestParameters { ApproximateSize = null, AuthToken = Token };

            byte[] bodyRaw = null;

            RaiseOnRequest();
            var progressReport = await NetworkConnectionManager.MakeRequest(requestState.Url, httpMethod, bodyRaw, requestParameters, RequestOptions.None).ToTask();
            var response_ = progressReport.request.Response;
            RaiseOnResponse(progressReport.request, requestState, response_);

            var responseData_ = response_.DataAsText;
            var result_ = JsonConvert.DeserializeObject<Rarity?>(responseData_);
            return new SwaggerResponse<Rarity?>(response_.StatusCode.ToString(), response_.Headers, result_);
        }

        /// <summary>
        /// プレイヤー名を新規のものに更新する。
        /// </summary>
        /// <returns>OK</returns>
        public Task<SwaggerResponse<bool>> PostSetNewNameAsync(string newName)
        {
            return PostSetNewNameAsync(newName, CancellationToken.None);
        }

        /// <summary>
        /// プレイヤー名を新規のものに更新する。
        /// </summary>
        /// <returns>OK</returns>
        public async Task<SwaggerResponse<bool>> PostSetNewNameAsync(string newName, CancellationToken cancellationToken)
        {
            var client_ = new StringBuilder();
            if (BaseUrl != null) client_.Append(BaseUrl.TrimEnd('/'));

            client_.Append("/api/UUser/SetNewName?");
            client_.Append("newName=").Append(Uri.EscapeDataString(newName != null ? ConvertToString(newName, System.Globalization.CultureInfo.InvariantCulture) : "")).Append("&");
            client_.Length--;

            var httpMethod = HTTPMethods.Post;
            var requestState = new RequestState { RequestStartedAt = DateTime.UtcNow, Method = httpMethod, Url = client_.ToString() };
            var requestParameters = new RequestParameters { ApproximateSize = null, AuthToken = Token };

            byte[] bodyRaw = null;

            RaiseOnRequest();
            var progressReport = await NetworkConnectionManager.MakeRequest(requestState.Url, httpMethod, bodyRaw, requestParameters, RequestOptions.None).ToTask();
            var response_ = progressReport.request.Response;
            RaiseOnResponse(progressReport.request, requestState, response_);

            var responseData_ = response_.DataAsText;
            var result_ = JsonConvert.DeserializeObject<bool>(responseData_);
            return new SwaggerResponse<bool>(response_.StatusCode.ToString(), response_.Headers, result_);
        }

        /// <summary>
        /// プレイヤーの紹介を新規のものに更新する。
        /// </summary>
        /// <returns>OK</returns>
        public Task<SwaggerResponse<bool>> PostSetNewIntroductionAsync(string newIntroduction)
        {
            return PostSetNewIntroductionAsync(newIntroduction, CancellationToken.None);
        }

        /// <summary>
        /// プレイヤーの紹介を新規のものに更新する。
        /// </summary>
        /// <returns>OK</returns>
        public async Task<SwaggerResponse<bool>> PostSetNewIntroductionAsync(string newIntroduction, CancellationToken cancellationToken)
        {
            var client_ = new StringBuilder();
            if (BaseUrl != null) client_.Append(BaseUrl.TrimEnd('/'));

            client_.Append("/api/UUser/SetNewIntroduction?");
            client_.Append("newIntroduction=").Append(Uri.EscapeDataString(newIntroduction != null ? ConvertToString(newIntroduction, System.Globalization.CultureInfo.InvariantCulture) : "")).Append("&");
            client_.Length--;

            var httpMethod = HTTPMethods.Post;
            var requestState = new RequestState { RequestStartedAt = DateTime.UtcNow, Method = httpMethod, Url = client_.ToString() };
            var requestParameters = new RequestParameters { ApproximateSize = null, AuthToken = Token };

            byte[] bodyRaw = null;

            RaiseOnRequest();
            var progressReport = await NetworkConnectionManager.MakeRequest(requestState.Url, httpMethod, bodyRaw, requestParameters, RequestOptions.None).ToTask();
            var response_ = progressReport.request.Response;
            RaiseOnResponse(progressReport.request, requestState, response_);

            var responseData_ = response_.DataAsText;
            var result_ = JsonConvert.DeserializeObject<bool>(responseData_);
            return new SwaggerResponse<bool>(response_.StatusCode.ToString(), response_.Headers, result_);
        }

        /// <summary>
        /// ユーザー環境設定を取得
        /// </summary>
        /// <returns>OK</returns>
        public Task<SwaggerResponse<System.Collections.Generic.Dictionary<string, string>>> GetUserPreferencesAsync()
        {
            return GetUserPreferencesAsync(CancellationToken.None);
        }

        /// <summary>
        /// ユーザー環境設定を取得
        /// </summary>
        /// <returns>OK</returns>
        public async Task<SwaggerResponse<System.Collections.Generic.Dictionary<string, string>>> GetUserPreferencesAsync(CancellationToken cancellationToken)
        {
            var client_ = new StringBuilder();
            if (BaseUrl != null) client_.Append(BaseUrl.TrimEnd('/'));

            client_.Append("/api/UUser/Preferences");

            var httpMethod = HTTPMethods.Get;
            var requestState = new RequestState { RequestStartedAt = DateTime.UtcNow, Method = httpMethod, Url = client_.ToString() };
            var requestParameters = new RequestParameters { ApproximateSize = null, AuthToken = Token };

            byte[] bodyRaw = null;

            RaiseOnRequest();
            var progressReport = await NetworkConnectionManager.MakeRequest(requestState.Url, httpMethod, bodyRaw, requestParameters, RequestOptions.None).ToTask();
            var response_ = progressReport.request.Response;
            RaiseOnResponse(progressReport.request, requestState, response_);

            var responseData_ = response_.DataAsText;
            var result_ = JsonConvert.DeserializeObject<Dictionary<string, string>>(responseData_);
            return new SwaggerResponse<Dictionary<string, string>>(response_.StatusCode.ToString(), response_.Headers, result_);
        }

        /// <summary>
        /// ユーザー環境設定を設定
        /// </summary>
        /// <returns>OK</returns>
        public Task<SwaggerResponse<bool>> SetPreferenceAsync(string name, ValueModel content)
        {
            return SetPreferenceAsync(name, content, CancellationToken.None);
        }

        /// <summary>
        /// ユーザー環境設定を設定
        /// </summary>
        /// <returns>OK</returns>
        public async Task<SwaggerResponse<bool>> SetPreferenceAsync(string name, ValueModel content, CancellationToken cancellationToken)
        {
            var client_ = new StringBuilder();
            if (BaseUrl != null) client_.Append(BaseUrl.TrimEnd('/'));

            client_.Append("/api/UUser/Preference/{name}");
            client_.Replace("{name}", name != null ? Uri.EscapeDataString(ConvertToString(name, System.Globalization.CultureInfo.InvariantCulture)) : "null");

            var httpMethod = HTTPMethods.Put;
            var requestState = new RequestState { RequestStartedAt = DateTime.UtcNow, Method = httpMethod, Url = client_.ToString() };
            var requestParameters = new RequestParameters { ApproximateSize = null, AuthToken = Token };

            byte[] bodyRaw = System.Text.Encoding.UTF8.GetBytes(Newtonsoft.Json.JsonConvert.SerializeObject(content, jsonSerializerSettings.Value));

            RaiseOnRequest();
            var progressReport = await NetworkConnectionManager.MakeRequest(requestState.Url, httpMethod, bodyRaw, requestParameters, RequestOptions.None).ToTask();
            var response_ = progressReport.request.Response;
            RaiseOnResponse(progressReport.request, requestState, response_);

            var responseData_ = response_.DataAsText;
            var result_ = JsonConvert.DeserializeObject<bool>(responseData_);
            return new SwaggerResponse<bool>(response_.StatusCode.ToString(), response_.Headers, result_);
        }

        private string ConvertToString(object value, System.Globalization.CultureInfo cultureInfo)
        {
            if (value is Enum)
            {
                string name = Enum.GetName(value.GetType(), value);
                if (name != null)
                {
                    var field = System.Reflection.IntrospectionExtensions.GetTypeInfo(value.GetType()).GetDeclaredField(name);
                    if (field != null)
                    {
                        var attribute = System.Reflection.CustomAttributeExtensions.GetCustomAttribute(field, typeof(System.Runtime.Serialization.EnumMemberAttribute))
                            as System.Runtime.Serialization.EnumMemberAttribute;
                        if (attribute != null)
                        {
                            return attribute.Value;
                        }
                    }
                }
            }
            else if (value is byte[])
            {
                return Convert.ToBase64String((byte[])value);
            }
            else if (value.GetType().IsArray)
            {
                var array = System.Linq.Enumerable.OfType<object>((Array)value);
                return string.Join(",", System.Linq.Enumerable.Select(array, o => ConvertToString(o, cultureInfo)));
            }

            return Convert.ToString(value, cultureInfo);
        }
    }
}
