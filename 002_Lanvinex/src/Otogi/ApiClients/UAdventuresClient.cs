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
    public class UAdventuresClient : OtogiApiClientBase
    {
        private System.Lazy<Newtonsoft.Json.JsonSerializerSettings> jsonSerializerSettings;

        public UAdventuresClient()
        {
            jsonSerializerSettings = new System.Lazy<Newtonsoft.Json.JsonSerializerSettings>(() =>
            {
                return new Newtonsoft.Json.JsonSerializerSettings();
            });
        }

        /// <summary>
        /// 冒険クエスト一覧情報を取得する
        /// </summary>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        public System.Threading.Tasks.Task<SwaggerResponse<UAdventureInfoViewModel>> GetUAdventuresAsync()
        {
            return GetUAdventuresAsync(System.Threading.CancellationToken.None);
        }

        /// <summary>
        /// 冒険クエスト一覧情報を取得する
        /// </summary>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        public async System.Threading.Tasks.Task<SwaggerResponse<UAdventureInfoViewModel>> GetUAdventuresAsync(System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/UAdventures");


            var method = HTTPMethods.Get;

            var request = new RequestState { RequestStartedAt = System.DateTime.UtcNow, Method = method, Url = urlBuilder_.ToString() };
            //Request parameters
            var p = new RequestParameters { ApproximateSize = null, AuthToken = Token };
            byte[] serializedObj = null;
            RaiseOnRequest();
            var requestObj = await NetworkConnectionManager.MakeRequest(request.Url, method, serializedObj, p, RequestOptions.None).ToTask();
            var response = requestObj.request.Response;

            RaiseOnResponse(requestObj.request, request, response);

            var responseData = Newtonsoft.Json.JsonConvert.DeserializeObject<UAdventureInfoViewModel>(response.DataAsText);

            return new SwaggerResponse<UAdventureInfoViewModel>(response.StatusCode.ToString(), response.Headers, responseData);
        }

        /// <summary>
        /// マスタの指定グループにひもづく冒険クエスト一覧を取得
        /// </summary>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        public System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<WorldAdventureViewModel>>> GetAdventureGroupsWorldIdAsync(int worldAdventureGroupId)
        {
            return GetAdventureGroupsWorldIdAsync(worldAdventureGroupId, System.Threading.CancellationToken.None);
        }

        /// <summary>
        /// マスタの指定グループにひもづく冒険クエスト一覧を取得
        /// </summary>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        public async System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<WorldAdventureViewModel>>> GetAdventureGroupsWorldIdAsync(int worldAdventureGroupId, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/UAdventures/AdventureGroups/{worldAdventureGroupId}");
            urlBuilder_.Replace("{worldAdventureGroupId}", System.Uri.EscapeDataString(ConvertToString(worldAdventureGroupId, System.Globalization.CultureInfo.InvariantCulture)));


            var method = HTTPMethods.Get;

            var request = new RequestState { RequestStartedAt = System.DateTime.UtcNow, Method = method, Url = urlBuilder_.ToString() };
            //Request parameters
            var p = new RequestParameters { ApproximateSize = null, AuthToken = Token };
            byte[] serializedObj = null;
            RaiseOnRequest();
            var requestObj = await NetworkConnectionManager.MakeRequest(request.Url, method, serializedObj, p, RequestOptions.None).ToTask();
            var response = requestObj.request.Response;

            RaiseOnResponse(requestObj.request, request, response);

            var responseData = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.List<WorldAdventureViewModel>>(response.DataAsText);

            return new SwaggerResponse<System.Collections.Generic.List<WorldAdventureViewModel>>(response.StatusCode.ToString(), response.Headers, responseData);
        }

        /// <summary>
        /// 指定された世界の冒険一覧
        /// </summary>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        public System.Threading.Tasks.Task<SwaggerResponse<AdventuresViewModel>> GetAdventureWorldAllAsync(int worldId)
        {
            return GetAdventureWorldAllAsync(worldId, System.Threading.CancellationToken.None);
        }

        /// <summary>
        /// 指定された世界の冒険一覧
        /// </summary>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        public async System.Threading.Tasks.Task<SwaggerResponse<AdventuresViewModel>> GetAdventureWorldAllAsync(int worldId, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/UAdventures/Worlds/{worldId}");
            urlBuilder_.Replace("{worldId}", System.Uri.EscapeDataString(ConvertToString(worldId, System.Globalization.CultureInfo.InvariantCulture)));


            var method = HTTPMethods.Get;

            var request = new RequestState { RequestStartedAt = System.DateTime.UtcNow, Method = method, Url = urlBuilder_.ToString() };
            //Request parameters
            var p = new RequestParameters { ApproximateSize = null, AuthToken = Token };
            byte[] serializedObj = null;
            RaiseOnRequest();
            var requestObj = await NetworkConnectionManager.MakeRequest(request.Url, method, serializedObj, p, RequestOptions.None).ToTask();
            var response = requestObj.request.Response;

            RaiseOnResponse(requestObj.request, request, response);

            var responseData = Newtonsoft.Json.JsonConvert.DeserializeObject<AdventuresViewModel>(response.DataAsText);

            return new SwaggerResponse<AdventuresViewModel>(response.StatusCode.ToString(), response.Headers, responseData);
        }

        /// <summary>
        /// 冒険を解放する
        /// </summary>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        public System.Threading.Tasks.Task<SwaggerResponse<UnlockAdventureResultViewModel>> PostAdventureUnlockAsync(int mSceneId)
        {
            return PostAdventureUnlockAsync(mSceneId, System.Threading.CancellationToken.None);
        }

        /// <summary>
        /// 冒険を解放する
        /// </summary>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        public async System.Threading.Tasks.Task<SwaggerResponse<UnlockAdventureResultViewModel>> PostAdventureUnlockAsync(int mSceneId, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/UAdventures/{mSceneId}/unlock");
            urlBuilder_.Replace("{mSceneId}", System.Uri.EscapeDataString(ConvertToString(mSceneId, System.Globalization.CultureInfo.InvariantCulture)));


            var method = HTTPMethods.Post;

            var request = new RequestState { RequestStartedAt = System.DateTime.UtcNow, Method = method, Url = urlBuilder_.ToString() };
            //Request parameters
            var p = new RequestParameters { ApproximateSize = null, AuthToken = Token };
            byte[] serializedObj = null;
            RaiseOnRequest();
            var requestObj = await NetworkConnectionManager.MakeRequest(request.Url, method, serializedObj, p, RequestOptions.None).ToTask();
            var response = requestObj.request.Response;

            RaiseOnResponse(requestObj.request, request, response);

            var responseData = Newtonsoft.Json.JsonConvert.DeserializeObject<UnlockAdventureResultViewModel>(response.DataAsText);

            return new SwaggerResponse<UnlockAdventureResultViewModel>(response.StatusCode.ToString(), response.Headers, responseData);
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
