#pragma warning disable 1591

namespace Otogi.ApiClients
{
    using System = global::System;
    using UniRx;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "11.17.19.0 (NJsonSchema v9.10.62.0 (Newtonsoft.Json v11.0.0.0))")]
    public class UPartiesClient : OtogiApiClientBase
    {
        private System.Lazy<Newtonsoft.Json.JsonSerializerSettings> jsonSerializerSettings;

        public UPartiesClient()
        {

            jsonSerializerSettings = new System.Lazy<Newtonsoft.Json.JsonSerializerSettings>(() =>
            {
                var settings = new Newtonsoft.Json.JsonSerializerSettings();
                return settings;
            });
        }

        /// <param name="uPartyCategoryId">The U party category identifier.</param>
        /// <param name="position">The position.</param>
        /// <returns>OK</returns>

        public System.Threading.Tasks.Task<SwaggerResponse<UPartyCategoryViewModel>> DeleteRemoveAsync(int uPartyCategoryId, int position)
        {
            return DeleteRemoveAsync(uPartyCategoryId, position, System.Threading.CancellationToken.None);
        }

        /// <param name="uPartyCategoryId">The U party category identifier.</param>
        /// <param name="position">The position.</param>
        /// <returns>OK</returns>

        public async System.Threading.Tasks.Task<SwaggerResponse<UPartyCategoryViewModel>> DeleteRemoveAsync(int uPartyCategoryId, int position, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/UParty/Remove/{uPartyCategoryId}/{position}");
            urlBuilder_.Replace("{uPartyCategoryId}", System.Uri.EscapeDataString(ConvertToString(uPartyCategoryId, System.Globalization.CultureInfo.InvariantCulture)));
            urlBuilder_.Replace("{position}", System.Uri.EscapeDataString(ConvertToString(position, System.Globalization.CultureInfo.InvariantCulture)));

            var Method = BestHTTP.HTTPMethods.Post;
            var requestState = new RequestState()
            {
                RequestStartedAt = System.DateTime.UtcNow,
                Method = Method,
                Url = urlBuilder_.ToString(),
            };
            var parameters = new RequestParameters()
            {
                ApproximateSize = default(long?),
                AuthToken = this.Token,
            };
            byte[] postData_ = null;
            RaiseOnRequest();
            var reportProgress = await NetworkConnectionManager.MakeRequest(requestState.Url, Method, postData_, parameters, RequestOptions.None).ToTask();
                var response_ = reportProgress.request.Response;

                RaiseOnResponse(reportProgress.request, requestState, response_);

                var objectResponse_ = Newtonsoft.Json.JsonConvert.DeserializeObject<UPartyCategoryViewModel>(response_.DataAsText);
                return new Otogi.ApiClients.SwaggerResponse<UPartyCategoryViewModel>(response_.StatusCode.ToString(), response_.Headers, objectResponse_);

        }
        /// <param name="position">The position.</param>
        /// <returns>OK</returns>

        public System.Threading.Tasks.Task<SwaggerResponse<UPartyCategoryViewModel>> GetUPartyListAsync(int position)
        {
            return GetUPartyListAsync(position, System.Threading.CancellationToken.None);
        }

        /// <param name="position">The position.</param>
        /// <returns>OK</returns>

        public async System.Threading.Tasks.Task<SwaggerResponse<UPartyCategoryViewModel>> GetUPartyListAsync(int position, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/UParty/Deck/{position}");
            urlBuilder_.Replace("{position}", System.Uri.EscapeDataString(ConvertToString(position, System.Globalization.CultureInfo.InvariantCulture)));
            
            var Method = BestHTTP.HTTPMethods.Get;
            var requestState = new RequestState()
            {
                RequestStartedAt = System.DateTime.UtcNow,
                Method = Method,
                Url = urlBuilder_.ToString(),
            };
            var parameters = new RequestParameters()
            {
                ApproximateSize = default(long?),
                AuthToken = this.Token,
            };
            byte[] postData_ = null;
            RaiseOnRequest();
            var reportProgress = await NetworkConnectionManager.MakeRequest(requestState.Url, Method, postData_, parameters, RequestOptions.None).ToTask();
                var response_ = reportProgress.request.Response;

                RaiseOnResponse(reportProgress.request, requestState, response_);

                var objectResponse_ = Newtonsoft.Json.JsonConvert.DeserializeObject<UPartyCategoryViewModel>(response_.DataAsText);
                return new Otogi.ApiClients.SwaggerResponse<UPartyCategoryViewModel>(response_.StatusCode.ToString(), response_.Headers, objectResponse_);
        }
        /// <param name="uPartyCategoryId">The U party category identifier.</param>
        /// <param name="position">The position.</param>
        /// <param name="uMonsterId">The U monster identifier.</param>
        /// <returns>OK</returns>

        public System.Threading.Tasks.Task<SwaggerResponse<UPartyCategoryViewModel>> PostAddAsync(int uPartyCategoryId, int position, int uMonsterId)
        {
            return PostAddAsync(uPartyCategoryId, position, uMonsterId, System.Threading.CancellationToken.None);
        }

        /// <param name="uPartyCategoryId">The U party category identifier.</param>
        /// <param name="position">The position.</param>
        /// <param name="uMonsterId">The U monster identifier.</param>
        /// <returns>OK</returns>
        
        public async System.Threading.Tasks.Task<SwaggerResponse<UPartyCategoryViewModel>> PostAddAsync(int uPartyCategoryId, int position, int uMonsterId, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/UParty/Add/{uPartyCategoryId}/{position}/{uMonsterId}");
            urlBuilder_.Replace("{uPartyCategoryId}", System.Uri.EscapeDataString(ConvertToString(uPartyCategoryId, System.Globalization.CultureInfo.InvariantCulture)));
            urlBuilder_.Replace("{position}", System.Uri.EscapeDataString(ConvertToString(position, System.Globalization.CultureInfo.InvariantCulture)));
            urlBuilder_.Replace("{uMonsterId}", System.Uri.EscapeDataString(ConvertToString(uMonsterId, System.Globalization.CultureInfo.InvariantCulture)));

            var Method = BestHTTP.HTTPMethods.Post;
            var requestState = new RequestState()
            {
                RequestStartedAt = System.DateTime.UtcNow,
                Method = Method,
                Url = urlBuilder_.ToString(),
            };
            var parameters = new RequestParameters()
            {
                ApproximateSize = default(long?),
                AuthToken = this.Token,
            };
            byte[] postData_ = null;
            RaiseOnRequest();
            var reportProgress = await NetworkConnectionManager.MakeRequest(requestState.Url, Method, postData_, parameters, RequestOptions.None).ToTask();
                var response_ = reportProgress.request.Response;

                RaiseOnResponse(reportProgress.request, requestState, response_);

                var objectResponse_ = Newtonsoft.Json.JsonConvert.DeserializeObject<UPartyCategoryViewModel>(response_.DataAsText);
                return new Otogi.ApiClients.SwaggerResponse<UPartyCategoryViewModel>(response_.StatusCode.ToString(), response_.Headers, objectResponse_);
        }

        private string ConvertToString(object value, System.Globalization.CultureInfo cultureInfo)
        {
            if (value is System.Enum)
            {
                var name = System.Enum.GetName(value.GetType(), value);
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
