using Otogi;
using Otogi.ApiClients;
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using UniRx;

namespace Albevio.ApiClients {

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "11.17.19.0 (NJsonSchema v9.10.62.0 (Newtonsoft.Json v11.0.0.0))")]
    public class UFriendsClient : OtogiApiClientBase
    {
        private System.Lazy<Newtonsoft.Json.JsonSerializerSettings> jsonSerializerSettings;

        public UFriendsClient()
        {
            jsonSerializerSettings = new System.Lazy<Newtonsoft.Json.JsonSerializerSettings>(() => {
                var settings = new Newtonsoft.Json.JsonSerializerSettings();
                return settings;
            });
        }

        /// <summary>delete</summary>
        /// <returns>OK</returns>
        public System.Threading.Tasks.Task<SwaggerResponse<bool>> DeleteRemoveAsync(int targetUUserId)
        {
            return DeleteRemoveAsync(targetUUserId, System.Threading.CancellationToken.None);
        }
    /// <summary>delete</summary>
        /// <returns>OK</returns>
        public async System.Threading.Tasks.Task<SwaggerResponse<bool>> DeleteRemoveAsync(int targetUUserId, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/UFriend/Remove/{targetUUserId}");
            urlBuilder_.Replace("{targetUUserId}", System.Uri.EscapeDataString(ConvertToString(targetUUserId, System.Globalization.CultureInfo.InvariantCulture)));

            var urlmethod = BestHTTP.HTTPMethods.Post;
            var url = urlBuilder_.ToString();
            var requestState = new RequestState {RequestStartedAt = DateTime.UtcNow, Method = urlmethod, Url = url};

            var requestParameters = new RequestParameters() {ApproximateSize = null, AuthToken = Token};
            byte[] PostData = null;

            RaiseOnRequest();
            
            var responseReport = await NetworkConnectionManager.MakeRequest(requestState.Url, urlmethod, PostData, requestParameters, RequestOptions.None).ToTask();
            var response = responseReport.request.Response;
            
            RaiseOnResponse(responseReport.request, requestState, response);

            var objectResponse_ = JsonConvert.DeserializeObject<bool>(response.DataAsText);
            
            return new SwaggerResponse<bool>(response.StatusCode.ToString(), response.Headers, objectResponse_);
    }

        /// <summary>get</summary>
        /// <returns>OK</returns>
        public System.Threading.Tasks.Task<SwaggerResponse<bool>> GetIsFriendAsync(int targetUUserId)
        {
            return GetIsFriendAsync(targetUUserId, System.Threading.CancellationToken.None);
        }
    /// <summary>get</summary>
        /// <returns>OK</returns>
        public async System.Threading.Tasks.Task<SwaggerResponse<bool>> GetIsFriendAsync(int targetUUserId, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/UFriend/IsFriend/{targetUUserId}");
            urlBuilder_.Replace("{targetUUserId}", System.Uri.EscapeDataString(ConvertToString(targetUUserId, System.Globalization.CultureInfo.InvariantCulture)));

            var urlmethod = BestHTTP.HTTPMethods.Get;
            var url = urlBuilder_.ToString();
            var requestState = new RequestState {RequestStartedAt = DateTime.UtcNow, Method = urlmethod, Url = url};

            var requestParameters = new RequestParameters() {ApproximateSize = null, AuthToken = Token};
            byte[] PostData = null;

            RaiseOnRequest();
            
            var responseReport = await NetworkConnectionManager.MakeRequest(requestState.Url, urlmethod, PostData, requestParameters, RequestOptions.None).ToTask();
            var response = responseReport.request.Response;
            
            RaiseOnResponse(responseReport.request, requestState, response);

            var objectResponse_ = JsonConvert.DeserializeObject<bool>(response.DataAsText);
            
            return new SwaggerResponse<bool>(response.StatusCode.ToString(), response.Headers, objectResponse_);
    }

        /// <summary>get</summary>
        /// <returns>OK</returns>
        public System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<UFriendViewModel>>> GetUFriendAsync()
        {
            return GetUFriendAsync(System.Threading.CancellationToken.None);
        }
    /// <summary>get</summary>
        /// <returns>OK</returns>
        public async System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<UFriendViewModel>>> GetUFriendAsync(System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/UFriend");

            var urlmethod = BestHTTP.HTTPMethods.Get;
            var url = urlBuilder_.ToString();
            var requestState = new RequestState {RequestStartedAt = DateTime.UtcNow, Method = urlmethod, Url = url};

            var requestParameters = new RequestParameters() {ApproximateSize = null, AuthToken = Token};
            byte[] PostData = null;

            RaiseOnRequest();
            
            var responseReport = await NetworkConnectionManager.MakeRequest(requestState.Url, urlmethod, PostData, requestParameters, RequestOptions.None).ToTask();
            var response = responseReport.request.Response;
            
            RaiseOnResponse(responseReport.request, requestState, response);

            var objectResponse_ = JsonConvert.DeserializeObject<System.Collections.Generic.List<UFriendViewModel>>(response.DataAsText);
            
            return new SwaggerResponse<System.Collections.Generic.List<UFriendViewModel>>(response.StatusCode.ToString(), response.Headers, objectResponse_);
    }

        /// <summary>search</summary>
        /// <returns>OK</returns>
        public System.Threading.Tasks.Task<SwaggerResponse<UFriendDetailViewModel>> GetUFriendSerchAsync(int targetUUserId)
        {
            return GetUFriendSerchAsync(targetUUserId, System.Threading.CancellationToken.None);
        }
    /// <summary>search</summary>
        /// <returns>OK</returns>
        public async System.Threading.Tasks.Task<SwaggerResponse<UFriendDetailViewModel>> GetUFriendSerchAsync(int targetUUserId, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/UFriend/Detail/{targetUUserId}");
            urlBuilder_.Replace("{targetUUserId}", System.Uri.EscapeDataString(ConvertToString(targetUUserId, System.Globalization.CultureInfo.InvariantCulture)));

        var urlmethod = BestHTTP.HTTPMethods.Get;
        var url = urlBuilder_.ToString();
        var requestState = new RequestState {RequestStartedAt = DateTime.UtcNow, Method = urlmethod, Url = url};

        var requestParameters = new RequestParameters() {ApproximateSize = null, AuthToken = Token};
        byte[] PostData = null;

        RaiseOnRequest();

        var responseReport = await NetworkConnectionManager.MakeRequest(requestState.Url, urlmethod, PostData, requestParameters, RequestOptions.None).ToTask();
        var response = responseReport.request.Response;

        RaiseOnResponse(responseReport.request, requestState, response);

            var objectResponse_ = JsonConvert.DeserializeObject<UFriendDetailViewModel>(response.DataAsText);
            
            return new SwaggerResponse<UFriendDetailViewModel>(response.StatusCode.ToString(), response.Headers, objectResponse_);
    }

        /// <summary>search</summary>
        /// <returns>OK</returns>
        public System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<UFriendDetailViewModel>>> SearchFriendsAsync(System.Collections.Generic.IEnumerable<int> userId)
        {
            return SearchFriendsAsync(userId, System.Threading.CancellationToken.None);
        }
    /// <summary>search</summary>
        /// <returns>OK</returns>
        public async System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<UFriendDetailViewModel>>> SearchFriendsAsync(System.Collections.Generic.IEnumerable<int> userId, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/UFriend/search?");
            if (userId != null)
            {
                foreach (var item_ in userId)
                    urlBuilder_.Append(System.Uri.EscapeDataString("userId") + "=").Append(System.Uri.EscapeDataString(ConvertToString(item_, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
            }
            urlBuilder_.Length--;

            var urlmethod = BestHTTP.HTTPMethods.Get;
            var url = urlBuilder_.ToString();
            var requestState = new RequestState {RequestStartedAt = DateTime.UtcNow, Method = urlmethod, Url = url};

            var requestParameters = new RequestParameters() {ApproximateSize = null, AuthToken = Token};
            byte[] PostData = null;

            RaiseOnRequest();
            
            var responseReport = await NetworkConnectionManager.MakeRequest(requestState.Url, urlmethod, PostData, requestParameters, RequestOptions.None).ToTask();
            var response = responseReport.request.Response;
            
            RaiseOnResponse(responseReport.request, requestState, response);

            var objectResponse_ = JsonConvert.DeserializeObject<System.Collections.Generic.List<UFriendDetailViewModel>>(response.DataAsText);
            
            var status = response.StatusCode;
            return new SwaggerResponse<System.Collections.Generic.List<UFriendDetailViewModel>>(status.ToString(), response.Headers, objectResponse_);
    }

        /// <summary>get</summary>
        /// <returns>OK</returns>
        public System.Threading.Tasks.Task<SwaggerResponse<UDeckViewModel>> GetDeckAsync(int uUserId, int position)
        {
            return GetDeckAsync(uUserId, position, System.Threading.CancellationToken.None);
        }
    /// <summary>get</summary>
        /// <returns>OK</returns>
        public async System.Threading.Tasks.Task<SwaggerResponse<UDeckViewModel>> GetDeckAsync(int uUserId, int position, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/UFriend/Deck/{uUserId}/{position}");
            urlBuilder_.Replace("{uUserId}", System.Uri.EscapeDataString(ConvertToString(uUserId, System.Globalization.CultureInfo.InvariantCulture)));
            urlBuilder_.Replace("{position}", System.Uri.EscapeDataString(ConvertToString(position, System.Globalization.CultureInfo.InvariantCulture)));

            var urlmethod = BestHTTP.HTTPMethods.Get;
            var url = urlBuilder_.ToString();
            var requestState = new RequestState {RequestStartedAt = DateTime.UtcNow, Method = urlmethod, Url = url};

            var requestParameters = new RequestParameters() {ApproximateSize = null, AuthToken = Token};
            byte[] PostData = null;

            RaiseOnRequest();
            
            var responseReport = await NetworkConnectionManager.MakeRequest(requestState.Url, urlmethod, PostData, requestParameters, RequestOptions.None).ToTask();
            var response = responseReport.request.Response;
            
            RaiseOnResponse(responseReport.request, requestState, response);

            var objectResponse_ = JsonConvert.DeserializeObject<UDeckViewModel>(response.DataAsText);
            
            return new SwaggerResponse<UDeckViewModel>(response.StatusCode.ToString(), response.Headers, objectResponse_);
    }

        /// <summary>get</summary>
        /// <returns>OK</returns>
        public System.Threading.Tasks.Task<SwaggerResponse<FriendCountViewModel>> GetFriendCountsAsync()
        {
            return GetFriendCountsAsync(System.Threading.CancellationToken.None);
        }
    /// <summary>get</summary>
        /// <returns>OK</returns>
        public async System.Threading.Tasks.Task<SwaggerResponse<FriendCountViewModel>> GetFriendCountsAsync(System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/UFriend/count");

            var urlmethod = BestHTTP.HTTPMethods.Get;
            var url = urlBuilder_.ToString();
            var requestState = new RequestState {RequestStartedAt = DateTime.UtcNow, Method = urlmethod, Url = url};

            var requestParameters = new RequestParameters() {ApproximateSize = null, AuthToken = Token};
            byte[] PostData = null;

            RaiseOnRequest();
            
            var responseReport = await NetworkConnectionManager.MakeRequest(requestState.Url, urlmethod, PostData, requestParameters, RequestOptions.None).ToTask();
            var response = responseReport.request.Response;
            
            RaiseOnResponse(responseReport.request, requestState, response);

            var objectResponse_ = JsonConvert.DeserializeObject<FriendCountViewModel>(response.DataAsText);
            
            return new SwaggerResponse<FriendCountViewModel>(response.StatusCode.ToString(), response.Headers, objectResponse_);
    }

        /// <summary>delete</summary>
        /// <returns>OK</returns>
        public System.Threading.Tasks.Task<SwaggerResponse<bool>> RemoveAsync(System.Collections.Generic.IEnumerable<int> targetUUserIds)
        {
            return RemoveAsync(targetUUserIds, System.Threading.CancellationToken.None);
        }
    /// <summary>delete</summary>
        /// <returns>OK</returns>
        public async System.Threading.Tasks.Task<SwaggerResponse<bool>> RemoveAsync(System.Collections.Generic.IEnumerable<int> targetUUserIds, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/UFriend/remove");

            var urlmethod = BestHTTP.HTTPMethods.Post;
            var url = urlBuilder_.ToString();
            var requestState = new RequestState {RequestStartedAt = DateTime.UtcNow, Method = urlmethod, Url = url};

            var requestParameters = new RequestParameters() {ApproximateSize = null, AuthToken = Token};
            byte[] PostData = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(targetUUserIds, jsonSerializerSettings.Value));

            RaiseOnRequest();
            
            var responseReport = await NetworkConnectionManager.MakeRequest(requestState.Url, urlmethod, PostData, requestParameters, RequestOptions.None).ToTask();
            var response = responseReport.request.Response;
            
            RaiseOnResponse(responseReport.request, requestState, response);

            var objectResponse_ = JsonConvert.DeserializeObject<bool>(response.DataAsText);
            
            return new SwaggerResponse<bool>(response.StatusCode.ToString(), response.Headers, objectResponse_);
    }

        private string ConvertToString(object value, System.Globalization.CultureInfo cultureInfo)
        {
            if (value is System.Enum) {
                string name = System.Enum.GetName(value.GetType(), value);
                if (name != null) {
                    var field = System.Reflection.IntrospectionExtensions.GetTypeInfo(value.GetType()).GetDeclaredField(name);
                    if (field != null) {
                        var attribute = System.Reflection.CustomAttributeExtensions.GetCustomAttribute(field, typeof(System.Runtime.Serialization.EnumMemberAttribute)) 
                            as System.Runtime.Serialization.EnumMemberAttribute;
                        if (attribute != null) {
                            return attribute.Value;
                        }
                    }
                }
            }
            else if (value is byte[])
            {
                return System.Convert.ToBase64String((byte[]) value);
            }
            else if (value.GetType().IsArray) {
                var array = System.Linq.Enumerable.OfType<object>((System.Array) value);
                return string.Join(",", System.Linq.Enumerable.Select(array, o => ConvertToString(o, cultureInfo)));
            }
    
            return System.Convert.ToString(value, cultureInfo);
        }
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "11.17.19.0 (NJsonSchema v9.10.62.0 (Newtonsoft.Json v11.0.0.0))")]
    public class UGachasClient : OtogiApiClientBase
    {
        private System.Lazy<Newtonsoft.Json.JsonSerializerSettings> jsonSerializerSettings;

        public UGachasClient()
        {
            jsonSerializerSettings = new System.Lazy<Newtonsoft.Json.JsonSerializerSettings>(() => {
                var settings = new Newtonsoft.Json.JsonSerializerSettings();
                return settings;
            });
        }

        /// <summary>ガチャ一覧取得</summary>
        /// <returns>OK</returns>
        public System.Threading.Tasks.Task<SwaggerResponse<GachaListViewModel>> GetActiveGachasAsync(IncludeGachaTypes? include)
        {
            return GetActiveGachasAsync(include, System.Threading.CancellationToken.None);
        }
    /// <summary>ガチャ一覧取得</summary>
        /// <returns>OK</returns>
        public async System.Threading.Tasks.Task<SwaggerResponse<GachaListViewModel>> GetActiveGachasAsync(IncludeGachaTypes? include, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/UGachas?");
            if (include != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString("include") + "=").Append(System.Uri.EscapeDataString(ConvertToString(include, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
            }
            urlBuilder_.Length--;

            var urlmethod = BestHTTP.HTTPMethods.Get;
            var url = urlBuilder_.ToString();
            var requestState = new RequestState {RequestStartedAt = DateTime.UtcNow, Method = urlmethod, Url = url};

            var requestParameters = new RequestParameters() {ApproximateSize = null, AuthToken = Token};
            byte[] PostData = null;

            RaiseOnRequest();
            
            var responseReport = await NetworkConnectionManager.MakeRequest(requestState.Url, urlmethod, PostData, requestParameters, RequestOptions.None).ToTask();
            var response = responseReport.request.Response;
            
            RaiseOnResponse(responseReport.request, requestState, response);

            var objectResponse_ = JsonConvert.DeserializeObject<GachaListViewModel>(response.DataAsText);
            
            var status = response.StatusCode;
            return new SwaggerResponse<GachaListViewModel>(status.ToString(), response.Headers, objectResponse_);
    }

        /// <summary>ガチャ詳細取得</summary>
        /// <returns>OK</returns>
        public System.Threading.Tasks.Task<SwaggerResponse<GachaInfoViewModel>> GetGachaDetailsAsync(int gachaId)
        {
            return GetGachaDetailsAsync(gachaId, System.Threading.CancellationToken.None);
        }
    /// <summary>ガチャ詳細取得</summary>
        /// <returns>OK</returns>
        public async System.Threading.Tasks.Task<SwaggerResponse<GachaInfoViewModel>> GetGachaDetailsAsync(int gachaId, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/UGachas/{gachaId}");
            urlBuilder_.Replace("{gachaId}", System.Uri.EscapeDataString(ConvertToString(gachaId, System.Globalization.CultureInfo.InvariantCulture)));

            var urlmethod = BestHTTP.HTTPMethods.Get;
            var url = urlBuilder_.ToString();
            var requestState = new RequestState {RequestStartedAt = DateTime.UtcNow, Method = urlmethod, Url = url};

            var requestParameters = new RequestParameters() {ApproximateSize = null, AuthToken = Token};
            byte[] PostData = null;

            RaiseOnRequest();
            
            var responseReport = await NetworkConnectionManager.MakeRequest(requestState.Url, urlmethod, PostData, requestParameters, RequestOptions.None).ToTask();
            var response = responseReport.request.Response;
            
            RaiseOnResponse(responseReport.request, requestState, response);

            var objectResponse_ = JsonConvert.DeserializeObject<GachaInfoViewModel>(response.DataAsText);
            
            return new SwaggerResponse<GachaInfoViewModel>(response.StatusCode.ToString(), response.Headers, objectResponse_);
    }

        /// <summary>ガチャを回す</summary>
        /// <returns>OK</returns>
        public System.Threading.Tasks.Task<SwaggerResponse<GachaResultViewModel>> DoRollGachaAsync(int gachaId, int gachaDetailsId)
        {
            return DoRollGachaAsync(gachaId, gachaDetailsId, System.Threading.CancellationToken.None);
        }
    /// <summary>ガチャを回す</summary>
        /// <returns>OK</returns>
        public async System.Threading.Tasks.Task<SwaggerResponse<GachaResultViewModel>> DoRollGachaAsync(int gachaId, int gachaDetailsId, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/UGachas/{gachaId}/roll/{gachaDetailsId}");
            urlBuilder_.Replace("{gachaId}", System.Uri.EscapeDataString(ConvertToString(gachaId, System.Globalization.CultureInfo.InvariantCulture)));
            urlBuilder_.Replace("{gachaDetailsId}", System.Uri.EscapeDataString(ConvertToString(gachaDetailsId, System.Globalization.CultureInfo.InvariantCulture)));

            var urlmethod = BestHTTP.HTTPMethods.Post;
            var url = urlBuilder_.ToString();
            var requestState = new RequestState {RequestStartedAt = DateTime.UtcNow, Method = urlmethod, Url = url};

            var requestParameters = new RequestParameters() {ApproximateSize = null, AuthToken = Token};
            byte[] PostData = null;

            RaiseOnRequest();
            
            var responseReport = await NetworkConnectionManager.MakeRequest(requestState.Url, urlmethod, PostData, requestParameters, RequestOptions.None).ToTask();
            var response = responseReport.request.Response;
            
            RaiseOnResponse(responseReport.request, requestState, response);

            var objectResponse_ = JsonConvert.DeserializeObject<GachaResultViewModel>(response.DataAsText);
            
            return new SwaggerResponse<GachaResultViewModel>(response.StatusCode.ToString(), response.Headers, objectResponse_);
    }

        /// <summary>ガチャ引き換え</summary>
        /// <returns>OK</returns>
        public System.Threading.Tasks.Task<SwaggerResponse<GachaResultViewModel>> DoExchangeAsync(int gachaId, int gachaExchangeItemId)
        {
            return DoExchangeAsync(gachaId, gachaExchangeItemId, System.Threading.CancellationToken.None);
        }
    /// <summary>ガチャ引き換え</summary>
        /// <returns>OK</returns>
        public async System.Threading.Tasks.Task<SwaggerResponse<GachaResultViewModel>> DoExchangeAsync(int gachaId, int gachaExchangeItemId, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/UGachas/{gachaId}/exchange/{gachaExchangeItemId}");
            urlBuilder_.Replace("{gachaId}", System.Uri.EscapeDataString(ConvertToString(gachaId, System.Globalization.CultureInfo.InvariantCulture)));
            urlBuilder_.Replace("{gachaExchangeItemId}", System.Uri.EscapeDataString(ConvertToString(gachaExchangeItemId, System.Globalization.CultureInfo.InvariantCulture)));

            var urlmethod = BestHTTP.HTTPMethods.Post;
            var url = urlBuilder_.ToString();
            var requestState = new RequestState {RequestStartedAt = DateTime.UtcNow, Method = urlmethod, Url = url};

            var requestParameters = new RequestParameters() {ApproximateSize = null, AuthToken = Token};
            byte[] PostData = null;

            RaiseOnRequest();
            
            var responseReport = await NetworkConnectionManager.MakeRequest(requestState.Url, urlmethod, PostData, requestParameters, RequestOptions.None).ToTask();
            var response = responseReport.request.Response;
            
            RaiseOnResponse(responseReport.request, requestState, response);

            var objectResponse_ = JsonConvert.DeserializeObject<GachaResultViewModel>(response.DataAsText);
            
            return new SwaggerResponse<GachaResultViewModel>(response.StatusCode.ToString(), response.Headers, objectResponse_);
    }

        /// <summary>スクラッチガチャをこすった時に呼び出す</summary>
        /// <returns>OK</returns>
        public System.Threading.Tasks.Task<SwaggerResponse<GachaResultViewModel>> DoScratchAsync(int gachaId, int order)
        {
            return DoScratchAsync(gachaId, order, System.Threading.CancellationToken.None);
        }
    /// <summary>スクラッチガチャをこすった時に呼び出す</summary>
        /// <returns>OK</returns>
        public async System.Threading.Tasks.Task<SwaggerResponse<GachaResultViewModel>> DoScratchAsync(int gachaId, int order, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/UGachas/{gachaId}/scratch/{order}");
            urlBuilder_.Replace("{gachaId}", System.Uri.EscapeDataString(ConvertToString(gachaId, System.Globalization.CultureInfo.InvariantCulture)));
            urlBuilder_.Replace("{order}", System.Uri.EscapeDataString(ConvertToString(order, System.Globalization.CultureInfo.InvariantCulture)));

            var urlmethod = BestHTTP.HTTPMethods.Post;
            var url = urlBuilder_.ToString();
            var requestState = new RequestState {RequestStartedAt = DateTime.UtcNow, Method = urlmethod, Url = url};

            var requestParameters = new RequestParameters() {ApproximateSize = null, AuthToken = Token};
            byte[] PostData = null;

            RaiseOnRequest();
            
            var responseReport = await NetworkConnectionManager.MakeRequest(requestState.Url, urlmethod, PostData, requestParameters, RequestOptions.None).ToTask();
            var response = responseReport.request.Response;
            
            RaiseOnResponse(responseReport.request, requestState, response);

            var objectResponse_ = JsonConvert.DeserializeObject<GachaResultViewModel>(response.DataAsText);
            
            return new SwaggerResponse<GachaResultViewModel>(response.StatusCode.ToString(), response.Headers, objectResponse_);
    }

        /// <summary>スクラッチガチャリセット</summary>
        /// <returns>OK</returns>
        public System.Threading.Tasks.Task<SwaggerResponse<GachaInfoViewModel>> DoScratchResetAsync(int gachaId)
        {
            return DoScratchResetAsync(gachaId, System.Threading.CancellationToken.None);
        }
    /// <summary>スクラッチガチャリセット</summary>
        /// <returns>OK</returns>
        public async System.Threading.Tasks.Task<SwaggerResponse<GachaInfoViewModel>> DoScratchResetAsync(int gachaId, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/UGachas/{gachaId}/reset/");
            urlBuilder_.Replace("{gachaId}", System.Uri.EscapeDataString(ConvertToString(gachaId, System.Globalization.CultureInfo.InvariantCulture)));

            var urlmethod = BestHTTP.HTTPMethods.Post;
            var url = urlBuilder_.ToString();
            var requestState = new RequestState {RequestStartedAt = DateTime.UtcNow, Method = urlmethod, Url = url};

            var requestParameters = new RequestParameters() {ApproximateSize = null, AuthToken = Token};
            byte[] PostData = null;

            RaiseOnRequest();
            
            var responseReport = await NetworkConnectionManager.MakeRequest(requestState.Url, urlmethod, PostData, requestParameters, RequestOptions.None).ToTask();
            var response = responseReport.request.Response;
            
            RaiseOnResponse(responseReport.request, requestState, response);

            var objectResponse_ = JsonConvert.DeserializeObject<GachaInfoViewModel>(response.DataAsText);
            
            return new SwaggerResponse<GachaInfoViewModel>(response.StatusCode.ToString(), response.Headers, objectResponse_);
    }

        private string ConvertToString(object value, System.Globalization.CultureInfo cultureInfo)
        {
            if (value is System.Enum) {
                string name = System.Enum.GetName(value.GetType(), value);
                if (name != null) {
                    var field = System.Reflection.IntrospectionExtensions.GetTypeInfo(value.GetType()).GetDeclaredField(name);
                    if (field != null) {
                        var attribute = System.Reflection.CustomAttributeExtensions.GetCustomAttribute(field, typeof(System.Runtime.Serialization.EnumMemberAttribute)) 
                            as System.Runtime.Serialization.EnumMemberAttribute;
                        if (attribute != null) {
                            return attribute.Value;
                        }
                    }
                }
            }
            else if (value is byte[])
            {
                return System.Convert.ToBase64String((byte[]) value);
            }
            else if (value.GetType().IsArray) {
                var array = System.Linq.Enumerable.OfType<object>((System.Array) value);
                return string.Join(",", System.Linq.Enumerable.Select(array, o => ConvertToString(o, cultureInfo)));
            }
    
            return System.Convert.ToString(value, cultureInfo);
        }
    }

    #pragma warning restore 1591
}
