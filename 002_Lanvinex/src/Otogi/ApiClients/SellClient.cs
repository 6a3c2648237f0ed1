namespace Otogi.ApiClients
{
    using System = global::System;
    using UniRx;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "11.17.19.0 (NJsonSchema v9.10.62.0 (Newtonsoft.Json v11.0.0.0))")]
    public class SellClient : OtogiApiClientBase
    {
        private System.Lazy<Newtonsoft.Json.JsonSerializerSettings> jsonSerializerSettings;

        public SellClient()
        {
            jsonSerializerSettings = new System.Lazy<Newtonsoft.Json.JsonSerializerSettings>(() =>
            {
                var settings = new Newtonsoft.Json.JsonSerializerSettings();
                return settings;
            });
        }

        public System.Threading.Tasks.Task<SwaggerResponse<SellResultViewModel>> PostUAccessoriesAsync(System.Collections.Generic.IEnumerable<int> uAccessoryIds)
        {
            return PostUAccessoriesAsync(uAccessoryIds, System.Threading.CancellationToken.None);
        }

        public async System.Threading.Tasks.Task<SwaggerResponse<SellResultViewModel>> PostUAccessoriesAsync(System.Collections.Generic.IEnumerable<int> uAccessoryIds, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/Sell/UAccessories?");
            if (uAccessoryIds != null)
            {
                foreach (var item_ in uAccessoryIds)
                    urlBuilder_.Append("uAccessoryIds=").Append(System.Uri.EscapeDataString(ConvertToString(item_, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
            }
            urlBuilder_.Length--;

            const BestHTTP.HTTPMethods httpMethod = BestHTTP.HTTPMethods.Post;
            var requestState = new RequestState
            {
                RequestStartedAt = System.DateTime.Now,
                Method = httpMethod,
                #pragma warning disable 4014
                Url = urlBuilder_.ToString()
                #pragma warning restore 4014
            };

            var additionalRequestParameters = new RequestParameters() {
                ApproximateSize = null,
                AuthToken = Token
            };
            var value_ = (byte[])null;

            #region AfterConstructingRequest
            RaiseOnRequest();
            #endregion

            var requestProgress = await NetworkConnectionManager.MakeRequest(
                requestState.Url,
                httpMethod,
                value_,
                additionalRequestParameters,
                RequestOptions.None
            ).ToTask();

            var response_ = requestProgress.request.Response;

            #region AfterGettingResponse
            RaiseOnResponse(requestProgress.request, requestState, response_);
            #endregion

            var responseData_ = (SellResultViewModel)Newtonsoft.Json.JsonConvert.DeserializeObject(response_.DataAsText, typeof(SellResultViewModel));
            return new SwaggerResponse<SellResultViewModel>(((int)response_.StatusCode).ToString(), response_.Headers, responseData_);
        }

        public System.Threading.Tasks.Task<SwaggerResponse<SellResultViewModel>> PostUSkillAsync(System.Collections.Generic.IEnumerable<int> uSkillIds)
        {
            return PostUSkillAsync(uSkillIds, System.Threading.CancellationToken.None);
        }

        public async System.Threading.Tasks.Task<SwaggerResponse<SellResultViewModel>> PostUSkillAsync(System.Collections.Generic.IEnumerable<int> uSkillIds, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/Sell/USkills?");
            if (uSkillIds != null)
            {
                foreach (var item_ in uSkillIds)
                    urlBuilder_.Append("uSkillIds=").Append(System.Uri.EscapeDataString(ConvertToString(item_, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
            }
            urlBuilder_.Length--;

            const BestHTTP.HTTPMethods httpMethod = BestHTTP.HTTPMethods.Post;
            var requestState = new RequestState
            {
                RequestStartedAt = System.DateTime.Now,
                Method = httpMethod,
                #pragma warning disable 4014
                Url = urlBuilder_.ToString()
                #pragma warning restore 4014
            };

            var additionalRequestParameters = new RequestParameters() {
                ApproximateSize = null,
                AuthToken = Token
            };
            var value_ = (byte[])null;

            #region AfterConstructingRequest
            RaiseOnRequest();
            #endregion

            var requestProgress = await NetworkConnectionManager.MakeRequest(
                requestState.Url,
                httpMethod,
                value_,
                additionalRequestParameters,
                RequestOptions.None
            ).ToTask();

            var response_ = requestProgress.request.Response;

            #region AfterGettingResponse
            RaiseOnResponse(requestProgress.request, requestState, response_);
            #endregion

            var responseData_ = (SellResultViewModel)Newtonsoft.Json.JsonConvert.DeserializeObject(response_.DataAsText, typeof(SellResultViewModel));
            return new SwaggerResponse<SellResultViewModel>(((int)response_.StatusCode).ToString(), response_.Headers, responseData_);
        }

        public System.Threading.Tasks.Task<SwaggerResponse<SellResultViewModel>> PostUWeaponsAsync(System.Collections.Generic.IEnumerable<int> uWeaponIds)
        {
            return PostUWeaponsAsync(uWeaponIds, System.Threading.CancellationToken.None);
        }

        public async System.Threading.Tasks.Task<SwaggerResponse<SellResultViewModel>> PostUWeaponsAsync(System.Collections.Generic.IEnumerable<int> uWeaponIds, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/Sell/UWeapons?");
            if (uWeaponIds != null)
            {
                foreach (var item_ in uWeaponIds)
                    urlBuilder_.Append("uWeaponIds=").Append(System.Uri.EscapeDataString(ConvertToString(item_, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
            }
            urlBuilder_.Length--;

            const BestHTTP.HTTPMethods httpMethod = BestHTTP.HTTPMethods.Post;
            var requestState = new RequestState
            {
                RequestStartedAt = System.DateTime.Now,
                Method = httpMethod,
                #pragma warning disable 4014
                Url = urlBuilder_.ToString()
                #pragma warning restore 4014
            };

            var additionalRequestParameters = new RequestParameters() {
                ApproximateSize = null,
                AuthToken = Token
            };
            var value_ = (byte[])null;

            #region AfterConstructingRequest
            RaiseOnRequest();
            #endregion

            var requestProgress = await NetworkConnectionManager.MakeRequest(
                requestState.Url,
                httpMethod,
                value_,
                additionalRequestParameters,
                RequestOptions.None
            ).ToTask();

            var response_ = requestProgress.request.Response;

            #region AfterGettingResponse
            RaiseOnResponse(requestProgress.request, requestState, response_);
            #endregion

            var responseData_ = (SellResultViewModel)Newtonsoft.Json.JsonConvert.DeserializeObject(response_.DataAsText, typeof(SellResultViewModel));
            return new SwaggerResponse<SellResultViewModel>(((int)response_.StatusCode).ToString(), response_.Headers, responseData_);
        }

        public System.Threading.Tasks.Task<SwaggerResponse<SellResultViewModel>> PostUMonstersAsync(System.Collections.Generic.IEnumerable<int> uMonsterIds)
        {
            return PostUMonstersAsync(uMonsterIds, System.Threading.CancellationToken.None);
        }

        public async System.Threading.Tasks.Task<SwaggerResponse<SellResultViewModel>> PostUMonstersAsync(System.Collections.Generic.IEnumerable<int> uMonsterIds, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/Sell/UMonsters?");
            if (uMonsterIds != null)
            {
                foreach (var item_ in uMonsterIds)
                    urlBuilder_.Append("uMonsterIds=").Append(System.Uri.EscapeDataString(ConvertToString(item_, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
            }
            urlBuilder_.Length--;

            const BestHTTP.HTTPMethods httpMethod = BestHTTP.HTTPMethods.Post;
            var requestState = new RequestState
            {
                RequestStartedAt = System.DateTime.UtcNow,
                Method = httpMethod,
                #pragma warning disable 4014
                Url = urlBuilder_.ToString()
                #pragma warning restore 4014
            };

            var additionalRequestParameters = new RequestParameters() {
                ApproximateSize = null,
                AuthToken = Token
            };
            var value_ = (byte[])null;

            #region AfterConstructingRequest
            RaiseOnRequest();
            #endregion

            var requestProgress = await NetworkConnectionManager.MakeRequest(
                requestState.Url,
                httpMethod,
                value_,
                additionalRequestParameters,
                RequestOptions.None
            ).ToTask();

            var response_ = requestProgress.request.Response;

            #region AfterGettingResponse
            RaiseOnResponse(requestProgress.request, requestState, response_);
            #endregion

            var responseData_ = (SellResultViewModel)Newtonsoft.Json.JsonConvert.DeserializeObject(response_.DataAsText, typeof(SellResultViewModel));
            return new SwaggerResponse<SellResultViewModel>(((int)response_.StatusCode).ToString(), response_.Headers, responseData_);
        }

        public System.Threading.Tasks.Task<SwaggerResponse<bool>> PostUSpiritsAsync(System.Collections.Generic.IEnumerable<int> uSpiritIds)
        {
            return PostUSpiritsAsync(uSpiritIds, System.Threading.CancellationToken.None);
        }

        public async System.Threading.Tasks.Task<SwaggerResponse<bool>> PostUSpiritsAsync(System.Collections.Generic.IEnumerable<int> uSpiritIds, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/Sell/USpirits");

            const BestHTTP.HTTPMethods httpMethod = BestHTTP.HTTPMethods.Post;
            var requestState = new RequestState
            {
                RequestStartedAt = System.DateTime.UtcNow,
                Method = httpMethod,
                #pragma warning disable 4014
                Url = urlBuilder_.ToString()
                #pragma warning restore 4014
            };

            var additionalRequestParameters = new RequestParameters() {
                ApproximateSize = null,
                AuthToken = Token
            };
            var content_ = Newtonsoft.Json.JsonConvert.SerializeObject(uSpiritIds, jsonSerializerSettings.Value);
            var value_ = System.Text.Encoding.UTF8.GetBytes(content_);

            #region AfterConstructingRequest
            RaiseOnRequest();
            #endregion

            var requestProgress = await NetworkConnectionManager.MakeRequest(
                requestState.Url,
                httpMethod,
                value_,
                additionalRequestParameters,
                RequestOptions.None
            ).ToTask();

            var response_ = requestProgress.request.Response;

            #region AfterGettingResponse
            RaiseOnResponse(requestProgress.request, requestState, response_);
            #endregion

            var responseData_ = (bool)Newtonsoft.Json.JsonConvert.DeserializeObject(response_.DataAsText, typeof(bool));
            return new SwaggerResponse<bool>(((int)response_.StatusCode).ToString(), response_.Headers, responseData_);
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
