using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Runtime.Serialization;
using BestHTTP;
using Base;
using NewtownsoftJson = Newtonsoft.Json;
using System.Reflection;
using System.Globalization;
using Newtonsoft.Json;
using UniRx;
using Otogi.ApiClients;

namespace Otogi.ApiClients
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "11.17.19.0 (NJsonSchema v9.10.62.0 (Newtonsoft.Json v11.0.0.0))")]
    public class MarketClient : OtogiApiClientBase
    {
        private System.Lazy<Newtonsoft.Json.JsonSerializerSettings> _settings;

        public MarketClient()
        {
            _settings = new System.Lazy<Newtonsoft.Json.JsonSerializerSettings>(() =>
            {
                return new Newtonsoft.Json.JsonSerializerSettings();
            });
        }

        /// <returns>成功</returns>
        public System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<ProductViewModel>>> GetMarketItemsAsync(int marketId)
        {
            return GetMarketItemsAsync(marketId, System.Threading.CancellationToken.None);
        }

        /// <returns>成功</returns>
        public async System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<ProductViewModel>>> GetMarketItemsAsync(int marketId, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder = new System.Text.StringBuilder();
            urlBuilder.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/Markets/{marketId}");
            urlBuilder.Replace("{marketId}", System.Uri.EscapeDataString(ConvertToString(marketId, System.Globalization.CultureInfo.InvariantCulture)));
            var method = HTTPMethods.Get;

            var requestState = new RequestState()
            {
                RequestStartedAt = DateTime.UtcNow,
                Method = method,
                Url = urlBuilder.ToString()
            };

            var requestParameters = new RequestParameters()
            {
                ApproximateSize = null,
                AuthToken = Token
            };

            byte[] payload = null;

            RaiseOnRequest();

            var progress = await NetworkConnectionManager
                .MakeRequest(
                    requestState.Url,
                    method,
                    payload,
                    requestParameters,
                    RequestOptions.None)
                .ToTask();

            var response = progress.request.Response;

            RaiseOnResponse(progress.request, requestState, response);

            var result = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.List<ProductViewModel>>(response.DataAsText);
            return new SwaggerResponse<System.Collections.Generic.List<ProductViewModel>>(response.StatusCode.ToString(), response.Headers, result);
        }

        /// <returns>成功</returns>
        public System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<ProductViewModel>>> PostMarketRefreshAsync(int marketId)
        {
            return PostMarketRefreshAsync(marketId, System.Threading.CancellationToken.None);
        }

        /// <returns>成功</returns>
        public async System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<ProductViewModel>>> PostMarketRefreshAsync(int marketId, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder = new System.Text.StringBuilder();
            urlBuilder.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/Markets/{marketId}/refresh");
            urlBuilder.Replace("{marketId}", System.Uri.EscapeDataString(ConvertToString(marketId, System.Globalization.CultureInfo.InvariantCulture)));
            var method = HTTPMethods.Post;

            var requestState = new RequestState()
            {
                RequestStartedAt = DateTime.UtcNow,
                Method = method,
                Url = urlBuilder.ToString()
            };

            var requestParameters = new RequestParameters()
            {
                ApproximateSize = null,
                AuthToken = Token
            };

            byte[] payload = null;

            RaiseOnRequest();

            var progress = await NetworkConnectionManager
                .MakeRequest(
                    requestState.Url,
                    method,
                    payload,
                    requestParameters,
                    RequestOptions.None)
                .ToTask();

            var response = progress.request.Response;

            RaiseOnResponse(progress.request, requestState, response);

            var result = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.List<ProductViewModel>>(response.DataAsText);
            return new SwaggerResponse<System.Collections.Generic.List<ProductViewModel>>(response.StatusCode.ToString(), response.Headers, result);
        }

        /// <returns>成功</returns>
        public System.Threading.Tasks.Task<SwaggerResponse<bool>> PostMarketPurchaseAsync(int marketId, int marketItemId)
        {
            return PostMarketPurchaseAsync(marketId, marketItemId, System.Threading.CancellationToken.None);
        }

        /// <returns>成功</returns>
        public async System.Threading.Tasks.Task<SwaggerResponse<bool>> PostMarketPurchaseAsync(int marketId, int marketItemId, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder = new System.Text.StringBuilder();
            urlBuilder.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/Markets/{marketId}/Items/{marketItemId}/buy");
            urlBuilder.Replace("{marketId}", System.Uri.EscapeDataString(ConvertToString(marketId, System.Globalization.CultureInfo.InvariantCulture)));
            urlBuilder.Replace("{marketItemId}", System.Uri.EscapeDataString(ConvertToString(marketItemId, System.Globalization.CultureInfo.InvariantCulture)));
            var method = HTTPMethods.Post;

            var requestState = new RequestState()
            {
                RequestStartedAt = DateTime.UtcNow,
                Method = method,
                Url = urlBuilder.ToString()
            };

            var requestParameters = new RequestParameters()
            {
                ApproximateSize = null,
                AuthToken = Token
            };

            byte[] payload = null;

            RaiseOnRequest();

            var progress = await NetworkConnectionManager
                .MakeRequest(
                    requestState.Url,
                    method,
                    payload,
                    requestParameters,
                    RequestOptions.None)
                .ToTask();

            var response = progress.request.Response;

            RaiseOnResponse(progress.request, requestState, response);

            var result = Newtonsoft.Json.JsonConvert.DeserializeObject<bool>(response.DataAsText);
            return new SwaggerResponse<bool>(response.StatusCode.ToString(), response.Headers, result);
        }

        /// <returns>成功</returns>
        public System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<bool>>> PostItemsBuyAsync(int marketId, System.Collections.Generic.IEnumerable<int> marketItemIds)
        {
            return PostItemsBuyAsync(marketId, marketItemIds, System.Threading.CancellationToken.None);
        }

        /// <returns>成功</returns>
        public async System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<bool>>> PostItemsBuyAsync(int marketId, System.Collections.Generic.IEnumerable<int> marketItemIds, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder = new System.Text.StringBuilder();
            urlBuilder.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/Markets/{marketId}/Items/buy?");
            urlBuilder.Replace("{marketId}", System.Uri.EscapeDataString(ConvertToString(marketId, System.Globalization.CultureInfo.InvariantCulture)));
            if (marketItemIds != null)
            {
                foreach (var item_ in marketItemIds)
                    urlBuilder.Append("marketItemIds=").Append(System.Uri.EscapeDataString(ConvertToString(item_, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
            }
            urlBuilder.Length--;
            var method = HTTPMethods.Post;

            var requestState = new RequestState()
            {
                RequestStartedAt = DateTime.UtcNow,
                Method = method,
                Url = urlBuilder.ToString()
            };

            var requestParameters = new RequestParameters()
            {
                ApproximateSize = null,
                AuthToken = Token
            };

            byte[] payload = null;

            RaiseOnRequest();

            var progress = await NetworkConnectionManager
                .MakeRequest(
                    requestState.Url,
                    method,
                    payload,
                    requestParameters,
                    RequestOptions.None)
                .ToTask();

            var response = progress.request.Response;

            RaiseOnResponse(progress.request, requestState, response);

            var result = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.List<bool>>(response.DataAsText);
            return new SwaggerResponse<System.Collections.Generic.List<bool>>(response.StatusCode.ToString(), response.Headers, result);
        }

        private string ConvertToString(object value, System.Globalization.CultureInfo cultureInfo)
        {
            if (value is System.Enum)
            {
                string name = System.Enum.GetName(value.GetType(), value);
                if (name != null)
                {
                    System.Reflection.FieldInfo field = System.Reflection.IntrospectionExtensions.GetTypeInfo(value.GetType()).GetDeclaredField(name);
                    if (field != null)
                    {
                        System.Runtime.Serialization.EnumMemberAttribute attribute = System.Reflection.CustomAttributeExtensions.GetCustomAttribute(field, typeof(System.Runtime.Serialization.EnumMemberAttribute))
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
