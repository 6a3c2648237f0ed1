using System;
using Newtonsoft.Json;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Runtime.Serialization;

using UnityEngine;

using UniRx;
using BestHTTP;

namespace Otogi.ApiClients
{

    #pragma warning disable // Disable all warnings

    /// <summary>
    /// 英霊に関するWeb api
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "11.17.19.0 (NJsonSchema v9.10.62.0 (Newtonsoft.Json v11.0.0.0))")]
    public class USpiritsClient : OtogiApiClientBase
    {
        private System.Lazy<Newtonsoft.Json.JsonSerializerSettings> jsonSerializerSettings;
        public USpiritsClient()
        {
            jsonSerializerSettings = new System.Lazy<Newtonsoft.Json.JsonSerializerSettings>(
                () =>
                {
                    return new Newtonsoft.Json.JsonSerializerSettings();
                });
        }

        public System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<USpiritViewModel2>>> GetSpiritsListAsync(System.Collections.Generic.IEnumerable<Constant.Attribute> attributes, System.Collections.Generic.IEnumerable<SpiritTypes> types)
        {
            return GetSpiritsListAsync(attributes, types, System.Threading.CancellationToken.None);
        }

        /// <summary>
        /// 所持英霊一覧取得
        /// </summary>
        /// <returns>OK</returns>
        public async System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<USpiritViewModel2>>> GetSpiritsListAsync(System.Collections.Generic.IEnumerable<Constant.Attribute> attributes, System.Collections.Generic.IEnumerable<SpiritTypes> types, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/USpirits?");
            if (attributes != null)
            {
                foreach (var item_ in attributes)
                    urlBuilder_.Append("attributes=").Append(System.Uri.EscapeDataString(ConvertToString(item_, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
            }
            if (types != null)
            {
                foreach (var item_ in types)
                    urlBuilder_.Append("types=").Append(System.Uri.EscapeDataString(ConvertToString(item_, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
            }
            urlBuilder_.Length--;

            HTTPMethods method = HTTPMethods.Get;

            var url_ = urlBuilder_.ToString();
            var state = new RequestState
            {
                RequestStartedAt = System.DateTime.UtcNow,
                Method = method,
                Url = url_,
            };
            
            RequestParameters param = new RequestParameters { AuthToken = this.Token };

            byte[] bodyData = null;

            RaiseOnRequest();

            var result = await NetworkConnectionManager.MakeRequest(state.Url, method, bodyData, param, RequestOptions.None).ToTask();

            var httpResponse = result.request.Response;

            RaiseOnResponse(result.request, state, httpResponse);

            var responseDt = JsonConvert.DeserializeObject<List<USpiritViewModel2>>(httpResponse.DataAsText);
            
            var status = (int)httpResponse.StatusCode;
            return new SwaggerResponse<System.Collections.Generic.List<USpiritViewModel2>>(status.ToString(), httpResponse.Headers, responseDt);
        }

        public System.Threading.Tasks.Task<SwaggerResponse<USpiritDetailsViewModel>> GetSpiritDetailsAsync(int id)
        {
            return GetSpiritDetailsAsync(id, System.Threading.CancellationToken.None);
        }

        /// <summary>
        /// 英霊詳細取得
        /// </summary>
        /// <param name="id">英霊ID</param>
        /// <returns>OK</returns>
        public async System.Threading.Tasks.Task<SwaggerResponse<USpiritDetailsViewModel>> GetSpiritDetailsAsync(int id, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/USpirits/{id}");
            urlBuilder_.Replace("{id}", System.Uri.EscapeDataString(ConvertToString(id, System.Globalization.CultureInfo.InvariantCulture)));

            HTTPMethods method = HTTPMethods.Get;

            var url_ = urlBuilder_.ToString();
            var state = new RequestState
            {
                RequestStartedAt = System.DateTime.UtcNow,
                Method = method,
                Url = url_,
            };
            
            RequestParameters param = new RequestParameters { AuthToken = this.Token };

            byte[] bodyData = null;

            RaiseOnRequest();

            var result = await NetworkConnectionManager.MakeRequest(state.Url, method, bodyData, param, RequestOptions.None).ToTask();

            var httpResponse = result.request.Response;

            RaiseOnResponse(result.request, state, httpResponse);

            var responseData = JsonConvert.DeserializeObject<USpiritDetailsViewModel>(httpResponse.DataAsText);
            
            var status = (int)httpResponse.StatusCode;
            
            return new SwaggerResponse<USpiritDetailsViewModel>(status.ToString(), httpResponse.Headers, responseData);
        }

        public System.Threading.Tasks.Task<SwaggerResponse<bool>> SetFavoriteAsync(int id, SetFavoriteModel model)
        {
            return SetFavoriteAsync(id, model, System.Threading.CancellationToken.None);
        }

        /// <summary>
        /// お気に入り登録
        /// </summary>
        /// <param name="id">英霊ID</param>
        /// <param name="model">お気に入り登録に使用する情報</param>
        /// <returns>OK</returns>
        public async System.Threading.Tasks.Task<SwaggerResponse<bool>> SetFavoriteAsync(int id, SetFavoriteModel model, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/USpirits/{id}");
            urlBuilder_.Replace("{id}", System.Uri.EscapeDataString(ConvertToString(id, System.Globalization.CultureInfo.InvariantCulture)));

            HTTPMethods method = HTTPMethods.Put;

            var url_ = urlBuilder_.ToString();
            var state = new RequestState
            {
                RequestStartedAt = System.DateTime.UtcNow,
                Method = method,
                Url = url_,
            };
            
            RequestParameters param = new RequestParameters { AuthToken = this.Token };

            var byteStr = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(model, jsonSerializerSettings.Value));

            RaiseOnRequest();

            var result = await NetworkConnectionManager.MakeRequest(state.Url, method, byteStr, param, RequestOptions.None).ToTask();

            var httpResponse = result.request.Response;

            RaiseOnResponse(result.request, state, httpResponse);

            var responseData = JsonConvert.DeserializeObject<bool>(httpResponse.DataAsText);
            
            var status = (int)httpResponse.StatusCode;
            
            return new SwaggerResponse<bool>(status.ToString(), httpResponse.Headers, responseData);
        }

        public System.Threading.Tasks.Task<SwaggerResponse<USpiritDetailsViewModel>> EnhanceSpiritAsync(int id, EnhanceModel3 enhanceModel)
        {
            return EnhanceSpiritAsync(id, enhanceModel, System.Threading.CancellationToken.None);
        }

        /// <summary>
        /// 天啓（保有英霊を強化する）
        /// </summary>
        /// <param name="id">英霊ID</param>
        /// <returns>OK</returns>
        public async System.Threading.Tasks.Task<SwaggerResponse<USpiritDetailsViewModel>> EnhanceSpiritAsync(int id, EnhanceModel3 enhanceModel, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/USpirits/{id}/enhance");
            urlBuilder_.Replace("{id}", System.Uri.EscapeDataString(ConvertToString(id, System.Globalization.CultureInfo.InvariantCulture)));

            HTTPMethods method = HTTPMethods.Post;

            var url_ = urlBuilder_.ToString();
            var state = new RequestState
            {
                RequestStartedAt = System.DateTime.UtcNow,
                Method = method,
                Url = url_,
            };
            
            RequestParameters param = new RequestParameters { AuthToken = this.Token };

            var byteStr = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(enhanceModel, jsonSerializerSettings.Value));

            RaiseOnRequest();

            var result = await NetworkConnectionManager.MakeRequest(state.Url, method, byteStr, param, RequestOptions.None).ToTask();

            var httpResponse = result.request.Response;

            RaiseOnResponse(result.request, state, httpResponse);

            var responseData = JsonConvert.DeserializeObject<USpiritDetailsViewModel>(httpResponse.DataAsText);
            
            var status = (int)httpResponse.StatusCode;
            
            return new SwaggerResponse<USpiritDetailsViewModel>(status.ToString(), httpResponse.Headers, responseData);
        }

        public System.Threading.Tasks.Task<SwaggerResponse<USpiritDetailsViewModel>> GetEnhanceSpiritPreviewAsync(int id, int experience)
        {
            return GetEnhanceSpiritPreviewAsync(id, experience, System.Threading.CancellationToken.None);
        }

        /// <summary>
        /// 天啓品評（天啓時のプレビュー用情報を取得する）
        /// </summary>
        /// <param name="id">強化対象の英霊Id</param>
        /// <param name="experience">強化に使用した材料から得られる英霊の経験値の合計。
        ///            アイテム使用だと増減するのでmodelに持たせず取得する。</param>
        /// <returns>OK</returns>
        public async System.Threading.Tasks.Task<SwaggerResponse<USpiritDetailsViewModel>> GetEnhanceSpiritPreviewAsync(int id, int experience, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/USpirits/{id}/enhancePreview/{experience}");
            urlBuilder_.Replace("{id}", System.Uri.EscapeDataString(ConvertToString(id, System.Globalization.CultureInfo.InvariantCulture)));
            urlBuilder_.Replace("{experience}", System.Uri.EscapeDataString(ConvertToString(experience, System.Globalization.CultureInfo.InvariantCulture)));
            
            HTTPMethods method = HTTPMethods.Get;

            var url_ = urlBuilder_.ToString();
            var state = new RequestState
            {
                RequestStartedAt = System.DateTime.UtcNow,
                Method = method,
                Url = url_,
            };
            
            RequestParameters param = new RequestParameters { AuthToken = this.Token };

            byte[] bodyData = null;

            RaiseOnRequest();

            var result = await NetworkConnectionManager.MakeRequest(state.Url, method, bodyData, param, RequestOptions.None).ToTask();

            var httpResponse = result.request.Response;

            RaiseOnResponse(result.request, state, httpResponse);

            var responseData = JsonConvert.DeserializeObject<USpiritDetailsViewModel>(httpResponse.DataAsText);
            
            var status = (int)httpResponse.StatusCode;
            
            return new SwaggerResponse<USpiritDetailsViewModel>(status.ToString(), httpResponse.Headers, responseData);
        }

        public System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<MSpiritEnhanceExperienceViewModel>>> GetEnhanceExperienceAsync(MaterialCategory materialCategory)
        {
            return GetEnhanceExperienceAsync(materialCategory, System.Threading.CancellationToken.None);
        }

        /// <summary>
        /// 強化材料から獲得できる経験値取得
        /// </summary>
        /// <returns>OK</returns>
        public async System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<MSpiritEnhanceExperienceViewModel>>> GetEnhanceExperienceAsync(MaterialCategory materialCategory, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/USpirits/enhanceExperience?");
            urlBuilder_.Append("materialCategory=").Append(System.Uri.EscapeDataString(ConvertToString(materialCategory, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
            urlBuilder_.Length--;

            HTTPMethods method = HTTPMethods.Get;

            var url_ = urlBuilder_.ToString();
            var state = new RequestState
            {
                RequestStartedAt = System.DateTime.UtcNow,
                Method = method,
                Url = url_,
            };
            
            RequestParameters param = new RequestParameters { AuthToken = this.Token };

            byte[] bodyData = null;

            RaiseOnRequest();

            var result = await NetworkConnectionManager.MakeRequest(state.Url, method, bodyData, param, RequestOptions.None).ToTask();

            var httpResponse = result.request.Response;

            RaiseOnResponse(result.request, state, httpResponse);

            var responseData = JsonConvert.DeserializeObject<List<MSpiritEnhanceExperienceViewModel>>(httpResponse.DataAsText);
            
            var status = (int)httpResponse.StatusCode;
            
            return new SwaggerResponse<System.Collections.Generic.List<MSpiritEnhanceExperienceViewModel>>(status.ToString(), httpResponse.Headers, responseData);
        }

        public System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<TranformConfigurationViewModel>>> GetTransformConfigrationsAsync()
        {
            return GetTransformConfigrationsAsync(System.Threading.CancellationToken.None);
        }

        /// <summary>
        /// 移転（英霊交換）で使用する設定を返す
        /// </summary>
        /// <returns>OK</returns>
        public async System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<TranformConfigurationViewModel>>> GetTransformConfigrationsAsync(System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/USpirits/transformConfigration");

            HTTPMethods method = HTTPMethods.Get;

            var url_ = urlBuilder_.ToString();
            var state = new RequestState
            {
                RequestStartedAt = System.DateTime.UtcNow,
                Method = method,
                Url = url_,
            };
            
            RequestParameters param = new RequestParameters { AuthToken = this.Token };

            byte[] bodyData = null;

            RaiseOnRequest();

            var result = await NetworkConnectionManager.MakeRequest(state.Url, method, bodyData, param, RequestOptions.None).ToTask();

            var httpResponse = result.request.Response;

            RaiseOnResponse(result.request, state, httpResponse);

            var responseData = JsonConvert.DeserializeObject<List<TranformConfigurationViewModel>>(httpResponse.DataAsText);
          
            var status = (int)httpResponse.StatusCode;
          
            return new SwaggerResponse<System.Collections.Generic.List<TranformConfigurationViewModel>>(status.ToString(), httpResponse.Headers, responseData);
        }

        public System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<MSpiritLevelViewModel>>> GetLevelsMasterAsync()
        {
            return GetLevelsMasterAsync(System.Threading.CancellationToken.None);
        }

        /// <summary>
        /// 英霊レベル情報取得
        /// </summary>
        /// <returns>OK</returns>
        public async System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<MSpiritLevelViewModel>>> GetLevelsMasterAsync(System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/USpirits/levels");
            
            HTTPMethods method = HTTPMethods.Get;

            var url_ = urlBuilder_.ToString();
            var state = new RequestState
            {
                RequestStartedAt = System.DateTime.UtcNow,
                Method = method,
                Url = url_,
            };
            
            RequestParameters param = new RequestParameters { AuthToken = this.Token };

            byte[] bodyData = null;

            RaiseOnRequest();

            var result = await NetworkConnectionManager.MakeRequest(state.Url, method, bodyData, param, RequestOptions.None).ToTask();

            var httpResponse = result.request.Response;

            RaiseOnResponse(result.request, state, httpResponse);

            var responseData = JsonConvert.DeserializeObject<List<MSpiritLevelViewModel>>(httpResponse.DataAsText);
            
            var status = (int)httpResponse.StatusCode;
            
            return new SwaggerResponse<System.Collections.Generic.List<MSpiritLevelViewModel>>(status.ToString(), httpResponse.Headers, responseData);
        }

        public System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<MSpiritSkillLevelViewModel>>> GetSkillLevelsMasterAsync()
        {
            return GetSkillLevelsMasterAsync(System.Threading.CancellationToken.None);
        }

        /// <summary>
        /// 英霊技レベル情報取得
        /// </summary>
        /// <returns>OK</returns>
        public async System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<MSpiritSkillLevelViewModel>>> GetSkillLevelsMasterAsync(System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/USpirits/skillLevels");
            
            HTTPMethods method = HTTPMethods.Get;

            var url_ = urlBuilder_.ToString();
            var state = new RequestState
            {
                RequestStartedAt = System.DateTime.UtcNow,
                Method = method,
                Url = url_,
            };
            
            RequestParameters param = new RequestParameters { AuthToken = this.Token };

            byte[] bodyData = null;

            RaiseOnRequest();

            var result = await NetworkConnectionManager.MakeRequest(state.Url, method, bodyData, param, RequestOptions.None).ToTask();

            var httpResponse = result.request.Response;

            RaiseOnResponse(result.request, state, httpResponse);

            var responseData = JsonConvert.DeserializeObject<List<MSpiritSkillLevelViewModel>>(httpResponse.DataAsText);
            
            var status = (int)httpResponse.StatusCode;
            
            return new SwaggerResponse<System.Collections.Generic.List<MSpiritSkillLevelViewModel>>(status.ToString(), httpResponse.Headers, responseData);
        }

        public System.Threading.Tasks.Task<SwaggerResponse<USpiritTransformResultViewModel>> TransformSpiritsAsync(TransformSpiritsModel model)
        {
            return TransformSpiritsAsync(model, System.Threading.CancellationToken.None);
        }

        /// <summary>
        /// 移転（保有している英霊を交換して別英霊にする）
        /// </summary>
        /// <param name="model">移転に使用する情報</param>
        /// <returns>OK</returns>
        public async System.Threading.Tasks.Task<SwaggerResponse<USpiritTransformResultViewModel>> TransformSpiritsAsync(TransformSpiritsModel model, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/USpirits/transform");

            HTTPMethods method = HTTPMethods.Post;

            var url_ = urlBuilder_.ToString();
            var state = new RequestState
            {
                RequestStartedAt = System.DateTime.UtcNow,
                Method = method,
                Url = url_,
            };
            
            RequestParameters param = new RequestParameters { AuthToken = this.Token };

            var byteStr = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(model, jsonSerializerSettings.Value));

            RaiseOnRequest();

            var result = await NetworkConnectionManager.MakeRequest(state.Url, method, byteStr, param, RequestOptions.None).ToTask();

            var httpResponse = result.request.Response;

            RaiseOnResponse(result.request, state, httpResponse);

            var responseData = JsonConvert.DeserializeObject<USpiritTransformResultViewModel>(httpResponse.DataAsText);
        
            var status = (int)httpResponse.StatusCode;
        
            return new SwaggerResponse<USpiritTransformResultViewModel>(status.ToString(), httpResponse.Headers, responseData);
        }

        public System.Threading.Tasks.Task<SwaggerResponse<USpiritDetailsViewModel>> EvolutionSpiritAsync(int id, EvolutionModel model)
        {
            return EvolutionSpiritAsync(id, model, System.Threading.CancellationToken.None);
        }

        /// <summary>
        /// 英霊進化（英霊ベース）
        /// </summary>
        /// <param name="model">進化用に使用する情報</param>
        /// <param name="id">英霊ID</param>
        /// <returns>OK</returns>
        public async System.Threading.Tasks.Task<SwaggerResponse<USpiritDetailsViewModel>> EvolutionSpiritAsync(int id, EvolutionModel model, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/USpirits/{id}/evolve");
            urlBuilder_.Replace("{id}", System.Uri.EscapeDataString(ConvertToString(id, System.Globalization.CultureInfo.InvariantCulture)));

            HTTPMethods method = HTTPMethods.Post;

            var url_ = urlBuilder_.ToString();
            var state = new RequestState
            {
                RequestStartedAt = System.DateTime.UtcNow,
                Method = method,
                Url = url_,
            };
            
            RequestParameters param = new RequestParameters { AuthToken = this.Token };

            var byteStr = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(model, jsonSerializerSettings.Value));

            RaiseOnRequest();

            var result = await NetworkConnectionManager.MakeRequest(state.Url, method, byteStr, param, RequestOptions.None).ToTask();

            var httpResponse = result.request.Response;

            RaiseOnResponse(result.request, state, httpResponse);

            var responseData = JsonConvert.DeserializeObject<USpiritDetailsViewModel>(httpResponse.DataAsText);
            
            var status = (int)httpResponse.StatusCode;
            return new SwaggerResponse<USpiritDetailsViewModel>(status.ToString(), httpResponse.Headers, responseData);
        }

        public System.Threading.Tasks.Task<SwaggerResponse<EvolutionMaterialResult>> GetUSpiritEvolutionMaterialListAsync(int id)
        {
            return GetUSpiritEvolutionMaterialListAsync(id, System.Threading.CancellationToken.None);
        }

        /// <summary>
        /// 英霊進化に必要な素材一覧取得
        /// </summary>
        /// <returns>OK</returns>
        public async System.Threading.Tasks.Task<SwaggerResponse<EvolutionMaterialResult>> GetUSpiritEvolutionMaterialListAsync(int id, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/USpirits/{id}/evolutionMaterialList");
            urlBuilder_.Replace("{id}", System.Uri.EscapeDataString(ConvertToString(id, System.Globalization.CultureInfo.InvariantCulture)));

            HTTPMethods method = HTTPMethods.Get;

            var url_ = urlBuilder_.ToString();
            var state = new RequestState
            {
                RequestStartedAt = System.DateTime.UtcNow,
                Method = method,
                Url = url_,
            };
            
            RequestParameters param = new RequestParameters { AuthToken = this.Token };

            byte[] bodyData = null;

            RaiseOnRequest();

            var result = await NetworkConnectionManager.MakeRequest(state.Url, method, bodyData, param, RequestOptions.None).ToTask();

            var httpResponse = result.request.Response;

            RaiseOnResponse(result.request, state, httpResponse);

            var responseData = JsonConvert.DeserializeObject<EvolutionMaterialResult>(httpResponse.DataAsText);
            
            var status = (int)httpResponse.StatusCode;
            
            return new SwaggerResponse<EvolutionMaterialResult>(status.ToString(), httpResponse.Headers, responseData);
        }

        public System.Threading.Tasks.Task<SwaggerResponse<EvolutionVictimSpiritViewModel>> GetUSpiritEvolutionVictimSpiritAsync(int id)
        {
            return GetUSpiritEvolutionVictimSpiritAsync(id, System.Threading.CancellationToken.None);
        }

        /// <summary>
        /// 蔵にある英霊の進化先を取得
        /// </summary>
        /// <returns>OK</returns>
        public async System.Threading.Tasks.Task<SwaggerResponse<EvolutionVictimSpiritViewModel>> GetUSpiritEvolutionVictimSpiritAsync(int id, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/USpirits/{id}/evolutionVictimSpirit");
            urlBuilder_.Replace("{id}", System.Uri.EscapeDataString(ConvertToString(id, System.Globalization.CultureInfo.InvariantCulture)));

            HTTPMethods method = HTTPMethods.Get;

            var url_ = urlBuilder_.ToString();
            var state = new RequestState
            {
                RequestStartedAt = System.DateTime.UtcNow,
                Method = method,
                Url = url_,
            };
            
            RequestParameters param = new RequestParameters { AuthToken = this.Token };

            byte[] bodyData = null;

            RaiseOnRequest();

            var result = await NetworkConnectionManager.MakeRequest(state.Url, method, bodyData, param, RequestOptions.None).ToTask();

            var httpResponse = result.request.Response;

            RaiseOnResponse(result.request, state, httpResponse);

            var responseData = JsonConvert.DeserializeObject<EvolutionVictimSpiritViewModel>(httpResponse.DataAsText);
            
            var status = (int)httpResponse.StatusCode;
            
            return new SwaggerResponse<EvolutionVictimSpiritViewModel>(status.ToString(), httpResponse.Headers, responseData);
        }

        public System.Threading.Tasks.Task<SwaggerResponse<USpiritDetailsViewModel>> EnhanceSpiritSkillAsync(int id, int chainSkillGrade, EnhanceModel3 enhanceModel)
        {
            return EnhanceSpiritSkillAsync(id, chainSkillGrade, enhanceModel, System.Threading.CancellationToken.None);
        }

        /// <summary>
        /// 継承（保有英霊の技を強化する）
        /// </summary>
        /// <param name="id">英霊ID</param>
        /// <returns>OK</returns>
        public async System.Threading.Tasks.Task<SwaggerResponse<USpiritDetailsViewModel>> EnhanceSpiritSkillAsync(int id, int chainSkillGrade, EnhanceModel3 enhanceModel, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/USpirits/{id}/Skills/{chainSkillGrade}/enhance");
            urlBuilder_.Replace("{id}", System.Uri.EscapeDataString(ConvertToString(id, System.Globalization.CultureInfo.InvariantCulture)));
            urlBuilder_.Replace("{chainSkillGrade}", System.Uri.EscapeDataString(ConvertToString(chainSkillGrade, System.Globalization.CultureInfo.InvariantCulture)));
            
            HTTPMethods method = HTTPMethods.Post;

            var url_ = urlBuilder_.ToString();
            var state = new RequestState
            {
                RequestStartedAt = System.DateTime.UtcNow,
                Method = method,
                Url = url_,
            };
            
            RequestParameters param = new RequestParameters { AuthToken = this.Token };

            var byteStr = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(enhanceModel, jsonSerializerSettings.Value));

            RaiseOnRequest();

            var result = await NetworkConnectionManager.MakeRequest(state.Url, method, byteStr, param, RequestOptions.None).ToTask();

            var httpResponse = result.request.Response;

            RaiseOnResponse(result.request, state, httpResponse);

            var responseData = JsonConvert.DeserializeObject<USpiritDetailsViewModel>(httpResponse.DataAsText);
            
            var status = (int)httpResponse.StatusCode;
            
            return new SwaggerResponse<USpiritDetailsViewModel>(status.ToString(), httpResponse.Headers, responseData);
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
                            return attribute.Value;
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
#pragma warning restore  // Enable all warnings
