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
    public class UAccessoriesClient : OtogiApiClientBase
    {
        private System.Lazy<Newtonsoft.Json.JsonSerializerSettings> jsonSerializerSettings;

        public UAccessoriesClient()
        {
            jsonSerializerSettings = new System.Lazy<Newtonsoft.Json.JsonSerializerSettings>(() =>
            {
                return new Newtonsoft.Json.JsonSerializerSettings();
            });
        }

        /// <summary>
        /// コストチェック
        /// </summary>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        public System.Threading.Tasks.Task<SwaggerResponse<bool>> GetCanEquipmentAsync(int uAccessoryId, int uMonsterId)
        {
            return GetCanEquipmentAsync(uAccessoryId, uMonsterId, System.Threading.CancellationToken.None);
        }

        /// <summary>
        /// コストチェック
        /// </summary>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        public async System.Threading.Tasks.Task<SwaggerResponse<bool>> GetCanEquipmentAsync(int uAccessoryId, int uMonsterId, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/UAccessory/CanEquipment/{uAccessoryId}/{uMonsterId}");
            urlBuilder_.Replace("{uAccessoryId}", System.Uri.EscapeDataString(ConvertToString(uAccessoryId, System.Globalization.CultureInfo.InvariantCulture)));
            urlBuilder_.Replace("{uMonsterId}", System.Uri.EscapeDataString(ConvertToString(uMonsterId, System.Globalization.CultureInfo.InvariantCulture)));


            var method = HTTPMethods.Get;

            var request = new RequestState { RequestStartedAt = System.DateTime.UtcNow, Method = method, Url = urlBuilder_.ToString() };
            //Request parameters
            var p = new RequestParameters { ApproximateSize = null, AuthToken = Token };
            byte[] serializedObj = null;
            RaiseOnRequest();
            var requestObj = await NetworkConnectionManager.MakeRequest(request.Url, method, serializedObj, p, RequestOptions.None).ToTask();
            var response = requestObj.request.Response;

            RaiseOnResponse(requestObj.request, request, response);

            var responseData = Newtonsoft.Json.JsonConvert.DeserializeObject<bool>(response.DataAsText);

            return new SwaggerResponse<bool>(response.StatusCode.ToString(), response.Headers, responseData);
        }

        /// <summary>
        /// 覚醒条件チェック向けの召喚数を取得する
        /// </summary>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        public System.Threading.Tasks.Task<SwaggerResponse<WorkshopCountViewModel>> GetWorkshopCountAsync(int mAccessoryId)
        {
            return GetWorkshopCountAsync(mAccessoryId, System.Threading.CancellationToken.None);
        }

        /// <summary>
        /// 覚醒条件チェック向けの召喚数を取得する
        /// </summary>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        public async System.Threading.Tasks.Task<SwaggerResponse<WorkshopCountViewModel>> GetWorkshopCountAsync(int mAccessoryId, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/UAccessorys/WorkshopCount/{mAccessoryId}");
            urlBuilder_.Replace("{mAccessoryId}", System.Uri.EscapeDataString(ConvertToString(mAccessoryId, System.Globalization.CultureInfo.InvariantCulture)));


            var method = HTTPMethods.Get;

            var request = new RequestState { RequestStartedAt = System.DateTime.UtcNow, Method = method, Url = urlBuilder_.ToString() };
            //Request parameters
            var p = new RequestParameters { ApproximateSize = null, AuthToken = Token };
            byte[] serializedObj = null;
            RaiseOnRequest();
            var requestObj = await NetworkConnectionManager.MakeRequest(request.Url, method, serializedObj, p, RequestOptions.None).ToTask();
            var response = requestObj.request.Response;

            RaiseOnResponse(requestObj.request, request, response);

            var responseData = Newtonsoft.Json.JsonConvert.DeserializeObject<WorkshopCountViewModel>(response.DataAsText);

            return new SwaggerResponse<WorkshopCountViewModel>(response.StatusCode.ToString(), response.Headers, responseData);
        }

        /// <summary>
        /// アイテム所持チェック
        /// </summary>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        public System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<int>>> GetAlternativeIdsAsync()
        {
            return GetAlternativeIdsAsync(System.Threading.CancellationToken.None);
        }

        /// <summary>
        /// アイテム所持チェック
        /// </summary>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        public async System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<int>>> GetAlternativeIdsAsync(System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/UAccessories/Ids");


            var method = HTTPMethods.Get;

            var request = new RequestState { RequestStartedAt = System.DateTime.UtcNow, Method = method, Url = urlBuilder_.ToString() };
            //Request parameters
            var p = new RequestParameters { ApproximateSize = null, AuthToken = Token };
            byte[] serializedObj = null;
            RaiseOnRequest();
            var requestObj = await NetworkConnectionManager.MakeRequest(request.Url, method, serializedObj, p, RequestOptions.None).ToTask();
            var response = requestObj.request.Response;

            RaiseOnResponse(requestObj.request, request, response);

            var responseData = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.List<int>>(response.DataAsText);

            return new SwaggerResponse<System.Collections.Generic.List<int>>(response.StatusCode.ToString(), response.Headers, responseData);
        }

        /// <summary>
        /// 取得一覧
        /// </summary>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        public System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<UAccessoryViewModel>>> GetUAccessoriesAndEquippedMonstersAsync()
        {
            return GetUAccessoriesAndEquippedMonstersAsync(System.Threading.CancellationToken.None);
        }

        /// <summary>
        /// 取得一覧
        /// </summary>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        public async System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<UAccessoryViewModel>>> GetUAccessoriesAndEquippedMonstersAsync(System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/UAccessoriesMonsters");


            var method = HTTPMethods.Get;

            var request = new RequestState { RequestStartedAt = System.DateTime.UtcNow, Method = method, Url = urlBuilder_.ToString() };
            //Request parameters
            var p = new RequestParameters { ApproximateSize = null, AuthToken = Token };
            byte[] serializedObj = null;
            RaiseOnRequest();
            var requestObj = await NetworkConnectionManager.MakeRequest(request.Url, method, serializedObj, p, RequestOptions.None).ToTask();
            var response = requestObj.request.Response;

            RaiseOnResponse(requestObj.request, request, response);

            var responseData = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.List<UAccessoryViewModel>>(response.DataAsText);

            return new SwaggerResponse<System.Collections.Generic.List<UAccessoryViewModel>>(response.StatusCode.ToString(), response.Headers, responseData);
        }

        /// <summary>
        /// お気に入り状態を変更する
        /// </summary>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        public System.Threading.Tasks.Task<SwaggerResponse<bool>> PostUpdateFavAsync(int uAccessoryId)
        {
            return PostUpdateFavAsync(uAccessoryId, System.Threading.CancellationToken.None);
        }

        /// <summary>
        /// お気に入り状態を変更する
        /// </summary>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        public async System.Threading.Tasks.Task<SwaggerResponse<bool>> PostUpdateFavAsync(int uAccessoryId, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/UAccessories/ChangeFav/{uAccessoryId}");
            urlBuilder_.Replace("{uAccessoryId}", System.Uri.EscapeDataString(ConvertToString(uAccessoryId, System.Globalization.CultureInfo.InvariantCulture)));


            var method = HTTPMethods.Post;

            var request = new RequestState { RequestStartedAt = System.DateTime.UtcNow, Method = method, Url = urlBuilder_.ToString() };
            //Request parameters
            var p = new RequestParameters { ApproximateSize = null, AuthToken = Token };
            byte[] serializedObj = null;
            RaiseOnRequest();
            var requestObj = await NetworkConnectionManager.MakeRequest(request.Url, method, serializedObj, p, RequestOptions.None).ToTask();
            var response = requestObj.request.Response;

            RaiseOnResponse(requestObj.request, request, response);

            var responseData = Newtonsoft.Json.JsonConvert.DeserializeObject<bool>(response.DataAsText);

            return new SwaggerResponse<bool>(response.StatusCode.ToString(), response.Headers, responseData);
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
