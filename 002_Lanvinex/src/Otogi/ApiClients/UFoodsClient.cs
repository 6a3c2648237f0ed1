using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Text;
using Otogi.Systems.Data;
using Otogi.Systems.Network;
using Otogi.Utils.Extensions;
using UniRx;
using Otogi.ApiClients.Models;
using BestHTTP;
namespace Otogi.ApiClients
{
    using System = global::System;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "11.17.19.0 (NJsonSchema v9.10.62.0 (Newtonsoft.Json v11.0.0.0))")]
    public class UFoodsClient : OtogiApiClientBase
    {
        private System.Lazy<Newtonsoft.Json.JsonSerializerSettings> jsonSerializerSettings;

        public UFoodsClient()
        {
            jsonSerializerSettings = new System.Lazy<Newtonsoft.Json.JsonSerializerSettings>(() =>
            {
                return new Newtonsoft.Json.JsonSerializerSettings();
            });
        }

        /// <summary>
        /// 指定したモンスターエサを取得する
        /// </summary>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        public System.Threading.Tasks.Task<SwaggerResponse<UFoodViewModel>> GetUFoodAsync(int id)
        {
            return GetUFoodAsync(id, System.Threading.CancellationToken.None);
        }

        /// <summary>
        /// 指定したモンスターエサを取得する
        /// </summary>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        public async System.Threading.Tasks.Task<SwaggerResponse<UFoodViewModel>> GetUFoodAsync(int id, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/UFoods/{id}");
            urlBuilder_.Replace("{id}", System.Uri.EscapeDataString(ConvertToString(id, System.Globalization.CultureInfo.InvariantCulture)));


            var method = HTTPMethods.Get;

            var request = new RequestState { RequestStartedAt = System.DateTime.UtcNow, Method = method, Url = urlBuilder_.ToString() };
            //Request parameters
            var p = new RequestParameters { ApproximateSize = null, AuthToken = Token };
            byte[] serializedObj = null;
            RaiseOnRequest();
            var requestObj = await NetworkConnectionManager.MakeRequest(request.Url, method, serializedObj, p, RequestOptions.None).ToTask();
            var response = requestObj.request.Response;

            RaiseOnResponse(requestObj.request, request, response);

            var responseData = Newtonsoft.Json.JsonConvert.DeserializeObject<UFoodViewModel>(response.DataAsText);

            return new SwaggerResponse<UFoodViewModel>(response.StatusCode.ToString(), response.Headers, responseData);
        }

        /// <summary>
        /// モンスタエサ情報を取得する
        /// </summary>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        public System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<UFoodViewModel>>> GetUFoodsAsync()
        {
            return GetUFoodsAsync(System.Threading.CancellationToken.None);
        }

        /// <summary>
        /// モンスタエサ情報を取得する
        /// </summary>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        public async System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<UFoodViewModel>>> GetUFoodsAsync(System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/UFoods");


            var method = HTTPMethods.Get;

            var request = new RequestState { RequestStartedAt = System.DateTime.UtcNow, Method = method, Url = urlBuilder_.ToString() };
            //Request parameters
            var p = new RequestParameters { ApproximateSize = null, AuthToken = Token };
            byte[] serializedObj = null;
            RaiseOnRequest();
            var requestObj = await NetworkConnectionManager.MakeRequest(request.Url, method, serializedObj, p, RequestOptions.None).ToTask();
            var response = requestObj.request.Response;

            RaiseOnResponse(requestObj.request, request, response);

            var responseData = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.List<UFoodViewModel>>(response.DataAsText);

            return new SwaggerResponse<System.Collections.Generic.List<UFoodViewModel>>(response.StatusCode.ToString(), response.Headers, responseData);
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


#pragma warning restore  1591
