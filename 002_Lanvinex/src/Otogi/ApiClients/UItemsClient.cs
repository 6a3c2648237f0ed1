using BestHTTP;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using UniRx;

namespace Otogi.ApiClients
{
    using System = global::System;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "11.17.19.0 (NJsonSchema v9.10.62.0 (Newtonsoft.Json v11.0.0.0))")]
    public class UItemsClient : OtogiApiClientBase
    {
        private System.Lazy<Newtonsoft.Json.JsonSerializerSettings> jsonSerializerSettings;

        public UItemsClient()
        {
            jsonSerializerSettings = new System.Lazy<Newtonsoft.Json.JsonSerializerSettings>(() => 
            {
                return new Newtonsoft.Json.JsonSerializerSettings();
            });
        }

        public System.Threading.Tasks.Task<SwaggerResponse<UItemViewModel>> GetUItemAsync(int uItemId)
        {
            return GetUItemAsync(uItemId, System.Threading.CancellationToken.None);
        }

        public async System.Threading.Tasks.Task<SwaggerResponse<UItemViewModel>> GetUItemAsync(int uItemId, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/UItems/{uItemId}");
            urlBuilder_.Replace("{uItemId}", System.Uri.EscapeDataString(ConvertToString(uItemId, System.Globalization.CultureInfo.InvariantCulture)));

            var method = BestHTTP.HTTPMethods.Get;
            var requestState = new RequestState();
            requestState.RequestStartedAt = DateTime.UtcNow;
            requestState.Method = method;
            requestState.Url = urlBuilder_.ToString();

            var connectionParams = new RequestParameters();
            connectionParams.ApproximateSize = null;
            connectionParams.AuthToken = Token;
            byte[] postOrPutPayload = null;

            RaiseOnRequest();

            var t = NetworkConnectionManager.MakeRequest(requestState.Url, method, postOrPutPayload, connectionParams, RequestOptions.None).ToTask();
            await t;

            var response_ = t.Result.request.Response;
            RaiseOnResponse(t.Result.request, requestState, response_);

            var result_ = Newtonsoft.Json.JsonConvert.DeserializeObject<UItemViewModel>(response_.DataAsText);
            return new SwaggerResponse<UItemViewModel>(((int)response_.StatusCode).ToString(), response_.Headers, result_);
        }

        public System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<UItemViewModel>>> SearchUItemAsync(System.Collections.Generic.IEnumerable<int> mItemId)
        {
            return SearchUItemAsync(mItemId, System.Threading.CancellationToken.None);
        }

        public async System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<UItemViewModel>>> SearchUItemAsync(System.Collections.Generic.IEnumerable<int> mItemId, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/UItems/search?");
            if (mItemId != null) {
                foreach (var item_ in mItemId) {
                    urlBuilder_.Append(System.Uri.EscapeDataString("mItemId") + "=").Append(System.Uri.EscapeDataString(ConvertToString(item_, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
                }
            }

            urlBuilder_.Length--;

            var method = BestHTTP.HTTPMethods.Get;
            var requestState = new RequestState();
            requestState.RequestStartedAt = DateTime.UtcNow;
            requestState.Method = method;
            requestState.Url = urlBuilder_.ToString();

            var connectionParams = new RequestParameters();
            connectionParams.ApproximateSize = null;
            connectionParams.AuthToken = Token;
            byte[] postOrPutPayload = null;

            RaiseOnRequest();

            var t = NetworkConnectionManager.MakeRequest(requestState.Url, method, postOrPutPayload, connectionParams, RequestOptions.None).ToTask();
            await t;

            var response_ = t.Result.request.Response;
            RaiseOnResponse(t.Result.request, requestState, response_);

            var result_ = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.List<UItemViewModel>>(response_.DataAsText);
            return new SwaggerResponse<System.Collections.Generic.List<UItemViewModel>>(((int)response_.StatusCode).ToString(), response_.Headers, result_);
        }

        public System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<UItemViewModel>>> GetUItemsAsync(bool? excludeHidden)
        {
            return GetUItemsAsync(excludeHidden, System.Threading.CancellationToken.None);
        }

        public async System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<UItemViewModel>>> GetUItemsAsync(bool? excludeHidden, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/UItems?");
            if (excludeHidden != null) {
                urlBuilder_.Append("excludeHidden=").Append(System.Uri.EscapeDataString(ConvertToString(excludeHidden, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
            }

            urlBuilder_.Length--;

            var method = BestHTTP.HTTPMethods.Get;
            var requestState = new RequestState();
            requestState.RequestStartedAt = DateTime.UtcNow;
            requestState.Method = method;
            requestState.Url = urlBuilder_.ToString();

            var connectionParams = new RequestParameters();
            connectionParams.ApproximateSize = null;
            connectionParams.AuthToken = Token;
            byte[] postOrPutPayload = null;

            RaiseOnRequest();

            var t = NetworkConnectionManager.MakeRequest(requestState.Url, method, postOrPutPayload, connectionParams, RequestOptions.None).ToTask();
            await t;

            var response_ = t.Result.request.Response;
            RaiseOnResponse(t.Result.request, requestState, response_);

            var result_ = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.List<UItemViewModel>>(response_.DataAsText);
            return new SwaggerResponse<System.Collections.Generic.List<UItemViewModel>>(((int)response_.StatusCode).ToString(), response_.Headers, result_);
        }

        public System.Threading.Tasks.Task<SwaggerResponse<bool>> PostUseUitemAsync(int mItemId, int itemAmount)
        {
            return PostUseUitemAsync(mItemId, itemAmount, System.Threading.CancellationToken.None);
        }

        public async System.Threading.Tasks.Task<SwaggerResponse<bool>> PostUseUitemAsync(int mItemId, int itemAmount, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/UItems/Use/{mItemId}/{itemAmount}");
            urlBuilder_.Replace("{mItemId}", System.Uri.EscapeDataString(ConvertToString(mItemId, System.Globalization.CultureInfo.InvariantCulture)));
            urlBuilder_.Replace("{itemAmount}", System.Uri.EscapeDataString(ConvertToString(itemAmount, System.Globalization.CultureInfo.InvariantCulture)));

            var method = BestHTTP.HTTPMethods.Post;
            var requestState = new RequestState();
            requestState.RequestStartedAt = DateTime.UtcNow;
            requestState.Method = method;
            requestState.Url = urlBuilder_.ToString();

            var connectionParams = new RequestParameters();
            connectionParams.ApproximateSize = null;
            connectionParams.AuthToken = Token;
            byte[] postOrPutPayload = null;

            RaiseOnRequest();

            var t = NetworkConnectionManager.MakeRequest(requestState.Url, method, postOrPutPayload, connectionParams, RequestOptions.None).ToTask();
            await t;

            var response_ = t.Result.request.Response;
            RaiseOnResponse(t.Result.request, requestState, response_);

            var result_ = Newtonsoft.Json.JsonConvert.DeserializeObject<bool>(response_.DataAsText);
            return new SwaggerResponse<bool>(((int)response_.StatusCode).ToString(), response_.Headers, result_);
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
                var array = System.Linq.Enumerable.OfType<object>((System.Array)value);
                return string.Join(",", System.Linq.Enumerable.Select(array, o => ConvertToString(o, cultureInfo)));
            }

            return System.Convert.ToString(value, cultureInfo);
        }
    }
}
