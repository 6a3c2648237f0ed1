using Otogi;
using Otogi.ApiClients;
namespace Albevio.ApiClients {
    using System = global::System;

    
    ///<summary>UMaterialsClient</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "11.17.19.0 (NJsonSchema v9.10.62.0 (Newtonsoft.Json v11.0.0.0))")]
    public class UMaterialsClient : Otogi.ApiClients.OtogiApiClientBase
    {
        private System.Lazy<Newtonsoft.Json.JsonSerializerSettings> jsonSerializerSettings;

        public UMaterialsClient()
        {
            jsonSerializerSettings = new System.Lazy<Newtonsoft.Json.JsonSerializerSettings>(() => {
                var settings = new Newtonsoft.Json.JsonSerializerSettings();                
                return settings;
            });
        }
        
        /// <summary>Get all UMaterials</summary>
        /// <returns>ok</returns>
        public System.Threading.Tasks.Task<Otogi.ApiClients.SwaggerResponse<System.Collections.Generic.List<UMaterialViewModel>>> GetUMaterialsAsync(System.Collections.Generic.IEnumerable<MaterialCategory> category)
        {
             return GetUMaterialsAsync(category, System.Threading.CancellationToken.None);
        }
    
        /// <summary>Get all UMaterials</summary>
        /// <returns>ok</returns>
        public async System.Threading.Tasks.Task<Otogi.ApiClients.SwaggerResponse<System.Collections.Generic.List<UMaterialViewModel>>> GetUMaterialsAsync(System.Collections.Generic.IEnumerable<MaterialCategory> category, System.Threading.CancellationToken cancellationToken)
        {
            
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/UMaterials?");
            if (category != null) {
                foreach (var item_ in category) { urlBuilder_.Append("category=").Append(System.Uri.EscapeDataString(ConvertToString(item_, System.Globalization.CultureInfo.InvariantCulture))).Append("&"); }
            }
            urlBuilder_.Length--;

            var method = BestHTTP.HTTPMethods.Get;
            RequestState requestState = new RequestState
            {
                RequestStartedAt = System.DateTime.UtcNow,
                Method = method,
                Url = urlBuilder_.ToString(),
            };
            var requestParameters = new RequestParameters
            {
                ApproximateSize = null,
                AuthToken = Token
            };
            byte[] bytes = null;
            RaiseOnRequest();
            RequestProgressReport progress_ = await UniRx.TaskObservableExtensions.ToTask(NetworkConnectionManager.MakeRequest(requestState.Url, method, bytes, requestParameters, RequestOptions.None));
            var request_ = progress_.request;
            var response_ = request_.Response;
            RaiseOnResponse(request_, requestState, response_);

            var responseData_ = response_.DataAsText;
            var result_ = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.List<UMaterialViewModel>>(responseData_);
            return new Otogi.ApiClients.SwaggerResponse<System.Collections.Generic.List<UMaterialViewModel>>(response_.StatusCode.ToString(), response_.Headers, result_);
        }

        /// <summary>Get UMaterial</summary>
        /// <returns>ok</returns>
        public System.Threading.Tasks.Task<Otogi.ApiClients.SwaggerResponse<UMaterialViewModel>> GetUMaterialAsync(int id)
        {
             return GetUMaterialAsync(id, System.Threading.CancellationToken.None);
        }
    
