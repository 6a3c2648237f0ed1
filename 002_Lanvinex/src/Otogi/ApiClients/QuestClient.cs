namespace Otogi.ApiClients
{
    #pragma warning disable 108 // hides inherited member
    #pragma warning disable 114

    using System = global::System;
    using UniRx;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "11.17.19.0 (NJsonSchema v9.10.62.0 (Newtonsoft.Json v11.0.0.0))")]
    public class QuestClient : OtogiApiClientBase
    {
        private System.Lazy<Newtonsoft.Json.JsonSerializerSettings> _settings;

        public QuestClient()
        {
            _settings = new System.Lazy<Newtonsoft.Json.JsonSerializerSettings>(() => 
            {
                var settings = new Newtonsoft.Json.JsonSerializerSettings();
                return settings;
            });
        }

        /// <summary>
        /// Quest detail.
        /// </summary>
        /// <returns>Success</returns>
        public System.Threading.Tasks.Task<SwaggerResponse<QuestDetailsViewModel>> GetQuestDetailsAsync(int questId)
        {
            return GetQuestDetailsAsync(questId, System.Threading.CancellationToken.None);
        }
        
        /// <summary>
        /// Quest detail.
        /// </summary>
        /// <returns>Success</returns>
        public async System.Threading.Tasks.Task<SwaggerResponse<QuestDetailsViewModel>> GetQuestDetailsAsync(int questId, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(this.BaseUrl != null ? this.BaseUrl.TrimEnd('/') : "").Append("/api/Quests/{questId}");
            urlBuilder_.Replace("{questId}", System.Uri.EscapeDataString(ConvertToString(questId, System.Globalization.CultureInfo.InvariantCulture)));
            var method_ = BestHTTP.HTTPMethods.Get;
            RequestState state_ = new RequestState() { RequestStartedAt = System.DateTime.UtcNow, Method = method_, Url = urlBuilder_.ToString() };
            RequestParameters param_ = new RequestParameters() { ApproximateSize = null, AuthToken = Token };
            var content_ = (byte[])null;
            RaiseOnRequest();
            var progress_ = await NetworkConnectionManager.MakeRequest(state_.Url, method_, content_, param_, RequestOptions.None).ToTask();
            var response_ = progress_.request.Response;
            RaiseOnResponse(progress_.request, state_, response_);

            var objectResponse_ = Newtonsoft.Json.JsonConvert.DeserializeObject<QuestDetailsViewModel>(response_.DataAsText);
            return new SwaggerResponse<QuestDetailsViewModel>(response_.StatusCode.ToString(), response_.Headers, objectResponse_);
        }

        /// <summary>
        /// Participation can be executed.
        /// </summary>
        /// <returns>Success</returns>
        public System.Threading.Tasks.Task<SwaggerResponse<StartConditionsCheckResult>> GetCanPlayAsync(int questId, bool? isParticipation)
        {
            return GetCanPlayAsync(questId, isParticipation, System.Threading.CancellationToken.None);
        }
        
        /// <summary>
        /// Participation can be executed.
        /// </summary>
        /// <returns>Success</returns>
        public async System.Threading.Tasks.Task<SwaggerResponse<StartConditionsCheckResult>> GetCanPlayAsync(int questId, bool? isParticipation, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(this.BaseUrl != null ? this.BaseUrl.TrimEnd('/') : "").Append("/api/Quests/{questId}/checkConditions?");
            urlBuilder_.Replace("{questId}", System.Uri.EscapeDataString(ConvertToString(questId, System.Globalization.CultureInfo.InvariantCulture)));
            if (isParticipation != null)
            {
                urlBuilder_.Append("isParticipation=").Append(System.Uri.EscapeDataString(ConvertToString(isParticipation, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
            }
            urlBuilder_.Length--;
            var method_ = BestHTTP.HTTPMethods.Get;
            RequestState state_ = new RequestState() { RequestStartedAt = System.DateTime.UtcNow, Method = method_, Url = urlBuilder_.ToString() };
            RequestParameters param_ = new RequestParameters() { ApproximateSize = null, AuthToken = Token };
            var content_ = (byte[])null;
            RaiseOnRequest();
            var progress_ = await NetworkConnectionManager.MakeRequest(state_.Url, method_, content_, param_, RequestOptions.None).ToTask();
            var response_ = progress_.request.Response;
            RaiseOnResponse(progress_.request, state_, response_);

            var objectResponse_ = Newtonsoft.Json.JsonConvert.DeserializeObject<StartConditionsCheckResult>(response_.DataAsText);
            return new SwaggerResponse<StartConditionsCheckResult>(response_.StatusCode.ToString(), response_.Headers, objectResponse_);
        }

        /// <summary>
        /// Start quest.
        /// </summary>
        public System.Threading.Tasks.Task<SwaggerResponse<StartQuestViewModel>> StartQuestAsync(int questId, QuestStartModel questStartModel)
        {
            return StartQuestAsync(questId, questStartModel, System.Threading.CancellationToken.None);
        }
        
        /// <summary>
        /// Start quest.
        /// </summary>
        public async System.Threading.Tasks.Task<SwaggerResponse<StartQuestViewModel>> StartQuestAsync(int questId, QuestStartModel questStartModel, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(this.BaseUrl != null ? this.BaseUrl.TrimEnd('/') : "").Append("/api/Quests/{questId}/start");
            urlBuilder_.Replace("{questId}", System.Uri.EscapeDataString(ConvertToString(questId, System.Globalization.CultureInfo.InvariantCulture)));
            var method_ = BestHTTP.HTTPMethods.Post;
            RequestState state_ = new RequestState() { RequestStartedAt = System.DateTime.UtcNow, Method = method_, Url = urlBuilder_.ToString() };
            RequestParameters param_ = new RequestParameters() { ApproximateSize = null, AuthToken = Token };

            var content_ = System.Text.Encoding.UTF8.GetBytes(Newtonsoft.Json.JsonConvert.SerializeObject(questStartModel, _settings.Value));
            RaiseOnRequest();
            var progress_ = await NetworkConnectionManager.MakeRequest(state_.Url, method_, content_, param_, RequestOptions.None).ToTask();
            var response_ = progress_.request.Response;
            RaiseOnResponse(progress_.request, state_, response_);

            var objectResponse_ = Newtonsoft.Json.JsonConvert.DeserializeObject<StartQuestViewModel>(response_.DataAsText);
            return new SwaggerResponse<StartQuestViewModel>(response_.StatusCode.ToString(), response_.Headers, objectResponse_);
        }

        /// <summary>
        /// Participate in raid.
        /// </summary>
        public System.Threading.Tasks.Task<SwaggerResponse<StartQuestViewModel>> ParticipateInRaidAsync(int questId, RaidParticipateModel raidParticipateModel)
        {
            return ParticipateInRaidAsync(questId, raidParticipateModel, System.Threading.CancellationToken.None);
        }
        
        /// <summary>
        /// Participate in raid.
        /// </summary>
        public async System.Threading.Tasks.Task<SwaggerResponse<StartQuestViewModel>> ParticipateInRaidAsync(int questId, RaidParticipateModel raidParticipateModel, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(this.BaseUrl != null ? this.BaseUrl.TrimEnd('/') : "").Append("/api/Quests/{questId}/raidParticipate");
            urlBuilder_.Replace("{questId}", System.Uri.EscapeDataString(ConvertToString(questId, System.Globalization.CultureInfo.InvariantCulture)));
            var method_ = BestHTTP.HTTPMethods.Post;
            RequestState state_ = new RequestState() { RequestStartedAt = System.DateTime.UtcNow, Method = method_, Url = urlBuilder_.ToString() };
            RequestParameters param_ = new RequestParameters() { ApproximateSize = null, AuthToken = Token };

            var content_ = System.Text.Encoding.UTF8.GetBytes(Newtonsoft.Json.JsonConvert.SerializeObject(raidParticipateModel, _settings.Value));
            RaiseOnRequest();
            var progress_ = await NetworkConnectionManager.MakeRequest(state_.Url, method_, content_, param_, RequestOptions.None).ToTask();
            var response_ = progress_.request.Response;
            RaiseOnResponse(progress_.request, state_, response_);

            var objectResponse_ = Newtonsoft.Json.JsonConvert.DeserializeObject<StartQuestViewModel>(response_.DataAsText);
            return new SwaggerResponse<StartQuestViewModel>(response_.StatusCode.ToString(), response_.Headers, objectResponse_);
        }

        /// <summary>
        /// Get helper list.
        /// </summary>
        /// <returns>Success</returns>
        public System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<QuestHelperUMonsterViewModel>>> GetHelperListAsync()
        {
            return GetHelperListAsync(System.Threading.CancellationToken.None);
        }
        
        /// <summary>
        /// Get helper list.
        /// </summary>
        /// <returns>Success</returns>
        public async System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<QuestHelperUMonsterViewModel>>> GetHelperListAsync(System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(this.BaseUrl != null ? this.BaseUrl.TrimEnd('/') : "").Append("/api/Quest/HelperList");
            var method_ = BestHTTP.HTTPMethods.Get;
            RequestState state_ = new RequestState() { RequestStartedAt = System.DateTime.UtcNow, Method = method_, Url = urlBuilder_.ToString() };
            RequestParameters param_ = new RequestParameters() { ApproximateSize = null, AuthToken = Token };
            var content_ = (byte[])null;
            RaiseOnRequest();
            var progress_ = await NetworkConnectionManager.MakeRequest(state_.Url, method_, content_, param_, RequestOptions.None).ToTask();
            var response_ = progress_.request.Response;
            RaiseOnResponse(progress_.request, state_, response_);

            var objectResponse_ = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.List<QuestHelperUMonsterViewModel>>(response_.DataAsText);
            return new SwaggerResponse<System.Collections.Generic.List<QuestHelperUMonsterViewModel>>(response_.StatusCode.ToString(), response_.Headers, objectResponse_);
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
