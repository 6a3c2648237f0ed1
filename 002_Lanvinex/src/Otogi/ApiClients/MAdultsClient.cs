namespace Otogi.ApiClients
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "11.17.19.0 (NJsonSchema v9.10.62.0 (Newtonsoft.Json v11.0.0.0))")]
    public class MAdultsClient : OtogiApiClientBase
    {
        private System.Lazy<Newtonsoft.Json.JsonSerializerSettings> jsonSerializerSettings = new System.Lazy<Newtonsoft.Json.JsonSerializerSettings>(() =>
        {
            var settings = new Newtonsoft.Json.JsonSerializerSettings();
            return settings;
        });


        public System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<MonsterAdultSceneViewModel>>> GetAltViewableRootMMonsterIdsAsync()
        {
            return GetAltViewableRootMMonsterIdsAsync(System.Threading.CancellationToken.None);
        }

        /// <returns>成功</returns>
        public async System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<MonsterAdultSceneViewModel>>> GetAltViewableRootMMonsterIdsAsync(System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/MAdults/AltViewableRootMMonsterIds");

            var method_ = BestHTTP.HTTPMethods.Get;
            var requestState_ = new RequestState { RequestStartedAt = System.DateTime.UtcNow, Method = method_, Url = urlBuilder_.ToString() };
            var parameters_ = new RequestParameters { ApproximateSize = null, AuthToken = Token };
            byte[] content_ = null;
            RaiseOnRequest();
            var report_ = await UniRx.TaskObservableExtensions.ToTask<RequestProgressReport>(NetworkConnectionManager.MakeRequest(requestState_.Url, method_, content_, parameters_, RequestOptions.None));
            var response_ = report_.request.Response;
            RaiseOnResponse(report_.request, requestState_, response_);
            var result_ = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.List<MonsterAdultSceneViewModel>>(response_.DataAsText);
            return new SwaggerResponse<System.Collections.Generic.List<MonsterAdultSceneViewModel>>(response_.StatusCode.ToString(), response_.Headers, result_);
        }

        public System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<SpiritAdultSceneInfo>>> GetAltViewableRootMSpiritIdsAsync()
        {
            return GetAltViewableRootMSpiritIdsAsync(System.Threading.CancellationToken.None);
        }

        public async System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<SpiritAdultSceneInfo>>> GetAltViewableRootMSpiritIdsAsync(System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/MAdults/AltViewableRootMSpiritIds");

            var method_ = BestHTTP.HTTPMethods.Get;
            var requestState_ = new RequestState { RequestStartedAt = System.DateTime.UtcNow, Method = method_, Url = urlBuilder_.ToString() };
            var parameters_ = new RequestParameters { ApproximateSize = null, AuthToken = Token };
            byte[] content_ = null;
            RaiseOnRequest();
            var report_ = await UniRx.TaskObservableExtensions.ToTask<RequestProgressReport>(NetworkConnectionManager.MakeRequest(requestState_.Url, method_, content_, parameters_, RequestOptions.None));
            var response_ = report_.request.Response;
            RaiseOnResponse(report_.request, requestState_, response_);
            var result_ = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.List<SpiritAdultSceneInfo>>(response_.DataAsText);
            return new SwaggerResponse<System.Collections.Generic.List<SpiritAdultSceneInfo>>(response_.StatusCode.ToString(), response_.Headers, result_);
        }

        public System.Threading.Tasks.Task<SwaggerResponse<bool>> PostMonsterChangeFavoriteAsync(int rootMMonsterId)
        {
            return PostMonsterChangeFavoriteAsync(rootMMonsterId, System.Threading.CancellationToken.None);
        }

        public async System.Threading.Tasks.Task<SwaggerResponse<bool>> PostMonsterChangeFavoriteAsync(int rootMMonsterId, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/MAdults/Monster/ChangeFavorite/{rootMMonsterId}");
            urlBuilder_.Replace("{rootMMonsterId}", System.Uri.EscapeDataString(ConvertToString(rootMMonsterId, System.Globalization.CultureInfo.InvariantCulture)));

            var method_ = BestHTTP.HTTPMethods.Post;
            var requestState_ = new RequestState { RequestStartedAt = System.DateTime.UtcNow, Method = method_, Url = urlBuilder_.ToString() };
            var parameters_ = new RequestParameters { ApproximateSize = null, AuthToken = Token };
            byte[] content_ = null;
            RaiseOnRequest();
            var report_ = await UniRx.TaskObservableExtensions.ToTask<RequestProgressReport>(NetworkConnectionManager.MakeRequest(requestState_.Url, method_, content_, parameters_, RequestOptions.None));
            var response_ = report_.request.Response;
            RaiseOnResponse(report_.request, requestState_, response_);
            var result_ = Newtonsoft.Json.JsonConvert.DeserializeObject<bool>(response_.DataAsText);
            return new SwaggerResponse<bool>(response_.StatusCode.ToString(), response_.Headers, result_);
        }

        public System.Threading.Tasks.Task<SwaggerResponse<bool>> PostSpiritChangeFavoriteAsync(int rootMSpiritId)
        {
            return PostSpiritChangeFavoriteAsync(rootMSpiritId, System.Threading.CancellationToken.None);
        }

        public async System.Threading.Tasks.Task<SwaggerResponse<bool>> PostSpiritChangeFavoriteAsync(int rootMSpiritId, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/MAdults/Spirit/ChangeFavorite/{rootMSpiritId}");
            urlBuilder_.Replace("{rootMSpiritId}", System.Uri.EscapeDataString(ConvertToString(rootMSpiritId, System.Globalization.CultureInfo.InvariantCulture)));

            var method_ = BestHTTP.HTTPMethods.Post;
            var requestState_ = new RequestState { RequestStartedAt = System.DateTime.UtcNow, Method = method_, Url = urlBuilder_.ToString() };
            var parameters_ = new RequestParameters { ApproximateSize = null, AuthToken = Token };
            byte[] content_ = null;
            RaiseOnRequest();
            var report_ = await UniRx.TaskObservableExtensions.ToTask<RequestProgressReport>(NetworkConnectionManager.MakeRequest(requestState_.Url, method_, content_, parameters_, RequestOptions.None));
            var response_ = report_.request.Response;
            RaiseOnResponse(report_.request, requestState_, response_);
            var result_ = Newtonsoft.Json.JsonConvert.DeserializeObject<bool>(response_.DataAsText);
            return new SwaggerResponse<bool>(response_.StatusCode.ToString(), response_.Headers, result_);
        }

        public System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<MAdultEpisodeSelectViewModel>>> GetVieableEpisodeListAsync(int rootMMonsterId)
        {
            return GetVieableEpisodeListAsync(rootMMonsterId, System.Threading.CancellationToken.None);
        }

        public async System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<MAdultEpisodeSelectViewModel>>> GetVieableEpisodeListAsync(int rootMMonsterId, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/MAdults/VieableEpisodeList/{rootMMonsterId}");
            urlBuilder_.Replace("{rootMMonsterId}", System.Uri.EscapeDataString(ConvertToString(rootMMonsterId, System.Globalization.CultureInfo.InvariantCulture)));

            var method_ = BestHTTP.HTTPMethods.Get;
            var requestState_ = new RequestState { RequestStartedAt = System.DateTime.UtcNow, Method = method_, Url = urlBuilder_.ToString() };
            var parameters_ = new RequestParameters { ApproximateSize = null, AuthToken = Token };
            byte[] content_ = null;
            RaiseOnRequest();
            var report_ = await UniRx.TaskObservableExtensions.ToTask<RequestProgressReport>(NetworkConnectionManager.MakeRequest(requestState_.Url, method_, content_, parameters_, RequestOptions.None));
            var response_ = report_.request.Response;
            RaiseOnResponse(report_.request, requestState_, response_);
            var result_ = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.List<MAdultEpisodeSelectViewModel>>(response_.DataAsText);
            return new SwaggerResponse<System.Collections.Generic.List<MAdultEpisodeSelectViewModel>>(response_.StatusCode.ToString(), response_.Headers, result_);
        }

        public System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<MAdultEpisodeSelectViewModel>>> GetViewableSpiritEpisodeListAsync(int rootMSpiritId)
        {
            return GetViewableSpiritEpisodeListAsync(rootMSpiritId, System.Threading.CancellationToken.None);
        }

        public async System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<MAdultEpisodeSelectViewModel>>> GetViewableSpiritEpisodeListAsync(int rootMSpiritId, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/MAdults/SpiritMAdults/viewableEpisodeList/{rootMSpiritId}");
            urlBuilder_.Replace("{rootMSpiritId}", System.Uri.EscapeDataString(ConvertToString(rootMSpiritId, System.Globalization.CultureInfo.InvariantCulture)));

            var method_ = BestHTTP.HTTPMethods.Get;
            var requestState_ = new RequestState { RequestStartedAt = System.DateTime.UtcNow, Method = method_, Url = urlBuilder_.ToString() };
            var parameters_ = new RequestParameters { ApproximateSize = null, AuthToken = Token };
            byte[] content_ = null;
            RaiseOnRequest();
            var report_ = await UniRx.TaskObservableExtensions.ToTask<RequestProgressReport>(NetworkConnectionManager.MakeRequest(requestState_.Url, method_, content_, parameters_, RequestOptions.None));
            var response_ = report_.request.Response;
            RaiseOnResponse(report_.request, requestState_, response_);
            var result_ = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.List<MAdultEpisodeSelectViewModel>>(response_.DataAsText);
            return new SwaggerResponse<System.Collections.Generic.List<MAdultEpisodeSelectViewModel>>(response_.StatusCode.ToString(), response_.Headers, result_);
        }

        public System.Threading.Tasks.Task<SwaggerResponse<int>> GetNextAdultSceneAsync(int mSceneId)
        {
            return GetNextAdultSceneAsync(mSceneId, System.Threading.CancellationToken.None);
        }

        public async System.Threading.Tasks.Task<SwaggerResponse<int>> GetNextAdultSceneAsync(int mSceneId, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/MAdults/NextAdultScene/{mSceneId}");
            urlBuilder_.Replace("{mSceneId}", System.Uri.EscapeDataString(ConvertToString(mSceneId, System.Globalization.CultureInfo.InvariantCulture)));

            var method_ = BestHTTP.HTTPMethods.Get;
            var requestState_ = new RequestState { RequestStartedAt = System.DateTime.UtcNow, Method = method_, Url = urlBuilder_.ToString() };
            var parameters_ = new RequestParameters { ApproximateSize = null, AuthToken = Token };
            byte[] content_ = null;
            RaiseOnRequest();
            var report_ = await UniRx.TaskObservableExtensions.ToTask<RequestProgressReport>(NetworkConnectionManager.MakeRequest(requestState_.Url, method_, content_, parameters_, RequestOptions.None));
            var response_ = report_.request.Response;
            RaiseOnResponse(report_.request, requestState_, response_);
            var result_ = Newtonsoft.Json.JsonConvert.DeserializeObject<int>(response_.DataAsText);
            return new SwaggerResponse<int>(response_.StatusCode.ToString(), response_.Headers, result_);
        }

        public System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<MSceneAdultFlowSendGiftResultViewModel>>> GetSendGiftAsync(int mSceneAdultFlowId)
        {
            return GetSendGiftAsync(mSceneAdultFlowId, System.Threading.CancellationToken.None);
        }

        public async System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<MSceneAdultFlowSendGiftResultViewModel>>> GetSendGiftAsync(int mSceneAdultFlowId, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/MSceneAdultFlow/SendGift/{mSceneAdultFlowId}");
            urlBuilder_.Replace("{mSceneAdultFlowId}", System.Uri.EscapeDataString(ConvertToString(mSceneAdultFlowId, System.Globalization.CultureInfo.InvariantCulture)));

            var method_ = BestHTTP.HTTPMethods.Get;
            var requestState_ = new RequestState { RequestStartedAt = System.DateTime.UtcNow, Method = method_, Url = urlBuilder_.ToString() };
            var parameters_ = new RequestParameters { ApproximateSize = null, AuthToken = Token };
            byte[] content_ = null;
            RaiseOnRequest();
            var report_ = await UniRx.TaskObservableExtensions.ToTask<RequestProgressReport>(NetworkConnectionManager.MakeRequest(requestState_.Url, method_, content_, parameters_, RequestOptions.None));
            var response_ = report_.request.Response;
            RaiseOnResponse(report_.request, requestState_, response_);
            var result_ = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.List<MSceneAdultFlowSendGiftResultViewModel>>(response_.DataAsText);
            return new SwaggerResponse<System.Collections.Generic.List<MSceneAdultFlowSendGiftResultViewModel>>(response_.StatusCode.ToString(), response_.Headers, result_);
        }

        public System.Threading.Tasks.Task<SwaggerResponse<MAdultViewModel>> GetMonsterMAdultsAsync(int mAdultId)
        {
            return GetMonsterMAdultsAsync(mAdultId, System.Threading.CancellationToken.None);
        }

        public async System.Threading.Tasks.Task<SwaggerResponse<MAdultViewModel>> GetMonsterMAdultsAsync(int mAdultId, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/MAdults/MonsterMAdults/{mAdultId}");
            urlBuilder_.Replace("{mAdultId}", System.Uri.EscapeDataString(ConvertToString(mAdultId, System.Globalization.CultureInfo.InvariantCulture)));

            var method_ = BestHTTP.HTTPMethods.Get;
            var requestState_ = new RequestState { RequestStartedAt = System.DateTime.UtcNow, Method = method_, Url = urlBuilder_.ToString() };
            var parameters_ = new RequestParameters { ApproximateSize = null, AuthToken = Token };
            byte[] content_ = null;
            RaiseOnRequest();
            var report_ = await UniRx.TaskObservableExtensions.ToTask<RequestProgressReport>(NetworkConnectionManager.MakeRequest(requestState_.Url, method_, content_, parameters_, RequestOptions.None));
            var response_ = report_.request.Response;
            RaiseOnResponse(report_.request, requestState_, response_);
            var result_ = Newtonsoft.Json.JsonConvert.DeserializeObject<MAdultViewModel>(response_.DataAsText);
            return new SwaggerResponse<MAdultViewModel>(response_.StatusCode.ToString(), response_.Headers, result_);
        }

        public System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<MAdultEpisodeSelectViewModel>>> GetSpecialEpisodeListAsync()
        {
            return GetSpecialEpisodeListAsync(System.Threading.CancellationToken.None);
        }

        public async System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<MAdultEpisodeSelectViewModel>>> GetSpecialEpisodeListAsync(System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/MAdults/VieableEpisodeList/1");

            var method_ = BestHTTP.HTTPMethods.Get;
            var requestState_ = new RequestState { RequestStartedAt = System.DateTime.UtcNow, Method = method_, Url = urlBuilder_.ToString() };
            var parameters_ = new RequestParameters { ApproximateSize = null, AuthToken = Token };
            byte[] content_ = null;
            RaiseOnRequest();
            var report_ = await UniRx.TaskObservableExtensions.ToTask<RequestProgressReport>(NetworkConnectionManager.MakeRequest(requestState_.Url, method_, content_, parameters_, RequestOptions.None));
            var response_ = report_.request.Response;
            RaiseOnResponse(report_.request, requestState_, response_);
            var result_ = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.List<MAdultEpisodeSelectViewModel>>(response_.DataAsText);
            return new SwaggerResponse<System.Collections.Generic.List<MAdultEpisodeSelectViewModel>>(response_.StatusCode.ToString(), response_.Headers, result_);
        }
        public System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<MAdultEpisodeSelectViewModel>>> GetSpiritSpecialEpisodeListAsync()
        {
            return GetSpiritSpecialEpisodeListAsync(System.Threading.CancellationToken.None);
        }

        public async System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<MAdultEpisodeSelectViewModel>>> GetSpiritSpecialEpisodeListAsync(System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/MAdults/SpiritMAdults/specialEpisodeList");

            var method_ = BestHTTP.HTTPMethods.Get;
            var requestState_ = new RequestState { RequestStartedAt = System.DateTime.UtcNow, Method = method_, Url = urlBuilder_.ToString() };
            var parameters_ = new RequestParameters { ApproximateSize = null, AuthToken = Token };
            byte[] content_ = null;
            RaiseOnRequest();
            var report_ = await UniRx.TaskObservableExtensions.ToTask<RequestProgressReport>(NetworkConnectionManager.MakeRequest(requestState_.Url, method_, content_, parameters_, RequestOptions.None));
            var response_ = report_.request.Response;
            RaiseOnResponse(report_.request, requestState_, response_);
            var result_ = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.List<MAdultEpisodeSelectViewModel>>(response_.DataAsText);
            return new SwaggerResponse<System.Collections.Generic.List<MAdultEpisodeSelectViewModel>>(response_.StatusCode.ToString(), response_.Headers, result_);
        }

        private string ConvertToString(object value, System.Globalization.CultureInfo cultureInfo)
        {
            if (value is System.Enum)
            {
                string name = System.Enum.GetName(value.GetType(), value);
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
                return System.Convert.ToBase64String((byte[])value);
            }
            else if (value.GetType().IsArray)
            {
                var array = System.Linq.Enumerable.OfType<object>((System.Array)value);
                return string.Join(",", System.Linq.Enumerable.Select(array, o => ConvertToString(o, cultureInfo)));
            }

            return System.Convert.ToString(value, cultureInfo);
        }
    }
}
