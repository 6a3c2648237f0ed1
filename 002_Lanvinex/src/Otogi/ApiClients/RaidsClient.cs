namespace Otogi.ApiClients
{
    #pragma warning disable 108 // hides inherited member
    #pragma warning disable 114

    using System = global::System;
    using UniRx;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "11.17.19.0 (NJsonSchema v9.10.62.0 (Newtonsoft.Json v11.0.0.0))")]
    public class RaidsClient : OtogiApiClientBase
    {
        private System.Lazy<Newtonsoft.Json.JsonSerializerSettings> _settings;

        public RaidsClient()
        {
            _settings = new System.Lazy<Newtonsoft.Json.JsonSerializerSettings>(() => 
            {
                var settings = new Newtonsoft.Json.JsonSerializerSettings();
                return settings;
            });
        }

        /// <summary>
        /// Gets the current user's setting value for Raid participation.
        /// </summary>
        /// <returns>Returns the participation mode. </returns>
        public System.Threading.Tasks.Task<SwaggerResponse<RaidParticipationModes?>> GetRaidParticipationModeAsync(int raidId)
        {
            return GetRaidParticipationModeAsync(raidId, System.Threading.CancellationToken.None);
        }
        
        /// <summary>
        /// Gets the current user's setting value for Raid participation.
        /// </summary>
        /// <returns>Returns the participation mode. </returns>
        public async System.Threading.Tasks.Task<SwaggerResponse<RaidParticipationModes?>> GetRaidParticipationModeAsync(int raidId, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(this.BaseUrl != null ? this.BaseUrl.TrimEnd('/') : "").Append("/api/URaids/{raidId}/participationMode");
            urlBuilder_.Replace("{raidId}", System.Uri.EscapeDataString(ConvertToString(raidId, System.Globalization.CultureInfo.InvariantCulture)));
            var method_ = BestHTTP.HTTPMethods.Get;
            RequestState state_ = new RequestState() { RequestStartedAt = System.DateTime.UtcNow, Method = method_, Url = urlBuilder_.ToString() };
            RequestParameters param_ = new RequestParameters() { ApproximateSize = null, AuthToken = Token };
            var content_ = (byte[])null;
            RaiseOnRequest();
            var progress_ = await NetworkConnectionManager.MakeRequest(state_.Url, method_, content_, param_, RequestOptions.None).ToTask();
            var response_ = progress_.request.Response;
            RaiseOnResponse(progress_.request, state_, response_);

            var objectResponse_ = Newtonsoft.Json.JsonConvert.DeserializeObject<RaidParticipationModes?>(response_.DataAsText);
            return new SwaggerResponse<RaidParticipationModes?>(response_.StatusCode.ToString(), response_.Headers, objectResponse_);
        }

        /// <summary>
        /// Updates the setting value for Raid participation.
        /// </summary>
        /// <returns>Returns the updated participation mode.</returns>
        public System.Threading.Tasks.Task<SwaggerResponse<RaidParticipationModes?>> UpdateRaidParticipationModeAsync(int raidId, UpdateRaidParticipationModeModel model)
        {
            return UpdateRaidParticipationModeAsync(raidId, model, System.Threading.CancellationToken.None);
        }
        
        /// <summary>
        /// Updates the setting value for Raid participation.
        /// </summary>
        /// <returns>Returns the updated participation mode.</returns>
        public async System.Threading.Tasks.Task<SwaggerResponse<RaidParticipationModes?>> UpdateRaidParticipationModeAsync(int raidId, UpdateRaidParticipationModeModel model, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(this.BaseUrl != null ? this.BaseUrl.TrimEnd('/') : "").Append("/api/URaids/{raidId}/participationMode");
            urlBuilder_.Replace("{raidId}", System.Uri.EscapeDataString(ConvertToString(raidId, System.Globalization.CultureInfo.InvariantCulture)));
            var method_ = BestHTTP.HTTPMethods.Put;
            RequestState state_ = new RequestState() { RequestStartedAt = System.DateTime.UtcNow, Method = method_, Url = urlBuilder_.ToString() };
            RequestParameters param_ = new RequestParameters() { ApproximateSize = null, AuthToken = Token };

            var content_ = System.Text.Encoding.UTF8.GetBytes(Newtonsoft.Json.JsonConvert.SerializeObject(model, _settings.Value));
            RaiseOnRequest();
            var progress_ = await NetworkConnectionManager.MakeRequest(state_.Url, method_, content_, param_, RequestOptions.None).ToTask();
            var response_ = progress_.request.Response;
            RaiseOnResponse(progress_.request, state_, response_);

            var objectResponse_ = Newtonsoft.Json.JsonConvert.DeserializeObject<RaidParticipationModes?>(response_.DataAsText);
            return new SwaggerResponse<RaidParticipationModes?>(response_.StatusCode.ToString(), response_.Headers, objectResponse_);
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