        /// <summary>Get UMaterial</summary>
        /// <returns>ok</returns>
        public async System.Threading.Tasks.Task<Otogi.ApiClients.SwaggerResponse<UMaterialViewModel>> GetUMaterialAsync(int id, System.Threading.CancellationToken cancellationToken)
        {
            
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/UMaterials/{id}");
            urlBuilder_.Replace("{id}", System.Uri.EscapeDataString(ConvertToString(id, System.Globalization.CultureInfo.InvariantCulture)));

            var method = BestHTTP.HTTPMethods.Get;
            RequestState requestState = new RequestState
            {
                RequestStartedAt = System.DateTime.UtcNow,
                Method = method,
                Url = urlBuilder_.ToString(),
            };
            var requestParameters = new RequestParameters
            {
                ApproximateSize = null,
                AuthToken = Token
            };
            byte[] bytes = null;
            RaiseOnRequest();
            RequestProgressReport progress_ = await UniRx.TaskObservableExtensions.ToTask(NetworkConnectionManager.MakeRequest(requestState.Url, method, bytes, requestParameters, RequestOptions.None));
            var request_ = progress_.request;
            var response_ = request_.Response;
            RaiseOnResponse(request_, requestState, response_);

            var responseData_ = response_.DataAsText;
            var result_ = Newtonsoft.Json.JsonConvert.DeserializeObject<UMaterialViewModel>(responseData_);
            return new Otogi.ApiClients.SwaggerResponse<UMaterialViewModel>(response_.StatusCode.ToString(), response_.Headers, result_);
        }

        private string ConvertToString(object value, System.Globalization.CultureInfo cultureInfo) {
            if (value is System.Enum) {
                string name = System.Enum.GetName(value.GetType(), value);
                if (name != null)
                {
                    var field = System.Reflection.IntrospectionExtensions.GetTypeInfo(value.GetType()).GetDeclaredField(name);
                    if (field != null) {
                        var attribute = System.Reflection.CustomAttributeExtensions.GetCustomAttribute(field, typeof(System.Runtime.Serialization.EnumMemberAttribute)) as System.Runtime.Serialization.EnumMemberAttribute;
                        if (attribute != null) {
                            return attribute.Value;
                        }
                    }
                }
            }
            else if (value is byte[]) {
                return System.Convert.ToBase64String((byte[]) value);
            }
            else if (value.GetType().IsArray) {
                var array = System.Linq.Enumerable.OfType<object>((System.Array) value);
                return string.Join(",", System.Linq.Enumerable.Select(array, o => ConvertToString(o, cultureInfo)));
            }
            return System.Convert.ToString(value, cultureInfo);
        }
    }

    ///<summary>UMissionsClient</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "11.17.19.0 (NJsonSchema v9.10.62.0 (Newtonsoft.Json v11.0.0.0))")]
    public class UMissionsClient : Otogi.ApiClients.OtogiApiClientBase
    {
        private System.Lazy<Newtonsoft.Json.JsonSerializerSettings> jsonSerializerSettings;

        public UMissionsClient()
        {
            jsonSerializerSettings = new System.Lazy<Newtonsoft.Json.JsonSerializerSettings>(() => {
                var settings = new Newtonsoft.Json.JsonSerializerSettings();
                return settings;
            });
        }
        
        /// <summary>Get the count of missions that are in the top bar to be shown with badges.</summary>
        /// <returns>ok</returns>
        public System.Threading.Tasks.Task<Otogi.ApiClients.SwaggerResponse<TopBadgeCountViewModel>> GetTopBadgeCountAsync()
        {
             return GetTopBadgeCountAsync(System.Threading.CancellationToken.None);
        }
    
        /// <summary>Get the count of missions that are in the top bar to be shown with badges.</summary>
        /// <returns>ok</returns>
        public async System.Threading.Tasks.Task<Otogi.ApiClients.SwaggerResponse<TopBadgeCountViewModel>> GetTopBadgeCountAsync(System.Threading.CancellationToken cancellationToken)
        {
            
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/UMissions/TopBadgeCount");

            var method = BestHTTP.HTTPMethods.Get;
            RequestState requestState = new RequestState
            {
                RequestStartedAt = System.DateTime.UtcNow,
                Method = method,
                Url = urlBuilder_.ToString(),
            };
            var requestParameters = new RequestParameters
            {
                ApproximateSize = null,
                AuthToken = Token
            };
            byte[] bytes = null;
            RaiseOnRequest();
            RequestProgressReport progress_ = await UniRx.TaskObservableExtensions.ToTask(NetworkConnectionManager.MakeRequest(requestState.Url, method, bytes, requestParameters, RequestOptions.None));
            var request_ = progress_.request;
            var response_ = request_.Response;
            RaiseOnResponse(request_, requestState, response_);

            var responseData_ = response_.DataAsText;
            var result_ = Newtonsoft.Json.JsonConvert.DeserializeObject<TopBadgeCountViewModel>(responseData_);
            return new Otogi.ApiClients.SwaggerResponse<TopBadgeCountViewModel>(response_.StatusCode.ToString(), response_.Headers, result_);
        }

