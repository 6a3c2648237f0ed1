#pragma warning disable // Disable all warnings

namespace Otogi.ApiClients
{
    using System = global::System;
    using UniRx;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "11.17.19.0 (NJsonSchema v9.10.62.0 (Newtonsoft.Json v11.0.0.0))")]
    public class GemShopsClient : OtogiApiClientBase
    {
        private System.Lazy<Newtonsoft.Json.JsonSerializerSettings> jsonSerializerSettings;

        public GemShopsClient()
        {
            jsonSerializerSettings = new System.Lazy<Newtonsoft.Json.JsonSerializerSettings>(() =>
            {
                return new Newtonsoft.Json.JsonSerializerSettings();
            });
        }
        /// <summary>ジェム商品を取得する</summary>
        /// <returns>OK</returns>
        public System.Threading.Tasks.Task<SwaggerResponse<Otogi.ApiClients.GemItemShopViewModel>>
            GetGemShopItemAsync(ItemType itemType, int mItemId)
        {
            return GetGemShopItemAsync(itemType, mItemId, System.Threading.CancellationToken.None);
        }

        /// <summary>ジェム商品を取得する</summary>
        /// <returns>OK</returns>
        public async System.Threading.Tasks.Task<SwaggerResponse<Otogi.ApiClients.GemItemShopViewModel>>
            GetGemShopItemAsync(ItemType itemType, int mItemId, System.Threading.CancellationToken cancellationToken)
        {
            System.Text.StringBuilder urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/GemShop/{itemType}/{mItemId}");
            urlBuilder_.Replace("{itemType}", System.Uri.EscapeDataString(ConvertToString(itemType, System.Globalization.CultureInfo.InvariantCulture)));
            urlBuilder_.Replace("{mItemId}", System.Uri.EscapeDataString(ConvertToString(mItemId, System.Globalization.CultureInfo.InvariantCulture)));

            var method_ = BestHTTP.HTTPMethods.Get;
            var request_state_ = new RequestState
            {
                RequestStartedAt = System.DateTime.UtcNow,
                Method = method_,
                Url = urlBuilder_.ToString(),
            };

            var request_parameters_ = new RequestParameters
            {
                ApproximateSize = null,
                AuthToken = Token
            };
            byte[] raw_data_ = null;

            {
                RaiseOnRequest();

                var response_ = await NetworkConnectionManager.MakeRequest(request_state_.Url, method_, raw_data_, request_parameters_, RequestOptions.None).ToTask();
                var response__ = response_.request.Response;
                RaiseOnResponse(response_.request, request_state_, response__);
                var objectResponse_ = Newtonsoft.Json.JsonConvert.DeserializeObject<GemItemShopViewModel>(response__.DataAsText);
                return new SwaggerResponse<GemItemShopViewModel>(response__.StatusCode.ToString(), response__.Headers, objectResponse_);
            }
        }

        /// <summary>ジェムアイテムを使う</summary>
        /// <returns>OK</returns>
        public System.Threading.Tasks.Task<SwaggerResponse<bool>> PostUseMItemAsync(int mItemId, int num)
        {
            return PostUseMItemAsync(mItemId, num, System.Threading.CancellationToken.None);
        }

        /// <summary>ジェムアイテムを使う</summary>
        /// <returns>OK</returns>
        public async System.Threading.Tasks.Task<SwaggerResponse<bool>> PostUseMItemAsync(int mItemId, int num, System.Threading.CancellationToken cancellationToken)
        {
            System.Text.StringBuilder urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/GemShop/BuyItem/{mItemId}/{num}");
            urlBuilder_.Replace("{mItemId}", System.Uri.EscapeDataString(ConvertToString(mItemId, System.Globalization.CultureInfo.InvariantCulture)));
            urlBuilder_.Replace("{num}", System.Uri.EscapeDataString(ConvertToString(num, System.Globalization.CultureInfo.InvariantCulture)));

            var method_ = BestHTTP.HTTPMethods.Post;
            var request_state_ = new RequestState
            {
                RequestStartedAt = System.DateTime.UtcNow,
                Method = method_,
                Url = urlBuilder_.ToString(),
            };

            var request_parameters_ = new RequestParameters
            {
                ApproximateSize = null,
                AuthToken = Token
            };
            byte[] raw_data_ = null;

            {
                RaiseOnRequest();

                var response_ = await NetworkConnectionManager.MakeRequest(request_state_.Url, method_, raw_data_, request_parameters_, RequestOptions.None).ToTask();
                var response__ = response_.request.Response;
                RaiseOnResponse(response_.request, request_state_, response__);
                var objectResponse_ = Newtonsoft.Json.JsonConvert.DeserializeObject<bool>(response__.DataAsText);
                return new SwaggerResponse<bool>(response__.StatusCode.ToString(), response__.Headers, objectResponse_);
            }
        }

        /// <summary>ジェムアイテムをその場で使う</summary>
        /// <returns>OK</returns>
        public System.Threading.Tasks.Task<SwaggerResponse<bool>> PostBuyAndUseItemAsync(int mItemId)
        {
            return PostBuyAndUseItemAsync(mItemId, System.Threading.CancellationToken.None);
        }

        /// <summary>ジェムアイテムをその場で使う</summary>
        /// <returns>OK</returns>
        public async System.Threading.Tasks.Task<SwaggerResponse<bool>> PostBuyAndUseItemAsync(int mItemId, System.Threading.CancellationToken cancellationToken)
        {
            System.Text.StringBuilder urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/GemShop/BuyItemAndUse/{mItemId}");
            urlBuilder_.Replace("{mItemId}", System.Uri.EscapeDataString(ConvertToString(mItemId, System.Globalization.CultureInfo.InvariantCulture)));

            var method_ = BestHTTP.HTTPMethods.Post;
            var request_state_ = new RequestState
            {
                RequestStartedAt = System.DateTime.UtcNow,
                Method = method_,
                Url = urlBuilder_.ToString(),
            };

            var request_parameters_ = new RequestParameters
            {
                ApproximateSize = null,
                AuthToken = Token
            };
            byte[] raw_data_ = null;

            {
                RaiseOnRequest();

                var response_ = await NetworkConnectionManager.MakeRequest(request_state_.Url, method_, raw_data_, request_parameters_, RequestOptions.None).ToTask();
                var response__ = response_.request.Response;
                RaiseOnResponse(response_.request, request_state_, response__);
                var objectResponse_ = Newtonsoft.Json.JsonConvert.DeserializeObject<bool>(response__.DataAsText);
                return new SwaggerResponse<bool>(response__.StatusCode.ToString(), response__.Headers, objectResponse_);
            }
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
                var valueArray = System.Linq.Enumerable.OfType<object>((System.Array)value);
                return string.Join(",", System.Linq.Enumerable.Select(valueArray, o => ConvertToString(o, cultureInfo)));
            }

            return System.Convert.ToString(value, cultureInfo);
        }
    }

}

#pragma warning restore  // Enable all warnings
