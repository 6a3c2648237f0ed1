namespace Otogi.ApiClients
{
    using System = global::System;
    using UniRx;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "11.17.19.0 (NJsonSchema v9.10.62.0 (Newtonsoft.Json v11.0.0.0))")]
    public class SugorokuClient : OtogiApiClientBase
    {
        private System.Lazy<Newtonsoft.Json.JsonSerializerSettings> jsonSerializerSettings;

        public SugorokuClient()
        {
            jsonSerializerSettings = new System.Lazy<Newtonsoft.Json.JsonSerializerSettings>(() =>
            {
                var settings = new Newtonsoft.Json.JsonSerializerSettings();
                return settings;
            });
        }

        public System.Threading.Tasks.Task<SwaggerResponse<SugorokuViewModel>> GetSugorokuDetailsAsync(int sugorokuId)
        {
            return GetSugorokuDetailsAsync(sugorokuId, System.Threading.CancellationToken.None);
        }

        public async System.Threading.Tasks.Task<SwaggerResponse<SugorokuViewModel>> GetSugorokuDetailsAsync(int sugorokuId, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/Sugoroku/{sugorokuId}");
            urlBuilder_.Replace("{sugorokuId}", System.Uri.EscapeDataString(ConvertToString(sugorokuId, System.Globalization.CultureInfo.InvariantCulture)));

            const BestHTTP.HTTPMethods httpMethod = BestHTTP.HTTPMethods.Get;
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

            var responseData_ = (SugorokuViewModel)Newtonsoft.Json.JsonConvert.DeserializeObject(response_.DataAsText, typeof(SugorokuViewModel));
            return new SwaggerResponse<SugorokuViewModel>(((int)response_.StatusCode).ToString(), response_.Headers, responseData_);
        }

        public System.Threading.Tasks.Task<SwaggerResponse<SugorokuLevelViewModel>> GetSugorokuDetails2Async(int sugorokuId, int level)
        {
            return GetSugorokuDetails2Async(sugorokuId, level, System.Threading.CancellationToken.None);
        }

        public async System.Threading.Tasks.Task<SwaggerResponse<SugorokuLevelViewModel>> GetSugorokuDetails2Async(int sugorokuId, int level, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/Sugoroku/{sugorokuId}/levels/{level}");
            urlBuilder_.Replace("{sugorokuId}", System.Uri.EscapeDataString(ConvertToString(sugorokuId, System.Globalization.CultureInfo.InvariantCulture)));
            urlBuilder_.Replace("{level}", System.Uri.EscapeDataString(ConvertToString(level, System.Globalization.CultureInfo.InvariantCulture)));

            const BestHTTP.HTTPMethods httpMethod = BestHTTP.HTTPMethods.Get;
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

            var responseData_ = (SugorokuLevelViewModel)Newtonsoft.Json.JsonConvert.DeserializeObject(response_.DataAsText, typeof(SugorokuLevelViewModel));
            return new SwaggerResponse<SugorokuLevelViewModel>(((int)response_.StatusCode).ToString(), response_.Headers, responseData_);
        }

        public System.Threading.Tasks.Task<SwaggerResponse<SugorokuRollResultViewModel>> RollDiceAsync(int sugorokuId, SugorokuRollModel rollModel)
        {
            return RollDiceAsync(sugorokuId, rollModel, System.Threading.CancellationToken.None);
        }

        public async System.Threading.Tasks.Task<SwaggerResponse<SugorokuRollResultViewModel>> RollDiceAsync(int sugorokuId, SugorokuRollModel rollModel, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/Sugoroku/{sugorokuId}/roll");
            urlBuilder_.Replace("{sugorokuId}", System.Uri.EscapeDataString(ConvertToString(sugorokuId, System.Globalization.CultureInfo.InvariantCulture)));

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
            var content_ = Newtonsoft.Json.JsonConvert.SerializeObject(rollModel, jsonSerializerSettings.Value);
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

            var responseData_ = (SugorokuRollResultViewModel)Newtonsoft.Json.JsonConvert.DeserializeObject(response_.DataAsText, typeof(SugorokuRollResultViewModel));
            return new SwaggerResponse<SugorokuRollResultViewModel>(((int)response_.StatusCode).ToString(), response_.Headers, responseData_);
        }

        public System.Threading.Tasks.Task<SwaggerResponse<SugorokuLineupViewModel>> SugorokuLineupAsync(int sugorokuId)
        {
            return SugorokuLineupAsync(sugorokuId, System.Threading.CancellationToken.None);
        }

        public async System.Threading.Tasks.Task<SwaggerResponse<SugorokuLineupViewModel>> SugorokuLineupAsync(int sugorokuId, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/Sugoroku/{sugorokuId}/lineup");
            urlBuilder_.Replace("{sugorokuId}", System.Uri.EscapeDataString(ConvertToString(sugorokuId, System.Globalization.CultureInfo.InvariantCulture)));

            const BestHTTP.HTTPMethods httpMethod = BestHTTP.HTTPMethods.Get;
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

            var responseData_ = (SugorokuLineupViewModel)Newtonsoft.Json.JsonConvert.DeserializeObject(response_.DataAsText, typeof(SugorokuLineupViewModel));
            return new SwaggerResponse<SugorokuLineupViewModel>(((int)response_.StatusCode).ToString(), response_.Headers, responseData_);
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