        /// <summary>Sends the gift and flags its UMission as recieved</summary>
        /// <returns>ok</returns>
        public System.Threading.Tasks.Task<Otogi.ApiClients.SwaggerResponse<UMissionViewModel>> SendGiftAsync(int uMissionId)
        {
             return SendGiftAsync(uMissionId, System.Threading.CancellationToken.None);
        }
    
        /// <summary>Sends the gift and flags its UMission as recieved</summary>
        /// <returns>ok</returns>
        public async System.Threading.Tasks.Task<Otogi.ApiClients.SwaggerResponse<UMissionViewModel>> SendGiftAsync(int uMissionId, System.Threading.CancellationToken cancellationToken)
        {
            
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/UMissions/SendGift/{uMissionId}");
            urlBuilder_.Replace("{uMissionId}", System.Uri.EscapeDataString(ConvertToString(uMissionId, System.Globalization.CultureInfo.InvariantCulture)));

            var method = BestHTTP.HTTPMethods.Get;
            RequestState requestState = new RequestState
            {
                RequestStartedAt = System.DateTime.UtcNow,
                Method = method,
                Url = urlBuilder_.ToString(),
            };
            var requestParameters = new RequestParameters
            {
                ApproximateSize = null,
                AuthToken = Token
            };
            byte[] bytes = null;
            RaiseOnRequest();
            RequestProgressReport progress_ = await UniRx.TaskObservableExtensions.ToTask(NetworkConnectionManager.MakeRequest(requestState.Url, method, bytes, requestParameters, RequestOptions.None));
            var request_ = progress_.request;
            var response_ = request_.Response;
            RaiseOnResponse(request_, requestState, response_);

            var responseData_ = response_.DataAsText;
            var result_ = Newtonsoft.Json.JsonConvert.DeserializeObject<UMissionViewModel>(responseData_);
            return new Otogi.ApiClients.SwaggerResponse<UMissionViewModel>(response_.StatusCode.ToString(), response_.Headers, result_);
        }

        /// <summary>Get SendGift Mission Type</summary>
        /// <returns>ok</returns>
        public System.Threading.Tasks.Task<Otogi.ApiClients.SwaggerResponse<System.Collections.Generic.List<UMissionViewModel>>> GetSendGiftTypeAsync(MMissionCategoryTypes type)
        {
             return GetSendGiftTypeAsync(type, System.Threading.CancellationToken.None);
        }
    
        /// <summary>Get SendGift Mission Type</summary>
        /// <returns>ok</returns>
        public async System.Threading.Tasks.Task<Otogi.ApiClients.SwaggerResponse<System.Collections.Generic.List<UMissionViewModel>>> GetSendGiftTypeAsync(MMissionCategoryTypes type, System.Threading.CancellationToken cancellationToken)
        {
            
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/UMissions/SendGiftType/{type}");
            urlBuilder_.Replace("{type}", System.Uri.EscapeDataString(ConvertToString(type, System.Globalization.CultureInfo.InvariantCulture)));

            var method = BestHTTP.HTTPMethods.Get;
            RequestState requestState = new RequestState
            {
                RequestStartedAt = System.DateTime.UtcNow,
                Method = method,
                Url = urlBuilder_.ToString(),
            };
            var requestParameters = new RequestParameters
            {
                ApproximateSize = null,
                AuthToken = Token
            };
            byte[] bytes = null;
            RaiseOnRequest();
            RequestProgressReport progress_ = await UniRx.TaskObservableExtensions.ToTask(NetworkConnectionManager.MakeRequest(requestState.Url, method, bytes, requestParameters, RequestOptions.None));
            var request_ = progress_.request;
            var response_ = request_.Response;
            RaiseOnResponse(request_, requestState, response_);

            var responseData_ = response_.DataAsText;
            var result_ = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.List<UMissionViewModel>>(responseData_);
            return new Otogi.ApiClients.SwaggerResponse<System.Collections.Generic.List<UMissionViewModel>>(response_.StatusCode.ToString(), response_.Headers, result_);
        }

