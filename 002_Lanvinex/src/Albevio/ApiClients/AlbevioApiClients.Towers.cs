using Otogi;
using Otogi.ApiClients;
namespace Albevio.ApiClients
{
    #pragma warning disable 108 // Disable "CS0108 '{derivedDto}.ToJson()' hides inherited member '{dtoBase}.ToJson()'. Use the new keyword if hiding was intended."
    #pragma warning disable 114 // Disable "CS0114 '{derivedDto}.RaisePropertyChanged(String)' hides inherited member 'dtoBase.RaisePropertyChanged(String)'. To make the current member override that implementation, add the override keyword. Otherwise add the new keyword."
    #pragma warning disable 472 // Disable "CS0472 The result of the expression is always 'false' since a value of type 'Int32' is never equal to 'null' of type 'Int32?'
    #pragma warning disable 162 // Disable "CS0162 Unreachable code"
    #pragma warning disable 168 // Disable "CS0168 Variable 'variable' is declared but never used"
    #pragma warning disable 219 // Disable "CS0219 Variable 'variable' is assigned but its value is never used"
    #pragma warning disable 105 // Disable "CS0105 using directive appeared previously in this namespace"
    #pragma warning disable 1591 // Disable "CS1591 Missing XML comment for publicly visible type or member"

    using System = global::System;
    using UniRx;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "11.17.19.0 (NJsonSchema v9.10.62.0 (Newtonsoft.Json v11.0.0.0))")]
    public class TowersClient : OtogiApiClientBase
    {
        private System.Lazy<Newtonsoft.Json.JsonSerializerSettings> jsonSerializerSettings;

        public TowersClient()
        {
            jsonSerializerSettings = new System.Lazy<Newtonsoft.Json.JsonSerializerSettings>(() =>
            {
                return new Newtonsoft.Json.JsonSerializerSettings();
            });
        }

        /// <summary>
        /// Returns the currently active towers
        /// </summary>
        /// <returns>Success</returns>
        public System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<TowerInfoViewModel>>> GetActiveTowersAsync()
        {
            return GetActiveTowersAsync(System.Threading.CancellationToken.None);
        }

        /// <summary>
        /// Returns the currently active towers
        /// </summary>
        /// <returns>Success</returns>
        public async System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<TowerInfoViewModel>>> GetActiveTowersAsync(System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new global::System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/Towers");
            var url_ = urlBuilder_.ToString();
            var method_ = BestHTTP.HTTPMethods.Get;

            var requestState = new RequestState();
            requestState.RequestStartedAt = System.DateTime.UtcNow;
            requestState.Method = method_;
            requestState.Url = url_;

            var parameters = new RequestParameters();
            parameters.ApproximateSize = null;
            parameters.AuthToken = Token;

            byte[] dataSend = null;

            RaiseOnRequest();

            var x = await NetworkConnectionManager.MakeRequest(requestState.Url, method_, dataSend, parameters, RequestOptions.None).ToTask();
            var response_ = x.request.Response;
            RaiseOnResponse(x.request, requestState, response_);

            var responseData_ = response_.DataAsText;
            var result_ = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.List<TowerInfoViewModel>>(responseData_);
            return new SwaggerResponse<System.Collections.Generic.List<TowerInfoViewModel>>(response_.StatusCode.ToString(), response_.Headers, result_);
        }

        /// <summary>
        /// Returns a specific towers details, including it floors
        /// </summary>
        /// <param name="towerId"></param>
        /// <returns>Success</returns>
        public System.Threading.Tasks.Task<SwaggerResponse<TowerViewModel>> GetTowerDetailsAsync(int towerId)
        {
            return GetTowerDetailsAsync(towerId, System.Threading.CancellationToken.None);
        }

        /// <summary>
        /// Returns a specific towers details, including it floors
        /// </summary>
        /// <param name="towerId"></param>
        /// <returns>Success</returns>
        public async System.Threading.Tasks.Task<SwaggerResponse<TowerViewModel>> GetTowerDetailsAsync(int towerId, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new global::System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/Towers/{towerId}");
            urlBuilder_.Replace("{towerId}", global::System.Uri.EscapeDataString(ConvertToString(towerId, System.Globalization.CultureInfo.InvariantCulture)));

            var url_ = urlBuilder_.ToString();
            var method_ = BestHTTP.HTTPMethods.Get;

            var requestState = new RequestState();
            requestState.RequestStartedAt = System.DateTime.UtcNow;
            requestState.Method = method_;
            requestState.Url = url_;

            var parameters = new RequestParameters();
            parameters.ApproximateSize = null;
            parameters.AuthToken = Token;

            byte[] dataSend = null;

            RaiseOnRequest();

            var x = await NetworkConnectionManager.MakeRequest(requestState.Url, method_, dataSend, parameters, RequestOptions.None).ToTask();
            var response_ = x.request.Response;
            RaiseOnResponse(x.request, requestState, response_);

            var responseData_ = response_.DataAsText;
            var result_ = Newtonsoft.Json.JsonConvert.DeserializeObject<TowerViewModel>(responseData_);
            return new SwaggerResponse<TowerViewModel>(response_.StatusCode.ToString(), response_.Headers, result_);
        }

        /// <summary>
        /// Returns a preview of rivals layout within towers battle
        /// </summary>
        /// <param name="towerId"></param>
        /// <returns>Success</returns>
        public System.Threading.Tasks.Task<SwaggerResponse<TowerRivalsViewModel>> GetTowerRivalsAsync(int towerId)
        {
            return GetTowerRivalsAsync(towerId, System.Threading.CancellationToken.None);
        }

        /// <summary>
        /// Returns a preview of rivals layout within towers battle
        /// </summary>
        /// <param name="towerId"></param>
        /// <returns>Success</returns>
        public async System.Threading.Tasks.Task<SwaggerResponse<TowerRivalsViewModel>> GetTowerRivalsAsync(int towerId, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new global::System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/Towers/{towerId}/rivals");
            urlBuilder_.Replace("{towerId}", global::System.Uri.EscapeDataString(ConvertToString(towerId, System.Globalization.CultureInfo.InvariantCulture)));

            var url_ = urlBuilder_.ToString();
            var method_ = BestHTTP.HTTPMethods.Get;

            var requestState = new RequestState();
            requestState.RequestStartedAt = System.DateTime.UtcNow;
            requestState.Method = method_;
            requestState.Url = url_;

            var parameters = new RequestParameters();
            parameters.ApproximateSize = null;
            parameters.AuthToken = Token;

            byte[] dataSend = null;

            RaiseOnRequest();

            var x = await NetworkConnectionManager.MakeRequest(requestState.Url, method_, dataSend, parameters, RequestOptions.None).ToTask();
            var response_ = x.request.Response;
            RaiseOnResponse(x.request, requestState, response_);

            var responseData_ = response_.DataAsText;
            var result_ = Newtonsoft.Json.JsonConvert.DeserializeObject<TowerRivalsViewModel>(responseData_);
            return new SwaggerResponse<TowerRivalsViewModel>(response_.StatusCode.ToString(), response_.Headers, result_);
        }

        /// <summary>
        /// Refreshes the cache and returns towers rivals
        /// </summary>
        /// <param name="towerId"></param>
        /// <returns>Success</returns>
        public System.Threading.Tasks.Task<SwaggerResponse<TowerRivalsViewModel>> RefreshTowerRivalsAsync(int towerId)
        {
            return RefreshTowerRivalsAsync(towerId, System.Threading.CancellationToken.None);
        }

        /// <summary>
        /// Refreshes the cache and returns towers rivals
        /// </summary>
        /// <param name="towerId"></param>
        /// <returns>Success</returns>
        public async System.Threading.Tasks.Task<SwaggerResponse<TowerRivalsViewModel>> RefreshTowerRivalsAsync(int towerId, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new global::System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/Towers/{towerId}/rivals/refresh");
            urlBuilder_.Replace("{towerId}", global::System.Uri.EscapeDataString(ConvertToString(towerId, System.Globalization.CultureInfo.InvariantCulture)));

            var url_ = urlBuilder_.ToString();
            var method_ = BestHTTP.HTTPMethods.Post;

            var requestState = new RequestState();
            requestState.RequestStartedAt = System.DateTime.UtcNow;
            requestState.Method = method_;
            requestState.Url = url_;

            var parameters = new RequestParameters();
            parameters.ApproximateSize = null;
            parameters.AuthToken = Token;

            byte[] dataSend = null;

            RaiseOnRequest();

            var x = await NetworkConnectionManager.MakeRequest(requestState.Url, method_, dataSend, parameters, RequestOptions.None).ToTask();
            var response_ = x.request.Response;
            RaiseOnResponse(x.request, requestState, response_);

            var responseData_ = response_.DataAsText;
            var result_ = Newtonsoft.Json.JsonConvert.DeserializeObject<TowerRivalsViewModel>(responseData_);
            return new SwaggerResponse<TowerRivalsViewModel>(response_.StatusCode.ToString(), response_.Headers, result_);
        }

        /// <summary>
        /// Starts a tower battle
        /// </summary>
        /// <param name="towerId"></param>
        /// <returns>Success</returns>
        public System.Threading.Tasks.Task<SwaggerResponse<int?>> StartTowerBattleAsync(int towerId, StartTowerBattleModel model)
        {
            return StartTowerBattleAsync(towerId, model, System.Threading.CancellationToken.None);
        }

        /// <summary>
        /// Starts a tower battle
        /// </summary>
        /// <param name="towerId"></param>
        /// <returns>Success</returns>
        public async System.Threading.Tasks.Task<SwaggerResponse<int?>> StartTowerBattleAsync(int towerId, StartTowerBattleModel model, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new global::System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/Towers/{towerId}/start");
            urlBuilder_.Replace("{towerId}", global::System.Uri.EscapeDataString(ConvertToString(towerId, System.Globalization.CultureInfo.InvariantCulture)));

            var url_ = urlBuilder_.ToString();
            var method_ = BestHTTP.HTTPMethods.Post;

            var requestState = new RequestState();
            requestState.RequestStartedAt = System.DateTime.UtcNow;
            requestState.Method = method_;
            requestState.Url = url_;

            var parameters = new RequestParameters();
            parameters.ApproximateSize = null;
            parameters.AuthToken = Token;

            var dataSend = System.Text.Encoding.UTF8.GetBytes(Newtonsoft.Json.JsonConvert.SerializeObject(model, jsonSerializerSettings.Value));

            RaiseOnRequest();

            var x = await NetworkConnectionManager.MakeRequest(requestState.Url, method_, dataSend, parameters, RequestOptions.None).ToTask();
            var response_ = x.request.Response;
            RaiseOnResponse(x.request, requestState, response_);

            var responseData_ = response_.DataAsText;
            var result_ = Newtonsoft.Json.JsonConvert.DeserializeObject<int?>(responseData_);
            return new SwaggerResponse<int?>(response_.StatusCode.ToString(), response_.Headers, result_);
        }

        /// <summary>
        /// Starts a tower battle from a neko battle model
        /// </summary>
        /// <param name="towerId"></param>
        /// <returns>Success</returns>
        public System.Threading.Tasks.Task<SwaggerResponse<BattleInfoViewModel>> StartTowerBattleNekoAsync(int towerId, StartNekoTowerBattleModel model)
        {
            return StartTowerBattleNekoAsync(towerId, model, System.Threading.CancellationToken.None);
        }

        /// <summary>
        /// Starts a tower battle from a neko battle model
        /// </summary>
        /// <param name="towerId"></param>
        /// <returns>Success</returns>
        public async System.Threading.Tasks.Task<SwaggerResponse<BattleInfoViewModel>> StartTowerBattleNekoAsync(int towerId, StartNekoTowerBattleModel model, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new global::System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/Towers/{towerId}/startneko");
            urlBuilder_.Replace("{towerId}", global::System.Uri.EscapeDataString(ConvertToString(towerId, System.Globalization.CultureInfo.InvariantCulture)));

            var url_ = urlBuilder_.ToString();
            var method_ = BestHTTP.HTTPMethods.Post;

            var requestState = new RequestState();
            requestState.RequestStartedAt = System.DateTime.UtcNow;
            requestState.Method = method_;
            requestState.Url = url_;

            var parameters = new RequestParameters();
            parameters.ApproximateSize = null;
            parameters.AuthToken = Token;

            var dataSend = System.Text.Encoding.UTF8.GetBytes(Newtonsoft.Json.JsonConvert.SerializeObject(model, jsonSerializerSettings.Value));

            RaiseOnRequest();

            var x = await NetworkConnectionManager.MakeRequest(requestState.Url, method_, dataSend, parameters, RequestOptions.None).ToTask();
            var response_ = x.request.Response;
            RaiseOnResponse(x.request, requestState, response_);

            var responseData_ = response_.DataAsText;
            var result_ = Newtonsoft.Json.JsonConvert.DeserializeObject<BattleInfoViewModel>(responseData_);
            return new SwaggerResponse<BattleInfoViewModel>(response_.StatusCode.ToString(), response_.Headers, result_);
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
                return System.Convert.ToBase64String((byte[]) value);
            }
            else if (value.GetType().IsArray)
            {
                var array = System.Linq.Enumerable.OfType<object>((System.Array) value);
                return string.Join(",", System.Linq.Enumerable.Select(array, o => ConvertToString(o, cultureInfo)));
            }
            
            return System.Convert.ToString(value, cultureInfo);
        }
    }
}

#pragma warning restore  108
#pragma warning restore  114
#pragma warning restore  472
#pragma warning restore  162
#pragma warning restore  168
#pragma warning restore  219
#pragma warning restore   105
#pragma warning restore 1591
