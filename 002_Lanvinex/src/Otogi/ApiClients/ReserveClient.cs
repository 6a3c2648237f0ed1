namespace Otogi.ApiClients
{
    #pragma warning disable 108 // hides inherited member
    #pragma warning disable 114

    using System = global::System;
    using UniRx;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "11.17.19.0 (NJsonSchema v9.10.62.0 (Newtonsoft.Json v11.0.0.0))")]
    public class ReserveClient : OtogiApiClientBase
    {
        private System.Lazy<Newtonsoft.Json.JsonSerializerSettings> _settings;

        public ReserveClient()
        {
            _settings = new System.Lazy<Newtonsoft.Json.JsonSerializerSettings>(() => 
            {
                var settings = new Newtonsoft.Json.JsonSerializerSettings();
                return settings;
            });
        }

        /// <summary>
        /// Sends a monster to the reserve.
        /// </summary>
        /// <returns>Success</returns>
        public System.Threading.Tasks.Task<SwaggerResponse<SendToReserveResultViewModel>> PostSendToReserveAsync(SendToReserveModel model)
        {
            return PostSendToReserveAsync(model, System.Threading.CancellationToken.None);
        }
        
        /// <summary>
        /// Sends a monster to the reserve.
        /// </summary>
        /// <returns>Success</returns>
        public async System.Threading.Tasks.Task<SwaggerResponse<SendToReserveResultViewModel>> PostSendToReserveAsync(SendToReserveModel model, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(this.BaseUrl != null ? this.BaseUrl.TrimEnd('/') : "").Append("/api/Reserve/send");
            var method_ = BestHTTP.HTTPMethods.Post;
            RequestState state_ = new RequestState() { RequestStartedAt = System.DateTime.UtcNow, Method = method_, Url = urlBuilder_.ToString() };
            RequestParameters param_ = new RequestParameters() { ApproximateSize = null, AuthToken = Token };

            var content_ = System.Text.Encoding.UTF8.GetBytes(Newtonsoft.Json.JsonConvert.SerializeObject(model, _settings.Value));
            RaiseOnRequest();
            var progress_ = await NetworkConnectionManager.MakeRequest(state_.Url, method_, content_, param_, RequestOptions.None).ToTask();
            var response_ = progress_.request.Response;
            RaiseOnResponse(progress_.request, state_, response_);

            var objectResponse_ = Newtonsoft.Json.JsonConvert.DeserializeObject<SendToReserveResultViewModel>(response_.DataAsText);
            return new SwaggerResponse<SendToReserveResultViewModel>(response_.StatusCode.ToString(), response_.Headers, objectResponse_);
        }

        /// <summary>
        /// Recalls a monster from the reserve.
        /// </summary>
        /// <returns>Success</returns>
        public System.Threading.Tasks.Task<SwaggerResponse<bool>> PostRecallFromReserveAsync(RecalFromReserveModel model)
        {
            return PostRecallFromReserveAsync(model, System.Threading.CancellationToken.None);
        }
        
        /// <summary>
        /// Recalls a monster from the reserve.
        /// </summary>
        /// <returns>Success</returns>
        public async System.Threading.Tasks.Task<SwaggerResponse<bool>> PostRecallFromReserveAsync(RecalFromReserveModel model, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(this.BaseUrl != null ? this.BaseUrl.TrimEnd('/') : "").Append("/api/Reserve/recall");
            var method_ = BestHTTP.HTTPMethods.Post;
            RequestState state_ = new RequestState() { RequestStartedAt = System.DateTime.UtcNow, Method = method_, Url = urlBuilder_.ToString() };
            RequestParameters param_ = new RequestParameters() { ApproximateSize = null, AuthToken = Token };

            var content_ = System.Text.Encoding.UTF8.GetBytes(Newtonsoft.Json.JsonConvert.SerializeObject(model, _settings.Value));
            RaiseOnRequest();
            var progress_ = await NetworkConnectionManager.MakeRequest(state_.Url, method_, content_, param_, RequestOptions.None).ToTask();
            var response_ = progress_.request.Response;
            RaiseOnResponse(progress_.request, state_, response_);

            var objectResponse_ = Newtonsoft.Json.JsonConvert.DeserializeObject<bool>(response_.DataAsText);
            return new SwaggerResponse<bool>(response_.StatusCode.ToString(), response_.Headers, objectResponse_);
        }

        /// <summary>
        /// Gets a list of monsters held in the reserve and detailed information about those monsters.
        /// </summary>
        /// <returns>Success</returns>
        public System.Threading.Tasks.Task<SwaggerResponse<UMonsterDetailViewModel[]>> GetReserveMonsterDetailAsync()
        {
            return GetReserveMonsterDetailAsync(System.Threading.CancellationToken.None);
        }
        
        /// <summary>
        /// Gets a list of monsters held in the reserve and detailed information about those monsters.
        /// </summary>
        /// <returns>Success</returns>
        public async System.Threading.Tasks.Task<SwaggerResponse<UMonsterDetailViewModel[]>> GetReserveMonsterDetailAsync(System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(this.BaseUrl != null ? this.BaseUrl.TrimEnd('/') : "").Append("/api/Reserve");
            var method_ = BestHTTP.HTTPMethods.Get;
            RequestState state_ = new RequestState() { RequestStartedAt = System.DateTime.UtcNow, Method = method_, Url = urlBuilder_.ToString() };
            RequestParameters param_ = new RequestParameters() { ApproximateSize = null, AuthToken = Token };
            var content_ = (byte[])null;
            RaiseOnRequest();
            var progress_ = await NetworkConnectionManager.MakeRequest(state_.Url, method_, content_, param_, RequestOptions.None).ToTask();
            var response_ = progress_.request.Response;
            RaiseOnResponse(progress_.request, state_, response_);

            var objectResponse_ = Newtonsoft.Json.JsonConvert.DeserializeObject<UMonsterDetailViewModel[]>(response_.DataAsText);
            return new SwaggerResponse<UMonsterDetailViewModel[]>(response_.StatusCode.ToString(), response_.Headers, objectResponse_);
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
                var array = System.Linq.Enumerable.OfType<object>((System.Array)value);
                return string.Join(",", System.Linq.Enumerable.Select(array, o => ConvertToString(o, cultureInfo)));
            }

            return System.Convert.ToString(value, cultureInfo);
        }
    }
}

#pragma warning restore 1591
#pragma warning restore 1573
#pragma warning restore 472
#pragma warning restore 114
#pragma warning restore 168