        /// <summary>Get Pre SendGift Mission Type</summary>
        /// <returns>ok</returns>
        public System.Threading.Tasks.Task<Otogi.ApiClients.SwaggerResponse<System.Collections.Generic.List<PreSendGitfViewModel>>> GetPreSendGiftTypeAsync(MMissionCategoryTypes type)
        {
             return GetPreSendGiftTypeAsync(type, System.Threading.CancellationToken.None);
        }
    
        /// <summary>Get Pre SendGift Mission Type</summary>
        /// <returns>ok</returns>
        public async System.Threading.Tasks.Task<Otogi.ApiClients.SwaggerResponse<System.Collections.Generic.List<PreSendGitfViewModel>>> GetPreSendGiftTypeAsync(MMissionCategoryTypes type, System.Threading.CancellationToken cancellationToken)
        {
            
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/UMissions/PreSendGiftType/{type}");
            urlBuilder_.Replace("{type}", System.Uri.EscapeDataString(ConvertToString(type, System.Globalization.CultureInfo.InvariantCulture)));

            var method = BestHTTP.HTTPMethods.Get;
            RequestState requestState = new RequestState
            {
                RequestStartedAt = System.DateTime.UtcNow,
                Method = method,
                Url = urlBuilder_.ToString(),
            };
            var requestParameters = new RequestParameters
            {
                ApproximateSize = null,
                AuthToken = Token
            };
            byte[] bytes = null;
            RaiseOnRequest();
            RequestProgressReport progress_ = await UniRx.TaskObservableExtensions.ToTask(NetworkConnectionManager.MakeRequest(requestState.Url, method, bytes, requestParameters, RequestOptions.None));
            var request_ = progress_.request;
            var response_ = request_.Response;
            RaiseOnResponse(request_, requestState, response_);

            var responseData_ = response_.DataAsText;
            var result_ = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.List<PreSendGitfViewModel>>(responseData_);
            return new Otogi.ApiClients.SwaggerResponse<System.Collections.Generic.List<PreSendGitfViewModel>>(response_.StatusCode.ToString(), response_.Headers, result_);
        }

        /// <summary>Obtener misiones actuales por category unicamente</summary>
        /// <returns>ok</returns>
        public System.Threading.Tasks.Task<Otogi.ApiClients.SwaggerResponse<System.Collections.Generic.List<UMissionViewModel>>> GetCurrentMissionListAsync(MMissionCategoryTypes type)
        {
             return GetCurrentMissionListAsync(type, System.Threading.CancellationToken.None);
        }
    
        /// <summary>Obtener misiones actuales por category unicamente</summary>
        /// <returns>ok</returns>
        public async System.Threading.Tasks.Task<Otogi.ApiClients.SwaggerResponse<System.Collections.Generic.List<UMissionViewModel>>> GetCurrentMissionListAsync(MMissionCategoryTypes type, System.Threading.CancellationToken cancellationToken)
        {
            
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/UMissions/MissionList/{type}");
            urlBuilder_.Replace("{type}", System.Uri.EscapeDataString(ConvertToString(type, System.Globalization.CultureInfo.InvariantCulture)));

            var method = BestHTTP.HTTPMethods.Get;
            RequestState requestState = new RequestState
            {
                RequestStartedAt = System.DateTime.UtcNow,
                Method = method,
                Url = urlBuilder_.ToString(),
            };
            var requestParameters = new RequestParameters
            {
                ApproximateSize = null,
                AuthToken = Token
            };
            byte[] bytes = null;
            RaiseOnRequest();
            RequestProgressReport progress_ = await UniRx.TaskObservableExtensions.ToTask(NetworkConnectionManager.MakeRequest(requestState.Url, method, bytes, requestParameters, RequestOptions.None));
            var request_ = progress_.request;
            var response_ = request_.Response;
            RaiseOnResponse(request_, requestState, response_);

            var responseData_ = response_.DataAsText;
            var result_ = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.List<UMissionViewModel>>(responseData_);
            return new Otogi.ApiClients.SwaggerResponse<System.Collections.Generic.List<UMissionViewModel>>(response_.StatusCode.ToString(), response_.Headers, result_);
        }

