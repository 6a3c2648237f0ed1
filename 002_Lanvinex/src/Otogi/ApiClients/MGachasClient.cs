using System;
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
    public class MGachasClient : OtogiApiClientBase
    {
        private System.Lazy<Newtonsoft.Json.JsonSerializerSettings> _settings;

        public MGachasClient()
        {
            _settings = new System.Lazy<Newtonsoft.Json.JsonSerializerSettings>(() =>
            {
                return new Newtonsoft.Json.JsonSerializerSettings();
            });
        }

        /// <returns>成功</returns>
        public System.Threading.Tasks.Task<SwaggerResponse<GachaItemsInfoViewModel>> GetGachaLineupAsync(int gachaId, int gachaDetailsId)
        {
            return GetGachaLineupAsync(gachaId, gachaDetailsId, System.Threading.CancellationToken.None);
        }

        /// <returns>成功</returns>
        public async System.Threading.Tasks.Task<SwaggerResponse<GachaItemsInfoViewModel>> GetGachaLineupAsync(int gachaId, int gachaDetailsId, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder = new System.Text.StringBuilder();
            urlBuilder.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/MGachas/{gachaId}/lineup/{gachaDetailsId}");
            urlBuilder.Replace("{gachaId}", System.Uri.EscapeDataString(ConvertToString(gachaId, System.Globalization.CultureInfo.InvariantCulture)));
            urlBuilder.Replace("{gachaDetailsId}", System.Uri.EscapeDataString(ConvertToString(gachaDetailsId, System.Globalization.CultureInfo.InvariantCulture)));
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

            var result = Newtonsoft.Json.JsonConvert.DeserializeObject<GachaItemsInfoViewModel>(response.DataAsText);
            return new SwaggerResponse<GachaItemsInfoViewModel>(response.StatusCode.ToString(), response.Headers, result);
        }

        /// <returns>成功</returns>
        public System.Threading.Tasks.Task<SwaggerResponse<GachaItemsInfoViewModel>> GetGachaExchangeLineupAsync(int gachaId, int gachaExchangeId)
        {
            return GetGachaExchangeLineupAsync(gachaId, gachaExchangeId, System.Threading.CancellationToken.None);
        }

        /// <returns>成功</returns>
        public async System.Threading.Tasks.Task<SwaggerResponse<GachaItemsInfoViewModel>> GetGachaExchangeLineupAsync(int gachaId, int gachaExchangeId, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder = new System.Text.StringBuilder();
            urlBuilder.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/MGachas/{gachaId}/exchangeLineup/{gachaExchangeId}");
            urlBuilder.Replace("{gachaId}", System.Uri.EscapeDataString(ConvertToString(gachaId, System.Globalization.CultureInfo.InvariantCulture)));
            urlBuilder.Replace("{gachaExchangeId}", System.Uri.EscapeDataString(ConvertToString(gachaExchangeId, System.Globalization.CultureInfo.InvariantCulture)));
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

            var result = Newtonsoft.Json.JsonConvert.DeserializeObject<GachaItemsInfoViewModel>(response.DataAsText);
            return new SwaggerResponse<GachaItemsInfoViewModel>(response.StatusCode.ToString(), response.Headers, result);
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
