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
    public class UGiftBoxesClient : OtogiApiClientBase
    {
        private System.Lazy<Newtonsoft.Json.JsonSerializerSettings> jsonSerializerSettings;

        public UGiftBoxesClient()
        {
            jsonSerializerSettings = new System.Lazy<Newtonsoft.Json.JsonSerializerSettings>(() => 
            {
                return new Newtonsoft.Json.JsonSerializerSettings();
            });
        }

        public System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<BundleSaleItemViewModel>>> GetBundleSaleCategoryAsync(BundleSaleRarities monsterRarities, BundleSaleRarities weaponRarities, BundleSaleRarities accessoryRarities, BundleSaleSkillSlotRanks skillSlotRanks)
        {
            return GetBundleSaleCategoryAsync(monsterRarities, weaponRarities, accessoryRarities, skillSlotRanks, System.Threading.CancellationToken.None);
        }

        public async System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<BundleSaleItemViewModel>>> GetBundleSaleCategoryAsync(BundleSaleRarities monsterRarities, BundleSaleRarities weaponRarities, BundleSaleRarities accessoryRarities, BundleSaleSkillSlotRanks skillSlotRanks, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/UGiftBox/BundleSale?");
            if (monsterRarities != default(BundleSaleRarities)) {
                urlBuilder_.Append("monsterRarities=").Append(System.Uri.EscapeDataString(ConvertToString(monsterRarities, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
            }
            if (weaponRarities != default(BundleSaleRarities)) {
                urlBuilder_.Append("weaponRarities=").Append(System.Uri.EscapeDataString(ConvertToString(weaponRarities, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
            }
            if (accessoryRarities != default(BundleSaleRarities)) {
                urlBuilder_.Append("accessoryRarities=").Append(System.Uri.EscapeDataString(ConvertToString(accessoryRarities, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
            }
            if (skillSlotRanks != default(BundleSaleSkillSlotRanks)) {
                urlBuilder_.Append("skillSlotRanks=").Append(System.Uri.EscapeDataString(ConvertToString(skillSlotRanks, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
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

            var result_ = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.List<BundleSaleItemViewModel>>(response_.DataAsText);
            return new SwaggerResponse<System.Collections.Generic.List<BundleSaleItemViewModel>>(((int)response_.StatusCode).ToString(), response_.Headers, result_);
        }

        public System.Threading.Tasks.Task<SwaggerResponse<bool>> PostBundleSaleCategoryAsync(System.Collections.Generic.IEnumerable<long> uGiftBoxIds)
        {
            return PostBundleSaleCategoryAsync(uGiftBoxIds, System.Threading.CancellationToken.None);
        }

        public async System.Threading.Tasks.Task<SwaggerResponse<bool>> PostBundleSaleCategoryAsync(System.Collections.Generic.IEnumerable<long> uGiftBoxIds, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/UGiftBox/BundleSale");

            var method = BestHTTP.HTTPMethods.Post;
            var requestState = new RequestState();
            requestState.RequestStartedAt = DateTime.UtcNow;
            requestState.Method = method;
            requestState.Url = urlBuilder_.ToString();

            var connectionParams = new RequestParameters();
			connectionParams.ApproximateSize = null;
			connectionParams.AuthToken = Token;
			byte[] postOrPutPayload = null;
            if (method == BestHTTP.HTTPMethods.Post || method == BestHTTP.HTTPMethods.Put)
            {
                postOrPutPayload = System.Text.Encoding.UTF8.GetBytes(Newtonsoft.Json.JsonConvert.SerializeObject(uGiftBoxIds, jsonSerializerSettings.Value));
            }

            RaiseOnRequest();

            var t = NetworkConnectionManager.MakeRequest(requestState.Url, method, postOrPutPayload, connectionParams, RequestOptions.None).ToTask();
            await t;

            var response_ = t.Result.request.Response;
            RaiseOnResponse(t.Result.request, requestState, response_);

            var result_ = Newtonsoft.Json.JsonConvert.DeserializeObject<bool>(response_.DataAsText);
            return new SwaggerResponse<bool>(((int)response_.StatusCode).ToString(), response_.Headers, result_);
        }

        public System.Threading.Tasks.Task<SwaggerResponse<GiftBoxViewModel>> GetUGiftBoxesNotRecievedAllAsync()
        {
            return GetUGiftBoxesNotRecievedAllAsync(System.Threading.CancellationToken.None);
        }

        public async System.Threading.Tasks.Task<SwaggerResponse<GiftBoxViewModel>> GetUGiftBoxesNotRecievedAllAsync(System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/UGiftBox/BeforeRecieve/All");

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

            var result_ = Newtonsoft.Json.JsonConvert.DeserializeObject<GiftBoxViewModel>(response_.DataAsText);
            return new SwaggerResponse<GiftBoxViewModel>(((int)response_.StatusCode).ToString(), response_.Headers, result_);
        }

        public System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<UGiftBoxItemViewModel>>> GetUGiftBoxesRecievedAllAsync()
        {
            return GetUGiftBoxesRecievedAllAsync(System.Threading.CancellationToken.None);
        }

        public async System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<UGiftBoxItemViewModel>>> GetUGiftBoxesRecievedAllAsync(System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/UGiftBox/AfterRecieve/All");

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

            var result_ = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.List<UGiftBoxItemViewModel>>(response_.DataAsText);
            return new SwaggerResponse<System.Collections.Generic.List<UGiftBoxItemViewModel>>(((int)response_.StatusCode).ToString(), response_.Headers, result_);
        }

        public System.Threading.Tasks.Task<SwaggerResponse<GiftBoxResult>> PostRecieveAsync(long uGiftBoxId)
        {
            return PostRecieveAsync(uGiftBoxId, System.Threading.CancellationToken.None);
        }

        public async System.Threading.Tasks.Task<SwaggerResponse<GiftBoxResult>> PostRecieveAsync(long uGiftBoxId, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/UGiftBox/Recieve/{uGiftBoxId}");
            urlBuilder_.Replace("{uGiftBoxId}", System.Uri.EscapeDataString(ConvertToString(uGiftBoxId, System.Globalization.CultureInfo.InvariantCulture)));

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

            var result_ = Newtonsoft.Json.JsonConvert.DeserializeObject<GiftBoxResult>(response_.DataAsText);
            return new SwaggerResponse<GiftBoxResult>(((int)response_.StatusCode).ToString(), response_.Headers, result_);
        }

        public System.Threading.Tasks.Task<SwaggerResponse<GiftReceiveResultViewModel>> PostRecieveAll2Async(GiftBoxReceiveType type)
        {
            return PostRecieveAll2Async(type, System.Threading.CancellationToken.None);
        }

        public async System.Threading.Tasks.Task<SwaggerResponse<GiftReceiveResultViewModel>> PostRecieveAll2Async(GiftBoxReceiveType type, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/UGiftBox/RecieveAll/{type}");
            urlBuilder_.Replace("{type}", System.Uri.EscapeDataString(ConvertToString((int)type, System.Globalization.CultureInfo.InvariantCulture)));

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

            var result_ = Newtonsoft.Json.JsonConvert.DeserializeObject<GiftReceiveResultViewModel>(response_.DataAsText);
            return new SwaggerResponse<GiftReceiveResultViewModel>(((int)response_.StatusCode).ToString(), response_.Headers, result_);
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