        /// <summary>Gets the Tutorial missions</summary>
        /// <returns>ok</returns>
        public System.Threading.Tasks.Task<Otogi.ApiClients.SwaggerResponse<UMissionViewModel>> TutobabaAsync()
        {
             return TutobabaAsync(System.Threading.CancellationToken.None);
        }
    
        /// <summary>Gets the Tutorial missions</summary>
        /// <returns>ok</returns>
        public async System.Threading.Tasks.Task<Otogi.ApiClients.SwaggerResponse<UMissionViewModel>> TutobabaAsync(System.Threading.CancellationToken cancellationToken)
        {
            
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/UMissions/MissionTutorial");

            var method = BestHTTP.HTTPMethods.Get;
            RequestState requestState = new RequestState
            {
                RequestStartedAt = System.DateTime.UtcNow,
                Method = method,
                Url = urlBuilder_.ToString(),
            };
            var requestParameters = new RequestParameters
            {
                ApproximateSize = null,
                AuthToken = Token
            };
            byte[] bytes = null;
            RaiseOnRequest();
            RequestProgressReport progress_ = await UniRx.TaskObservableExtensions.ToTask(NetworkConnectionManager.MakeRequest(requestState.Url, method, bytes, requestParameters, RequestOptions.None));
            var request_ = progress_.request;
            var response_ = request_.Response;
            RaiseOnResponse(request_, requestState, response_);

            var responseData_ = response_.DataAsText;
            var result_ = Newtonsoft.Json.JsonConvert.DeserializeObject<UMissionViewModel>(responseData_);
            return new Otogi.ApiClients.SwaggerResponse<UMissionViewModel>(response_.StatusCode.ToString(), response_.Headers, result_);
        }

        /// <returns>ok</returns>
        public System.Threading.Tasks.Task<Otogi.ApiClients.SwaggerResponse<System.Collections.Generic.List<UMissionViewModel>>> GetMissionTutorialSendGiftTypeAsync()
        {
             return GetMissionTutorialSendGiftTypeAsync(System.Threading.CancellationToken.None);
        }
    
        /// <returns>ok</returns>
        public async System.Threading.Tasks.Task<Otogi.ApiClients.SwaggerResponse<System.Collections.Generic.List<UMissionViewModel>>> GetMissionTutorialSendGiftTypeAsync(System.Threading.CancellationToken cancellationToken)
        {
            
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/UMissions/MissionTutorial/SendGiftType");

            var method = BestHTTP.HTTPMethods.Get;
            RequestState requestState = new RequestState
            {
                RequestStartedAt = System.DateTime.UtcNow,
                Method = method,
                Url = urlBuilder_.ToString(),
            };
            var requestParameters = new RequestParameters
            {
                ApproximateSize = null,
                AuthToken = Token
            };
            byte[] bytes = null;
            RaiseOnRequest();
            RequestProgressReport progress_ = await UniRx.TaskObservableExtensions.ToTask(NetworkConnectionManager.MakeRequest(requestState.Url, method, bytes, requestParameters, RequestOptions.None));
            var request_ = progress_.request;
            var response_ = request_.Response;
            RaiseOnResponse(request_, requestState, response_);

            var responseData_ = response_.DataAsText;
            var result_ = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.List<UMissionViewModel>>(responseData_);
            return new Otogi.ApiClients.SwaggerResponse<System.Collections.Generic.List<UMissionViewModel>>(response_.StatusCode.ToString(), response_.Headers, result_);
        }

