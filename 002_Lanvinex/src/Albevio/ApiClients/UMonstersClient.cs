using Otogi;
using Otogi.ApiClients;
namespace Albevio.ApiClients {
    using System = global::System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Threading.Tasks;
    using System.Reflection;
    using System.Runtime.Serialization;
    using Newtonsoft.Json;
    using UniRx;
    using Debug = UnityEngine.Debug;
    

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "11.17.19.0 (NJsonSchema v9.10.62.0 (Newtonsoft.Json v11.0.0.0))")]
    public class UMonstersClient : OtogiApiClientBase {
        private System.Lazy<Newtonsoft.Json.JsonSerializerSettings> jsonSerializerSettings;

        public UMonstersClient() {
            jsonSerializerSettings = new System.Lazy<Newtonsoft.Json.JsonSerializerSettings>(() => new Newtonsoft.Json.JsonSerializerSettings());
        }
    
        public System.Threading.Tasks.Task<SwaggerResponse<UPartyCategoryViewModel>> PostEquipmentNakedPartyAsync(int position)
        {
            return PostEquipmentNakedPartyAsync(position, System.Threading.CancellationToken.None);
        }

        public async System.Threading.Tasks.Task<SwaggerResponse<UPartyCategoryViewModel>> PostEquipmentNakedPartyAsync(int position, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append((BaseUrl != null ? BaseUrl.TrimEnd('/') : "")).Append("/api/UMonsterEquipment/NakedParty/{position}");
            urlBuilder_.Replace("{position}", System.Uri.EscapeDataString(ConvertToString(position, System.Globalization.CultureInfo.InvariantCulture)));

            var method_ = BestHTTP.HTTPMethods.Post;
            
            RequestState requestState_ = new RequestState {
                RequestStartedAt = System.DateTime.UtcNow,
                Method = method_,
                Url = urlBuilder_.ToString(),
            };

            var requestParameters_ = new RequestParameters {
                ApproximateSize = null,
                AuthToken = this.Token,
            };
            
            byte[] bodyData_ = null;

            RaiseOnRequest();

            var progress_ = await NetworkConnectionManager
                .MakeRequest(requestState_.Url, method_, bodyData_, requestParameters_, RequestOptions.None)
                .ToTask();
            
            var httpResponse_ = progress_.request.Response;
            
            RaiseOnResponse(progress_.request, requestState_, httpResponse_);

            var responseData_ = httpResponse_.DataAsText;
            var result_ = Newtonsoft.Json.JsonConvert.DeserializeObject<UPartyCategoryViewModel>(responseData_);
            return new SwaggerResponse<UPartyCategoryViewModel>(httpResponse_.StatusCode.ToString(), httpResponse_.Headers, result_);
        }
    
        public System.Threading.Tasks.Task<SwaggerResponse<bool>> PostQuestHelperMonsterAsync(SetMonsterModel monster)
        {
            return PostQuestHelperMonsterAsync(monster, System.Threading.CancellationToken.None);
        }

        public async System.Threading.Tasks.Task<SwaggerResponse<bool>> PostQuestHelperMonsterAsync(SetMonsterModel monster, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append((BaseUrl != null ? BaseUrl.TrimEnd('/') : "")).Append("/api/QuestHelper/SetMonster/");

            var method_ = BestHTTP.HTTPMethods.Post;
            
            RequestState requestState_ = new RequestState {
                RequestStartedAt = System.DateTime.UtcNow,
                Method = method_,
                Url = urlBuilder_.ToString(),
            };

            var requestParameters_ = new RequestParameters {
                ApproximateSize = null,
                AuthToken = this.Token,
            };
            
            byte[] bodyData_ = System.Text.Encoding.UTF8.GetBytes(Newtonsoft.Json.JsonConvert.SerializeObject(monster, jsonSerializerSettings.Value));

            RaiseOnRequest();

            var progress_ = await NetworkConnectionManager
                .MakeRequest(requestState_.Url, method_, bodyData_, requestParameters_, RequestOptions.None)
                .ToTask();
            
            var httpResponse_ = progress_.request.Response;
            
            RaiseOnResponse(progress_.request, requestState_, httpResponse_);

            var responseData_ = httpResponse_.DataAsText;
            var result_ = Newtonsoft.Json.JsonConvert.DeserializeObject<bool>(responseData_);
            return new SwaggerResponse<bool>(httpResponse_.StatusCode.ToString(), httpResponse_.Headers, result_);
        }
    
        public System.Threading.Tasks.Task<SwaggerResponse<UMonsterDetailViewModel>> PostEquipmentNakedAsync(int uMonsterId)
        {
            return PostEquipmentNakedAsync(uMonsterId, System.Threading.CancellationToken.None);
        }

        public async System.Threading.Tasks.Task<SwaggerResponse<UMonsterDetailViewModel>> PostEquipmentNakedAsync(int uMonsterId, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append((BaseUrl != null ? BaseUrl.TrimEnd('/') : "")).Append("/api/UMonsterEquipment/Naked/{uMonsterId}");
            urlBuilder_.Replace("{uMonsterId}", System.Uri.EscapeDataString(ConvertToString(uMonsterId, System.Globalization.CultureInfo.InvariantCulture)));

            var method_ = BestHTTP.HTTPMethods.Post;
            
            RequestState requestState_ = new RequestState {
                RequestStartedAt = System.DateTime.UtcNow,
                Method = method_,
                Url = urlBuilder_.ToString(),
            };

            var requestParameters_ = new RequestParameters {
                ApproximateSize = null,
                AuthToken = this.Token,
            };
            
            byte[] bodyData_ = null;

            RaiseOnRequest();

            var progress_ = await NetworkConnectionManager
                .MakeRequest(requestState_.Url, method_, bodyData_, requestParameters_, RequestOptions.None)
                .ToTask();
            
            var httpResponse_ = progress_.request.Response;
            
            RaiseOnResponse(progress_.request, requestState_, httpResponse_);

            var responseData_ = httpResponse_.DataAsText;
            var result_ = Newtonsoft.Json.JsonConvert.DeserializeObject<UMonsterDetailViewModel>(responseData_);
            return new SwaggerResponse<UMonsterDetailViewModel>(httpResponse_.StatusCode.ToString(), httpResponse_.Headers, result_);
        }
    
        public System.Threading.Tasks.Task<SwaggerResponse<UMonsterDetailViewModel>> PostCastoffEquipmentAccessoryAsync(int uMonsterId)
        {
            return PostCastoffEquipmentAccessoryAsync(uMonsterId, System.Threading.CancellationToken.None);
        }

        public async System.Threading.Tasks.Task<SwaggerResponse<UMonsterDetailViewModel>> PostCastoffEquipmentAccessoryAsync(int uMonsterId, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append((BaseUrl != null ? BaseUrl.TrimEnd('/') : "")).Append("/api/UMonsterEquipmentAccessory/Castoff/{uMonsterId}");
            urlBuilder_.Replace("{uMonsterId}", System.Uri.EscapeDataString(ConvertToString(uMonsterId, System.Globalization.CultureInfo.InvariantCulture)));

            var method_ = BestHTTP.HTTPMethods.Post;
            
            RequestState requestState_ = new RequestState {
                RequestStartedAt = System.DateTime.UtcNow,
                Method = method_,
                Url = urlBuilder_.ToString(),
            };

            var requestParameters_ = new RequestParameters {
                ApproximateSize = null,
                AuthToken = this.Token,
            };
            
            byte[] bodyData_ = null;

            RaiseOnRequest();

            var progress_ = await NetworkConnectionManager
                .MakeRequest(requestState_.Url, method_, bodyData_, requestParameters_, RequestOptions.None)
                .ToTask();
            
            var httpResponse_ = progress_.request.Response;
            
            RaiseOnResponse(progress_.request, requestState_, httpResponse_);

            var responseData_ = httpResponse_.DataAsText;
            var result_ = Newtonsoft.Json.JsonConvert.DeserializeObject<UMonsterDetailViewModel>(responseData_);
            return new SwaggerResponse<UMonsterDetailViewModel>(httpResponse_.StatusCode.ToString(), httpResponse_.Headers, result_);
        }
    
        public System.Threading.Tasks.Task<SwaggerResponse<UMonsterDetailViewModel>> PostCastoffEquipmentWeaponAsync(int uMonsterId)
        {
            return PostCastoffEquipmentWeaponAsync(uMonsterId, System.Threading.CancellationToken.None);
        }

        public async System.Threading.Tasks.Task<SwaggerResponse<UMonsterDetailViewModel>> PostCastoffEquipmentWeaponAsync(int uMonsterId, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append((BaseUrl != null ? BaseUrl.TrimEnd('/') : "")).Append("/api/UMonsterEquipmentWeapon/Castoff/{uMonsterId}");
            urlBuilder_.Replace("{uMonsterId}", System.Uri.EscapeDataString(ConvertToString(uMonsterId, System.Globalization.CultureInfo.InvariantCulture)));

            var method_ = BestHTTP.HTTPMethods.Post;
            
            RequestState requestState_ = new RequestState {
                RequestStartedAt = System.DateTime.UtcNow,
                Method = method_,
                Url = urlBuilder_.ToString(),
            };

            var requestParameters_ = new RequestParameters {
                ApproximateSize = null,
                AuthToken = this.Token,
            };
            
            byte[] bodyData_ = null;

            RaiseOnRequest();

            var progress_ = await NetworkConnectionManager
                .MakeRequest(requestState_.Url, method_, bodyData_, requestParameters_, RequestOptions.None)
                .ToTask();
            
            var httpResponse_ = progress_.request.Response;
            
            RaiseOnResponse(progress_.request, requestState_, httpResponse_);

            var responseData_ = httpResponse_.DataAsText;
            var result_ = Newtonsoft.Json.JsonConvert.DeserializeObject<UMonsterDetailViewModel>(responseData_);
            return new SwaggerResponse<UMonsterDetailViewModel>(httpResponse_.StatusCode.ToString(), httpResponse_.Headers, result_);
        }
    
        public System.Threading.Tasks.Task<SwaggerResponse<UMonsterDetailViewModel>> PostEquipmentAccessoryAsync(int uMonsterId, int uAccessoryId)
        {
            return PostEquipmentAccessoryAsync(uMonsterId, uAccessoryId, System.Threading.CancellationToken.None);
        }

        public async System.Threading.Tasks.Task<SwaggerResponse<UMonsterDetailViewModel>> PostEquipmentAccessoryAsync(int uMonsterId, int uAccessoryId, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append((BaseUrl != null ? BaseUrl.TrimEnd('/') : "")).Append("/api/UMonsterEquipmentAccessory/Equipment/{uMonsterId}/{uAccessoryId}");
            urlBuilder_.Replace("{uMonsterId}", System.Uri.EscapeDataString(ConvertToString(uMonsterId, System.Globalization.CultureInfo.InvariantCulture)));
            urlBuilder_.Replace("{uAccessoryId}", System.Uri.EscapeDataString(ConvertToString(uAccessoryId, System.Globalization.CultureInfo.InvariantCulture)));

            var method_ = BestHTTP.HTTPMethods.Post;
            
            RequestState requestState_ = new RequestState {
                RequestStartedAt = System.DateTime.UtcNow,
                Method = method_,
                Url = urlBuilder_.ToString(),
            };

            var requestParameters_ = new RequestParameters {
                ApproximateSize = null,
                AuthToken = this.Token,
            };
            
            byte[] bodyData_ = null;

            RaiseOnRequest();

            var progress_ = await NetworkConnectionManager
                .MakeRequest(requestState_.Url, method_, bodyData_, requestParameters_, RequestOptions.None)
                .ToTask();
            
            var httpResponse_ = progress_.request.Response;
            
            RaiseOnResponse(progress_.request, requestState_, httpResponse_);

            var responseData_ = httpResponse_.DataAsText;
            var result_ = Newtonsoft.Json.JsonConvert.DeserializeObject<UMonsterDetailViewModel>(responseData_);
            return new SwaggerResponse<UMonsterDetailViewModel>(httpResponse_.StatusCode.ToString(), httpResponse_.Headers, result_);
        }
    
        public System.Threading.Tasks.Task<SwaggerResponse<UMonsterDetailViewModel>> PostEquipmentWeaponAsync(int uMonsterId, int uWeaponId)
        {
            return PostEquipmentWeaponAsync(uMonsterId, uWeaponId, System.Threading.CancellationToken.None);
        }

        public async System.Threading.Tasks.Task<SwaggerResponse<UMonsterDetailViewModel>> PostEquipmentWeaponAsync(int uMonsterId, int uWeaponId, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append((BaseUrl != null ? BaseUrl.TrimEnd('/') : "")).Append("/api/UMonsterEquipmentWeapon/Equipment/{uMonsterId}/{uWeaponId}");
            urlBuilder_.Replace("{uMonsterId}", System.Uri.EscapeDataString(ConvertToString(uMonsterId, System.Globalization.CultureInfo.InvariantCulture)));
            urlBuilder_.Replace("{uWeaponId}", System.Uri.EscapeDataString(ConvertToString(uWeaponId, System.Globalization.CultureInfo.InvariantCulture)));

            var method_ = BestHTTP.HTTPMethods.Post;
            
            RequestState requestState_ = new RequestState {
                RequestStartedAt = System.DateTime.UtcNow,
                Method = method_,
                Url = urlBuilder_.ToString(),
            };

            var requestParameters_ = new RequestParameters {
                ApproximateSize = null,
                AuthToken = this.Token,
            };
            
            byte[] bodyData_ = null;

            RaiseOnRequest();

            var progress_ = await NetworkConnectionManager
                .MakeRequest(requestState_.Url, method_, bodyData_, requestParameters_, RequestOptions.None)
                .ToTask();
            
            var httpResponse_ = progress_.request.Response;
            
            RaiseOnResponse(progress_.request, requestState_, httpResponse_);

            var responseData_ = httpResponse_.DataAsText;
            var result_ = Newtonsoft.Json.JsonConvert.DeserializeObject<UMonsterDetailViewModel>(responseData_);
            return new SwaggerResponse<UMonsterDetailViewModel>(httpResponse_.StatusCode.ToString(), httpResponse_.Headers, result_);
        }
    
        public System.Threading.Tasks.Task<SwaggerResponse<UMonsterDetailViewModel>> PostEvolutionUMonsterAsync(int uMonsterId, EvolveModel model)
        {
            return PostEvolutionUMonsterAsync(uMonsterId, model, System.Threading.CancellationToken.None);
        }

        public async System.Threading.Tasks.Task<SwaggerResponse<UMonsterDetailViewModel>> PostEvolutionUMonsterAsync(int uMonsterId, EvolveModel model, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append((BaseUrl != null ? BaseUrl.TrimEnd('/') : "")).Append("/api/UMonsters/{uMonsterId}/evolve");
            urlBuilder_.Replace("{uMonsterId}", System.Uri.EscapeDataString(ConvertToString(uMonsterId, System.Globalization.CultureInfo.InvariantCulture)));

            var method_ = BestHTTP.HTTPMethods.Post;
            
            RequestState requestState_ = new RequestState {
                RequestStartedAt = System.DateTime.UtcNow,
                Method = method_,
                Url = urlBuilder_.ToString(),
            };

            var requestParameters_ = new RequestParameters {
                ApproximateSize = null,
                AuthToken = this.Token,
            };
            
            byte[] bodyData_ = System.Text.Encoding.UTF8.GetBytes(Newtonsoft.Json.JsonConvert.SerializeObject(model, jsonSerializerSettings.Value));

            RaiseOnRequest();

            var progress_ = await NetworkConnectionManager
                .MakeRequest(requestState_.Url, method_, bodyData_, requestParameters_, RequestOptions.None)
                .ToTask();
            
            var httpResponse_ = progress_.request.Response;
            
            RaiseOnResponse(progress_.request, requestState_, httpResponse_);

            var responseData_ = httpResponse_.DataAsText;
            var result_ = Newtonsoft.Json.JsonConvert.DeserializeObject<UMonsterDetailViewModel>(responseData_);
            return new SwaggerResponse<UMonsterDetailViewModel>(httpResponse_.StatusCode.ToString(), httpResponse_.Headers, result_);
        }
    
        public System.Threading.Tasks.Task<SwaggerResponse<MonsterEnhanceResultViewModel>> EnhanceMonsterAsync(int uMonsterId, EnhanceModel enhanceModel)
        {
            return EnhanceMonsterAsync(uMonsterId, enhanceModel, System.Threading.CancellationToken.None);
        }

        public async System.Threading.Tasks.Task<SwaggerResponse<MonsterEnhanceResultViewModel>> EnhanceMonsterAsync(int uMonsterId, EnhanceModel enhanceModel, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append((BaseUrl != null ? BaseUrl.TrimEnd('/') : "")).Append("/api/UMonsters/{uMonsterId}/enhance");
            urlBuilder_.Replace("{uMonsterId}", System.Uri.EscapeDataString(ConvertToString(uMonsterId, System.Globalization.CultureInfo.InvariantCulture)));

            var method_ = BestHTTP.HTTPMethods.Post;
            
            RequestState requestState_ = new RequestState {
                RequestStartedAt = System.DateTime.UtcNow,
                Method = method_,
                Url = urlBuilder_.ToString(),
            };

            var requestParameters_ = new RequestParameters {
                ApproximateSize = null,
                AuthToken = this.Token,
            };
            
            byte[] bodyData_ = System.Text.Encoding.UTF8.GetBytes(Newtonsoft.Json.JsonConvert.SerializeObject(enhanceModel, jsonSerializerSettings.Value));

            RaiseOnRequest();

            var progress_ = await NetworkConnectionManager
                .MakeRequest(requestState_.Url, method_, bodyData_, requestParameters_, RequestOptions.None)
                .ToTask();
            
            var httpResponse_ = progress_.request.Response;
            
            RaiseOnResponse(progress_.request, requestState_, httpResponse_);

            var responseData_ = httpResponse_.DataAsText;
            var result_ = Newtonsoft.Json.JsonConvert.DeserializeObject<MonsterEnhanceResultViewModel>(responseData_);
            return new SwaggerResponse<MonsterEnhanceResultViewModel>(httpResponse_.StatusCode.ToString(), httpResponse_.Headers, result_);
        }
    
        public System.Threading.Tasks.Task<SwaggerResponse<UMonsterDetailViewModel>> GetEnhanceMonsterPreviewAsync(int uMonsterId, EnhancePreviewModel enhanceModel)
        {
            return GetEnhanceMonsterPreviewAsync(uMonsterId, enhanceModel, System.Threading.CancellationToken.None);
        }

        public async System.Threading.Tasks.Task<SwaggerResponse<UMonsterDetailViewModel>> GetEnhanceMonsterPreviewAsync(int uMonsterId, EnhancePreviewModel enhanceModel, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append((BaseUrl != null ? BaseUrl.TrimEnd('/') : "")).Append("/api/UMonsters/{uMonsterId}/enhancePreview");
            urlBuilder_.Replace("{uMonsterId}", System.Uri.EscapeDataString(ConvertToString(uMonsterId, System.Globalization.CultureInfo.InvariantCulture)));

            var method_ = BestHTTP.HTTPMethods.Post;
            
            RequestState requestState_ = new RequestState {
                RequestStartedAt = System.DateTime.UtcNow,
                Method = method_,
                Url = urlBuilder_.ToString(),
            };

            var requestParameters_ = new RequestParameters {
                ApproximateSize = null,
                AuthToken = this.Token,
            };
            
            byte[] bodyData_ = System.Text.Encoding.UTF8.GetBytes(Newtonsoft.Json.JsonConvert.SerializeObject(enhanceModel, jsonSerializerSettings.Value));

            RaiseOnRequest();

            var progress_ = await NetworkConnectionManager
                .MakeRequest(requestState_.Url, method_, bodyData_, requestParameters_, RequestOptions.None)
                .ToTask();
            
            var httpResponse_ = progress_.request.Response;
            
            RaiseOnResponse(progress_.request, requestState_, httpResponse_);

            var responseData_ = httpResponse_.DataAsText;
            var result_ = Newtonsoft.Json.JsonConvert.DeserializeObject<UMonsterDetailViewModel>(responseData_);
            return new SwaggerResponse<UMonsterDetailViewModel>(httpResponse_.StatusCode.ToString(), httpResponse_.Headers, result_);
        }
    
        public System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<MMonsterEnhanceExperienceViewModel>>> GetEnhanceExperienceAsync()
        {
            return GetEnhanceExperienceAsync(System.Threading.CancellationToken.None);
        }

        public async System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<MMonsterEnhanceExperienceViewModel>>> GetEnhanceExperienceAsync(System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append((BaseUrl != null ? BaseUrl.TrimEnd('/') : "")).Append("/api/UMonsters/enhanceExperience");

            var method_ = BestHTTP.HTTPMethods.Get;
            
            RequestState requestState_ = new RequestState {
                RequestStartedAt = System.DateTime.UtcNow,
                Method = method_,
                Url = urlBuilder_.ToString(),
            };

            var requestParameters_ = new RequestParameters {
                ApproximateSize = null,
                AuthToken = this.Token,
            };
            
            byte[] bodyData_ = null;

            RaiseOnRequest();

            var progress_ = await NetworkConnectionManager
                .MakeRequest(requestState_.Url, method_, bodyData_, requestParameters_, RequestOptions.None)
                .ToTask();
            
            var httpResponse_ = progress_.request.Response;
            
            RaiseOnResponse(progress_.request, requestState_, httpResponse_);

            var responseData_ = httpResponse_.DataAsText;
            var result_ = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.List<MMonsterEnhanceExperienceViewModel>>(responseData_);
            return new SwaggerResponse<System.Collections.Generic.List<MMonsterEnhanceExperienceViewModel>>(httpResponse_.StatusCode.ToString(), httpResponse_.Headers, result_);
        }
    
        public System.Threading.Tasks.Task<SwaggerResponse<bool>> PostUpdateFavAsync(int uMonsterId)
        {
            return PostUpdateFavAsync(uMonsterId, System.Threading.CancellationToken.None);
        }

        public async System.Threading.Tasks.Task<SwaggerResponse<bool>> PostUpdateFavAsync(int uMonsterId, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append((BaseUrl != null ? BaseUrl.TrimEnd('/') : "")).Append("/api/UMonsters/ChangeFav/{uMonsterId}");
            urlBuilder_.Replace("{uMonsterId}", System.Uri.EscapeDataString(ConvertToString(uMonsterId, System.Globalization.CultureInfo.InvariantCulture)));

            var method_ = BestHTTP.HTTPMethods.Post;
            
            RequestState requestState_ = new RequestState {
                RequestStartedAt = System.DateTime.UtcNow,
                Method = method_,
                Url = urlBuilder_.ToString(),
            };

            var requestParameters_ = new RequestParameters {
                ApproximateSize = null,
                AuthToken = this.Token,
            };
            
            byte[] bodyData_ = null;

            RaiseOnRequest();

            var progress_ = await NetworkConnectionManager
                .MakeRequest(requestState_.Url, method_, bodyData_, requestParameters_, RequestOptions.None)
                .ToTask();
            
            var httpResponse_ = progress_.request.Response;
            
            RaiseOnResponse(progress_.request, requestState_, httpResponse_);

            var responseData_ = httpResponse_.DataAsText;
            var result_ = Newtonsoft.Json.JsonConvert.DeserializeObject<bool>(responseData_);
            return new SwaggerResponse<bool>(httpResponse_.StatusCode.ToString(), httpResponse_.Headers, result_);
        }
    
        public System.Threading.Tasks.Task<SwaggerResponse<SkillVictimResultViewModel>> PostSkillVictimAsync(System.Collections.Generic.IEnumerable<int> uMonsterIds)
        {
            return PostSkillVictimAsync(uMonsterIds, System.Threading.CancellationToken.None);
        }

        public async System.Threading.Tasks.Task<SwaggerResponse<SkillVictimResultViewModel>> PostSkillVictimAsync(System.Collections.Generic.IEnumerable<int> uMonsterIds, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append((BaseUrl != null ? BaseUrl.TrimEnd('/') : "")).Append("/api/UMonster/SkillVictim?");
            if (uMonsterIds != null) {
                foreach (var item_ in uMonsterIds) { urlBuilder_.Append(System.Uri.EscapeDataString("uMonsterIds") + "=").Append(System.Uri.EscapeDataString(ConvertToString(item_, System.Globalization.CultureInfo.InvariantCulture))).Append("&"); }
            }
            urlBuilder_.Length--;

            var method_ = BestHTTP.HTTPMethods.Post;
            
            RequestState requestState_ = new RequestState {
                RequestStartedAt = System.DateTime.UtcNow,
                Method = method_,
                Url = urlBuilder_.ToString(),
            };

            var requestParameters_ = new RequestParameters {
                ApproximateSize = null,
                AuthToken = this.Token,
            };
            
            byte[] bodyData_ = null;

            RaiseOnRequest();

            var progress_ = await NetworkConnectionManager
                .MakeRequest(requestState_.Url, method_, bodyData_, requestParameters_, RequestOptions.None)
                .ToTask();
            
            var httpResponse_ = progress_.request.Response;
            
            RaiseOnResponse(progress_.request, requestState_, httpResponse_);

            var responseData_ = httpResponse_.DataAsText;
            var result_ = Newtonsoft.Json.JsonConvert.DeserializeObject<SkillVictimResultViewModel>(responseData_);
            return new SwaggerResponse<SkillVictimResultViewModel>(httpResponse_.StatusCode.ToString(), httpResponse_.Headers, result_);
        }
    
        public System.Threading.Tasks.Task<SwaggerResponse<UMonsterDetailViewModel>> GetUMonsterDetailAsync(int uMonsterId)
        {
            return GetUMonsterDetailAsync(uMonsterId, System.Threading.CancellationToken.None);
        }

        public async System.Threading.Tasks.Task<SwaggerResponse<UMonsterDetailViewModel>> GetUMonsterDetailAsync(int uMonsterId, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append((BaseUrl != null ? BaseUrl.TrimEnd('/') : "")).Append("/api/UMonster/Detail/{uMonsterId}");
            urlBuilder_.Replace("{uMonsterId}", System.Uri.EscapeDataString(ConvertToString(uMonsterId, System.Globalization.CultureInfo.InvariantCulture)));

            var method_ = BestHTTP.HTTPMethods.Get;
            
            RequestState requestState_ = new RequestState {
                RequestStartedAt = System.DateTime.UtcNow,
                Method = method_,
                Url = urlBuilder_.ToString(),
            };

            var requestParameters_ = new RequestParameters {
                ApproximateSize = null,
                AuthToken = this.Token,
            };
            
            byte[] bodyData_ = null;

            RaiseOnRequest();

            var progress_ = await NetworkConnectionManager
                .MakeRequest(requestState_.Url, method_, bodyData_, requestParameters_, RequestOptions.None)
                .ToTask();
            
            var httpResponse_ = progress_.request.Response;
            
            RaiseOnResponse(progress_.request, requestState_, httpResponse_);

            var responseData_ = httpResponse_.DataAsText;
            var result_ = Newtonsoft.Json.JsonConvert.DeserializeObject<UMonsterDetailViewModel>(responseData_);
            return new SwaggerResponse<UMonsterDetailViewModel>(httpResponse_.StatusCode.ToString(), httpResponse_.Headers, result_);
        }
    
        public System.Threading.Tasks.Task<SwaggerResponse<UMonsterDetailViewModel>> GetUMonsterAsync(int id)
        {
            return GetUMonsterAsync(id, System.Threading.CancellationToken.None);
        }

        public async System.Threading.Tasks.Task<SwaggerResponse<UMonsterDetailViewModel>> GetUMonsterAsync(int id, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append((BaseUrl != null ? BaseUrl.TrimEnd('/') : "")).Append("/api/UMonsters/{id}");
            urlBuilder_.Replace("{id}", System.Uri.EscapeDataString(ConvertToString(id, System.Globalization.CultureInfo.InvariantCulture)));

            var method_ = BestHTTP.HTTPMethods.Get;
            
            RequestState requestState_ = new RequestState {
                RequestStartedAt = System.DateTime.UtcNow,
                Method = method_,
                Url = urlBuilder_.ToString(),
            };

            var requestParameters_ = new RequestParameters {
                ApproximateSize = null,
                AuthToken = this.Token,
            };
            
            byte[] bodyData_ = null;

            RaiseOnRequest();

            var progress_ = await NetworkConnectionManager
                .MakeRequest(requestState_.Url, method_, bodyData_, requestParameters_, RequestOptions.None)
                .ToTask();
            
            var httpResponse_ = progress_.request.Response;
            
            RaiseOnResponse(progress_.request, requestState_, httpResponse_);

            var responseData_ = httpResponse_.DataAsText;
            var result_ = Newtonsoft.Json.JsonConvert.DeserializeObject<UMonsterDetailViewModel>(responseData_);
            return new SwaggerResponse<UMonsterDetailViewModel>(httpResponse_.StatusCode.ToString(), httpResponse_.Headers, result_);
        }
    
        public System.Threading.Tasks.Task<SwaggerResponse<bool>> SetUMonsterModelAsync(int uMonsterId, SetModelParameters setModelParameters)
        {
            return SetUMonsterModelAsync(uMonsterId, setModelParameters, System.Threading.CancellationToken.None);
        }

        public async System.Threading.Tasks.Task<SwaggerResponse<bool>> SetUMonsterModelAsync(int uMonsterId, SetModelParameters setModelParameters, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append((BaseUrl != null ? BaseUrl.TrimEnd('/') : "")).Append("/api/UMonster/Detail/{uMonsterId}/setModel");
            urlBuilder_.Replace("{uMonsterId}", System.Uri.EscapeDataString(ConvertToString(uMonsterId, System.Globalization.CultureInfo.InvariantCulture)));

            var method_ = BestHTTP.HTTPMethods.Put;
            
            RequestState requestState_ = new RequestState {
                RequestStartedAt = System.DateTime.UtcNow,
                Method = method_,
                Url = urlBuilder_.ToString(),
            };

            var requestParameters_ = new RequestParameters {
                ApproximateSize = null,
                AuthToken = this.Token,
            };
            
            byte[] bodyData_ = System.Text.Encoding.UTF8.GetBytes(Newtonsoft.Json.JsonConvert.SerializeObject(setModelParameters, jsonSerializerSettings.Value));

            RaiseOnRequest();

            var progress_ = await NetworkConnectionManager
                .MakeRequest(requestState_.Url, method_, bodyData_, requestParameters_, RequestOptions.None)
                .ToTask();
            
            var httpResponse_ = progress_.request.Response;
            
            RaiseOnResponse(progress_.request, requestState_, httpResponse_);

            var responseData_ = httpResponse_.DataAsText;
            var result_ = Newtonsoft.Json.JsonConvert.DeserializeObject<bool>(responseData_);
            return new SwaggerResponse<bool>(httpResponse_.StatusCode.ToString(), httpResponse_.Headers, result_);
        }
    
        public System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<int>>> GetAlternativeIdsAsync()
        {
            return GetAlternativeIdsAsync(System.Threading.CancellationToken.None);
        }

        public async System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<int>>> GetAlternativeIdsAsync(System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append((BaseUrl != null ? BaseUrl.TrimEnd('/') : "")).Append("/api/UMonsters/Ids");

            var method_ = BestHTTP.HTTPMethods.Get;
            
            RequestState requestState_ = new RequestState {
                RequestStartedAt = System.DateTime.UtcNow,
                Method = method_,
                Url = urlBuilder_.ToString(),
            };

            var requestParameters_ = new RequestParameters {
                ApproximateSize = null,
                AuthToken = this.Token,
            };
            
            byte[] bodyData_ = null;

            RaiseOnRequest();

            var progress_ = await NetworkConnectionManager
                .MakeRequest(requestState_.Url, method_, bodyData_, requestParameters_, RequestOptions.None)
                .ToTask();
            
            var httpResponse_ = progress_.request.Response;
            
            RaiseOnResponse(progress_.request, requestState_, httpResponse_);

            var responseData_ = httpResponse_.DataAsText;
            var result_ = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.List<int>>(responseData_);
            return new SwaggerResponse<System.Collections.Generic.List<int>>(httpResponse_.StatusCode.ToString(), httpResponse_.Headers, result_);
        }
    
        public System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<int>>> GetUMonsterIdsAsync()
        {
            return GetUMonsterIdsAsync(System.Threading.CancellationToken.None);
        }

        public async System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<int>>> GetUMonsterIdsAsync(System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append((BaseUrl != null ? BaseUrl.TrimEnd('/') : "")).Append("/api/UMonster/AllIds");

            var method_ = BestHTTP.HTTPMethods.Get;
            
            RequestState requestState_ = new RequestState {
                RequestStartedAt = System.DateTime.UtcNow,
                Method = method_,
                Url = urlBuilder_.ToString(),
            };

            var requestParameters_ = new RequestParameters {
                ApproximateSize = null,
                AuthToken = this.Token,
            };
            
            byte[] bodyData_ = null;

            RaiseOnRequest();

            var progress_ = await NetworkConnectionManager
                .MakeRequest(requestState_.Url, method_, bodyData_, requestParameters_, RequestOptions.None)
                .ToTask();
            
            var httpResponse_ = progress_.request.Response;
            
            RaiseOnResponse(progress_.request, requestState_, httpResponse_);

            var responseData_ = httpResponse_.DataAsText;
            var result_ = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.List<int>>(responseData_);
            return new SwaggerResponse<System.Collections.Generic.List<int>>(httpResponse_.StatusCode.ToString(), httpResponse_.Headers, result_);
        }
    
        public System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<UMonsterDetailViewModel>>> GetUMonstersAllAsync()
        {
            return GetUMonstersAllAsync(System.Threading.CancellationToken.None);
        }

        public async System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<UMonsterDetailViewModel>>> GetUMonstersAllAsync(System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append((BaseUrl != null ? BaseUrl.TrimEnd('/') : "")).Append("/api/UMonster/All");

            var method_ = BestHTTP.HTTPMethods.Get;
            
            RequestState requestState_ = new RequestState {
                RequestStartedAt = System.DateTime.UtcNow,
                Method = method_,
                Url = urlBuilder_.ToString(),
            };

            var requestParameters_ = new RequestParameters {
                ApproximateSize = null,
                AuthToken = this.Token,
            };
            
            byte[] bodyData_ = null;

            RaiseOnRequest();

            var progress_ = await NetworkConnectionManager
                .MakeRequest(requestState_.Url, method_, bodyData_, requestParameters_, RequestOptions.None)
                .ToTask();
            
            var httpResponse_ = progress_.request.Response;
            
            RaiseOnResponse(progress_.request, requestState_, httpResponse_);

            var responseData_ = httpResponse_.DataAsText;
            var result_ = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.List<UMonsterDetailViewModel>>(responseData_);
            return new SwaggerResponse<System.Collections.Generic.List<UMonsterDetailViewModel>>(httpResponse_.StatusCode.ToString(), httpResponse_.Headers, result_);
        }
    
        public System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<UMonsterDetailViewModel>>> GetUMonstersAsync()
        {
            return GetUMonstersAsync(System.Threading.CancellationToken.None);
        }

        public async System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<UMonsterDetailViewModel>>> GetUMonstersAsync(System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append((BaseUrl != null ? BaseUrl.TrimEnd('/') : "")).Append("/api/UMonsters");

            var method_ = BestHTTP.HTTPMethods.Get;
            
            RequestState requestState_ = new RequestState {
                RequestStartedAt = System.DateTime.UtcNow,
                Method = method_,
                Url = urlBuilder_.ToString(),
            };

            var requestParameters_ = new RequestParameters {
                ApproximateSize = null,
                AuthToken = this.Token,
            };
            
            byte[] bodyData_ = null;

            RaiseOnRequest();

            var progress_ = await NetworkConnectionManager
                .MakeRequest(requestState_.Url, method_, bodyData_, requestParameters_, RequestOptions.None)
                .ToTask();
            
            var httpResponse_ = progress_.request.Response;
            
            RaiseOnResponse(progress_.request, requestState_, httpResponse_);

            var responseData_ = httpResponse_.DataAsText;
            var result_ = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.List<UMonsterDetailViewModel>>(responseData_);
            return new SwaggerResponse<System.Collections.Generic.List<UMonsterDetailViewModel>>(httpResponse_.StatusCode.ToString(), httpResponse_.Headers, result_);
        }
    
        public System.Threading.Tasks.Task<SwaggerResponse<UMonsterDetailViewModel>> PostUMonsterAutoSettingAsync(int uMonsterId)
        {
            return PostUMonsterAutoSettingAsync(uMonsterId, System.Threading.CancellationToken.None);
        }

        public async System.Threading.Tasks.Task<SwaggerResponse<UMonsterDetailViewModel>> PostUMonsterAutoSettingAsync(int uMonsterId, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append((BaseUrl != null ? BaseUrl.TrimEnd('/') : "")).Append("/api/UMonster/AutoSetting/{uMonsterId}");
            urlBuilder_.Replace("{uMonsterId}", System.Uri.EscapeDataString(ConvertToString(uMonsterId, System.Globalization.CultureInfo.InvariantCulture)));

            var method_ = BestHTTP.HTTPMethods.Post;
            
            RequestState requestState_ = new RequestState {
                RequestStartedAt = System.DateTime.UtcNow,
                Method = method_,
                Url = urlBuilder_.ToString(),
            };

            var requestParameters_ = new RequestParameters {
                ApproximateSize = null,
                AuthToken = this.Token,
            };
            
            byte[] bodyData_ = null;

            RaiseOnRequest();

            var progress_ = await NetworkConnectionManager
                .MakeRequest(requestState_.Url, method_, bodyData_, requestParameters_, RequestOptions.None)
                .ToTask();
            
            var httpResponse_ = progress_.request.Response;
            
            RaiseOnResponse(progress_.request, requestState_, httpResponse_);

            var responseData_ = httpResponse_.DataAsText;
            var result_ = Newtonsoft.Json.JsonConvert.DeserializeObject<UMonsterDetailViewModel>(responseData_);
            return new SwaggerResponse<UMonsterDetailViewModel>(httpResponse_.StatusCode.ToString(), httpResponse_.Headers, result_);
        }
    
        string ConvertToString(object value, System.Globalization.CultureInfo cultureInfo)
        {
            if (value is System.Enum) {
                string name = System.Enum.GetName(value.GetType(), value);
                if (name != null) {
                    var field = System.Reflection.IntrospectionExtensions.GetTypeInfo(value.GetType()).GetDeclaredField(name);
                    if (field != null) {
                        var attribute = System.Reflection.CustomAttributeExtensions.GetCustomAttribute(field, typeof(System.Runtime.Serialization.EnumMemberAttribute))
                            as System.Runtime.Serialization.EnumMemberAttribute;
                        if (attribute != null) {
                            return attribute.Value;
                        }
                    }
                }
            } else if (value is byte[]) {
               return System.Convert.ToBase64String((byte[]) value); 
            } else if (value.GetType().IsArray) {
                var valueArray = System.Linq.Enumerable.OfType<object>((System.Array) value);
                return string.Join(",", System.Linq.Enumerable.Select(valueArray, o => ConvertToString(o, cultureInfo)));
            }
            
            return System.Convert.ToString(value, cultureInfo);
        }
    }
}