        /// <summary>When the initial missions.</summary>
        /// <returns>ok</returns>
        public System.Threading.Tasks.Task<Otogi.ApiClients.SwaggerResponse<bool>> CreateMissionRecordsAsync()
        {
             return CreateMissionRecordsAsync(System.Threading.CancellationToken.None);
        }
    
        /// <summary>When the initial missions.</summary>
        /// <returns>ok</returns>
        public async System.Threading.Tasks.Task<Otogi.ApiClients.SwaggerResponse<bool>> CreateMissionRecordsAsync(System.Threading.CancellationToken cancellationToken)
        {
            
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/UMissions/CreateRecords");

            var method = BestHTTP.HTTPMethods.Post;
            RequestState requestState = new RequestState
            {
                RequestStartedAt = System.DateTime.UtcNow,
                Method = method,
                Url = urlBuilder_.ToString(),
            };
            var requestParameters = new RequestParameters
            {
                ApproximateSize = null,
                AuthToken = Token
            };
            byte[] bytes = null;
            RaiseOnRequest();
            RequestProgressReport progress_ = await UniRx.TaskObservableExtensions.ToTask(NetworkConnectionManager.MakeRequest(requestState.Url, method, bytes, requestParameters, RequestOptions.None));
            var request_ = progress_.request;
            var response_ = request_.Response;
            RaiseOnResponse(request_, requestState, response_);

            var responseData_ = response_.DataAsText;
            var result_ = Newtonsoft.Json.JsonConvert.DeserializeObject<bool>(responseData_);
            return new Otogi.ApiClients.SwaggerResponse<bool>(response_.StatusCode.ToString(), response_.Headers, result_);
        }

        /// <summary>Get total mission cantidad list</summary>
        /// <param name="eventId">eventId argument</param>
        /// <returns>ok</returns>
        public System.Threading.Tasks.Task<Otogi.ApiClients.SwaggerResponse<System.Collections.Generic.List<UsersCollaborationMissionViewModel>>> GetEventAllUsersMissionsAsync(int eventId)
        {
             return GetEventAllUsersMissionsAsync(eventId, System.Threading.CancellationToken.None);
        }
    
        /// <summary>Get total mission cantidad list</summary>
        /// <param name="eventId">eventId argument</param>
        /// <returns>ok</returns>
        public async System.Threading.Tasks.Task<Otogi.ApiClients.SwaggerResponse<System.Collections.Generic.List<UsersCollaborationMissionViewModel>>> GetEventAllUsersMissionsAsync(int eventId, System.Threading.CancellationToken cancellationToken)
        {
            
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/EventAllUsersTotalMissions/{eventId}");
            urlBuilder_.Replace("{eventId}", System.Uri.EscapeDataString(ConvertToString(eventId, System.Globalization.CultureInfo.InvariantCulture)));

            var method = BestHTTP.HTTPMethods.Get;
            RequestState requestState = new RequestState
            {
                RequestStartedAt = System.DateTime.UtcNow,
                Method = method,
                Url = urlBuilder_.ToString(),
            };
            var requestParameters = new RequestParameters
            {
                ApproximateSize = null,
                AuthToken = Token
            };
            byte[] bytes = null;
            RaiseOnRequest();
            RequestProgressReport progress_ = await UniRx.TaskObservableExtensions.ToTask(NetworkConnectionManager.MakeRequest(requestState.Url, method, bytes, requestParameters, RequestOptions.None));
            var request_ = progress_.request;
            var response_ = request_.Response;
            RaiseOnResponse(request_, requestState, response_);

            var responseData_ = response_.DataAsText;
            var result_ = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.List<UsersCollaborationMissionViewModel>>(responseData_);
            return new Otogi.ApiClients.SwaggerResponse<System.Collections.Generic.List<UsersCollaborationMissionViewModel>>(response_.StatusCode.ToString(), response_.Headers, result_);
        }

        private string ConvertToString(object value, System.Globalization.CultureInfo cultureInfo) {
            if (value is System.Enum) {
                string name = System.Enum.GetName(value.GetType(), value);
                if (name != null)
                {
                    var field = System.Reflection.IntrospectionExtensions.GetTypeInfo(value.GetType()).GetDeclaredField(name);
                    if (field != null) {
                        var attribute = System.Reflection.CustomAttributeExtensions.GetCustomAttribute(field, typeof(System.Runtime.Serialization.EnumMemberAttribute)) as System.Runtime.Serialization.EnumMemberAttribute;
                        if (attribute != null) {
                            return attribute.Value;
                        }
                    }
                }
            }
            else if (value is byte[]) {
                return System.Convert.ToBase64String((byte[]) value);
            }
            else if (value.GetType().IsArray) {
                var array = System.Linq.Enumerable.OfType<object>((System.Array) value);
                return string.Join(",", System.Linq.Enumerable.Select(array, o => ConvertToString(o, cultureInfo)));
            }
            return System.Convert.ToString(value, cultureInfo);
        }
    }

    ///<summary>UMonsterEvolutionsClient</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "11.17.19.0 (NJsonSchema v9.10.62.0 (Newtonsoft.Json v11.0.0.0))")]
    public class UMonsterEvolutionsClient : Otogi.ApiClients.OtogiApiClientBase
    {
        private System.Lazy<Newtonsoft.Json.JsonSerializerSettings> jsonSerializerSettings;

        public UMonsterEvolutionsClient()
        {
            jsonSerializerSettings = new System.Lazy<Newtonsoft.Json.JsonSerializerSettings>(() => {
                var settings = new Newtonsoft.Json.JsonSerializerSettings();
                return settings;
            });
        }
        
        /// <summary>Get UMonsterEvolutionList Detail</summary>
        /// <returns>ok</returns>
        public System.Threading.Tasks.Task<Otogi.ApiClients.SwaggerResponse<UMonsterEvolutionListViewModel>> GetUMonsterEvolutionListAsync(int mMonsterId)
        {
             return GetUMonsterEvolutionListAsync(mMonsterId, System.Threading.CancellationToken.None);
        }
    
        /// <summary>Get UMonsterEvolutionList Detail</summary>
        /// <returns>ok</returns>
        public async System.Threading.Tasks.Task<Otogi.ApiClients.SwaggerResponse<UMonsterEvolutionListViewModel>> GetUMonsterEvolutionListAsync(int mMonsterId, System.Threading.CancellationToken cancellationToken)
        {
            
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/UMonsterEvolution/MaterialList/{mMonsterId}");
            urlBuilder_.Replace("{mMonsterId}", System.Uri.EscapeDataString(ConvertToString(mMonsterId, System.Globalization.CultureInfo.InvariantCulture)));

            var method = BestHTTP.HTTPMethods.Get;
            RequestState requestState = new RequestState
            {
                RequestStartedAt = System.DateTime.UtcNow,
                Method = method,
                Url = urlBuilder_.ToString(),
            };
            var requestParameters = new RequestParameters
            {
                ApproximateSize = null,
                AuthToken = Token
            };
            byte[] bytes = null;
            RaiseOnRequest();
            RequestProgressReport progress_ = await UniRx.TaskObservableExtensions.ToTask(NetworkConnectionManager.MakeRequest(requestState.Url, method, bytes, requestParameters, RequestOptions.None));
            var request_ = progress_.request;
            var response_ = request_.Response;
            RaiseOnResponse(request_, requestState, response_);

            var responseData_ = response_.DataAsText;
            var result_ = Newtonsoft.Json.JsonConvert.DeserializeObject<UMonsterEvolutionListViewModel>(responseData_);
            return new Otogi.ApiClients.SwaggerResponse<UMonsterEvolutionListViewModel>(response_.StatusCode.ToString(), response_.Headers, result_);
        }

        /// <summary>Get UMonsterEvolution VictimMonsterList Detail</summary>
        /// <param name="mMonsterId">To decide result by M_MoNSTER.ID</param>
        /// <param name="current">Get items at increments of 10. 
        ///  (To be more exact, acquisition start position. 
        ///  However, 0 is the head uuid corresponding to the UUSER</param>
        /// <returns>ok</returns>
        public System.Threading.Tasks.Task<Otogi.ApiClients.SwaggerResponse<UMonsterEvolutionVictimMonsterListViewModel>> GetUMonsterEvolutionVictimMonsterListAsync(int mMonsterId, int current)
        {
             return GetUMonsterEvolutionVictimMonsterListAsync(mMonsterId, current, System.Threading.CancellationToken.None);
        }
    
        /// <summary>Get UMonsterEvolution VictimMonsterList Detail</summary>
        /// <param name="mMonsterId">To decide result by M_MoNSTER.ID</param>
        /// <param name="current">Get items at increments of 10. 
        ///  (To be more exact, acquisition start position. 
        ///  However, 0 is the head uuid corresponding to the UUSER</param>
        /// <returns>ok</returns>
        public async System.Threading.Tasks.Task<Otogi.ApiClients.SwaggerResponse<UMonsterEvolutionVictimMonsterListViewModel>> GetUMonsterEvolutionVictimMonsterListAsync(int mMonsterId, int current, System.Threading.CancellationToken cancellationToken)
        {
            
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/UMonsterEvolution/VictimMonsterList/{mMonsterId}?");
            urlBuilder_.Replace("{mMonsterId}", System.Uri.EscapeDataString(ConvertToString(mMonsterId, System.Globalization.CultureInfo.InvariantCulture)));
            urlBuilder_.Append("current=").Append(System.Uri.EscapeDataString(ConvertToString(current, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
            urlBuilder_.Length--;

            var method = BestHTTP.HTTPMethods.Get;
            RequestState requestState = new RequestState
            {
                RequestStartedAt = System.DateTime.UtcNow,
                Method = method,
                Url = urlBuilder_.ToString(),
            };
            var requestParameters = new RequestParameters
            {
                ApproximateSize = null,
                AuthToken = Token
            };
            byte[] bytes = null;
            RaiseOnRequest();
            RequestProgressReport progress_ = await UniRx.TaskObservableExtensions.ToTask(NetworkConnectionManager.MakeRequest(requestState.Url, method, bytes, requestParameters, RequestOptions.None));
            var request_ = progress_.request;
            var response_ = request_.Response;
            RaiseOnResponse(request_, requestState, response_);

            var responseData_ = response_.DataAsText;
            var result_ = Newtonsoft.Json.JsonConvert.DeserializeObject<UMonsterEvolutionVictimMonsterListViewModel>(responseData_);
            return new Otogi.ApiClients.SwaggerResponse<UMonsterEvolutionVictimMonsterListViewModel>(response_.StatusCode.ToString(), response_.Headers, result_);
        }

        private string ConvertToString(object value, System.Globalization.CultureInfo cultureInfo) {
            if (value is System.Enum) {
                string name = System.Enum.GetName(value.GetType(), value);
                if (name != null)
                {
                    var field = System.Reflection.IntrospectionExtensions.GetTypeInfo(value.GetType()).GetDeclaredField(name);
                    if (field != null) {
                        var attribute = System.Reflection.CustomAttributeExtensions.GetCustomAttribute(field, typeof(System.Runtime.Serialization.EnumMemberAttribute)) as System.Runtime.Serialization.EnumMemberAttribute;
                        if (attribute != null) {
                            return attribute.Value;
                        }
                    }
                }
            }
            else if (value is byte[]) {
                return System.Convert.ToBase64String((byte[]) value);
            }
            else if (value.GetType().IsArray) {
                var array = System.Linq.Enumerable.OfType<object>((System.Array) value);
                return string.Join(",", System.Linq.Enumerable.Select(array, o => ConvertToString(o, cultureInfo)));
            }
            return System.Convert.ToString(value, cultureInfo);
        }
    }
}
