// ReSharper disable once CheckNamespace
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Runtime.Serialization;

using BestHTTP;
using Newtonsoft.Json;
using UniRx;

namespace Otogi.ApiClients
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "11.17.19.0 (NJsonSchema v9.10.62.0 (Newtonsoft.Json v11.0.0.0))")]
	public class UHumanClient : OtogiApiClientBase
	{
		private System.Lazy<Newtonsoft.Json.JsonSerializerSettings> jsonSerializerSettings;
		
		public UHumanClient()
		{
			jsonSerializerSettings = new System.Lazy<Newtonsoft.Json.JsonSerializerSettings>(() =>
			{
				var settings = new Newtonsoft.Json.JsonSerializerSettings();
				return settings;
			});
		}

		/// <returns>OK</returns>
		public System.Threading.Tasks.Task<SwaggerResponse<HumanViewModel>> GetHumanAsync()
		{
			return GetHumanAsync(System.Threading.CancellationToken.None);
		}
	
        /// <returns>OK</returns>
		public async System.Threading.Tasks.Task<SwaggerResponse<HumanViewModel>> GetHumanAsync(System.Threading.CancellationToken cancellationToken)
		{		
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/Human/");

            const HTTPMethods method = HTTPMethods.Get;
            var state = new RequestState()
            {
                RequestStartedAt = DateTime.UtcNow,
                Method = method,
                Url = urlBuilder_.ToString()
            };

            var options = new RequestParameters()
            {
                ApproximateSize = null,
                AuthToken = Token
            };

            // Make the request.
            byte[] payload = null;
            RaiseOnRequest();

            var requestProgressReport = await NetworkConnectionManager.MakeRequest(state.Url, method, payload, options, RequestOptions.None).ToTask();
            var response = requestProgressReport.request.Response;

            RaiseOnResponse(requestProgressReport.request, state, response);

            var objectResponse_ = JsonConvert.DeserializeObject<HumanViewModel>(response.DataAsText);
            return new SwaggerResponse<HumanViewModel>(response.StatusCode.ToString(), response.Headers, objectResponse_);
		}

		/// <returns>OK</returns>
		public System.Threading.Tasks.Task<SwaggerResponse<TrainingRoomViewModel>> GetTrainingRoomAsync()
		{
			return GetTrainingRoomAsync(System.Threading.CancellationToken.None);
		}
	
        /// <returns>OK</returns>
		public async System.Threading.Tasks.Task<SwaggerResponse<TrainingRoomViewModel>> GetTrainingRoomAsync(System.Threading.CancellationToken cancellationToken)
		{		
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/Human/trainingRoom/");

            const HTTPMethods method = HTTPMethods.Get;
            var state = new RequestState()
            {
                RequestStartedAt = DateTime.UtcNow,
                Method = method,
                Url = urlBuilder_.ToString()
            };

            var options = new RequestParameters()
            {
                ApproximateSize = null,
                AuthToken = Token
            };

            // Make the request.
            byte[] payload = null;
            RaiseOnRequest();

            var requestProgressReport = await NetworkConnectionManager.MakeRequest(state.Url, method, payload, options, RequestOptions.None).ToTask();
            var response = requestProgressReport.request.Response;

            RaiseOnResponse(requestProgressReport.request, state, response);

            var objectResponse_ = JsonConvert.DeserializeObject<TrainingRoomViewModel>(response.DataAsText);
            return new SwaggerResponse<TrainingRoomViewModel>(response.StatusCode.ToString(), response.Headers, objectResponse_);
		}

		/// <returns>OK</returns>
		public System.Threading.Tasks.Task<SwaggerResponse<HumanViewModel>> PostUpdateTutorialStatusAsync(UpdateTutorialStatusModel status)
		{
			return PostUpdateTutorialStatusAsync(status, System.Threading.CancellationToken.None);
		}
	
        /// <returns>OK</returns>
		public async System.Threading.Tasks.Task<SwaggerResponse<HumanViewModel>> PostUpdateTutorialStatusAsync(UpdateTutorialStatusModel status, System.Threading.CancellationToken cancellationToken)
		{		
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/Human/updateTutorialStatus/");

            const HTTPMethods method = HTTPMethods.Post;
            var state = new RequestState()
            {
                RequestStartedAt = DateTime.UtcNow,
                Method = method,
                Url = urlBuilder_.ToString()
            };

            var options = new RequestParameters()
            {
                ApproximateSize = null,
                AuthToken = Token
            };

            // Make the request.
            byte[] payload = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(status, jsonSerializerSettings.Value));
            RaiseOnRequest();

            var requestProgressReport = await NetworkConnectionManager.MakeRequest(state.Url, method, payload, options, RequestOptions.None).ToTask();
            var response = requestProgressReport.request.Response;

            RaiseOnResponse(requestProgressReport.request, state, response);

            var objectResponse_ = JsonConvert.DeserializeObject<HumanViewModel>(response.DataAsText);
            return new SwaggerResponse<HumanViewModel>(response.StatusCode.ToString(), response.Headers, objectResponse_);
		}

		/// <returns>OK</returns>
		public System.Threading.Tasks.Task<SwaggerResponse<TrainHumanResultViewModel>> PostHumanTrainAsync(TrainHumanModel trainModel)
		{
			return PostHumanTrainAsync(trainModel, System.Threading.CancellationToken.None);
		}
	
        /// <returns>OK</returns>
		public async System.Threading.Tasks.Task<SwaggerResponse<TrainHumanResultViewModel>> PostHumanTrainAsync(TrainHumanModel trainModel, System.Threading.CancellationToken cancellationToken)
		{		
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/Human/train/");

            const HTTPMethods method = HTTPMethods.Post;
            var state = new RequestState()
            {
                RequestStartedAt = DateTime.UtcNow,
                Method = method,
                Url = urlBuilder_.ToString()
            };

            var options = new RequestParameters()
            {
                ApproximateSize = null,
                AuthToken = Token
            };

            // Make the request.
            byte[] payload = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(trainModel, jsonSerializerSettings.Value));
            RaiseOnRequest();

            var requestProgressReport = await NetworkConnectionManager.MakeRequest(state.Url, method, payload, options, RequestOptions.None).ToTask();
            var response = requestProgressReport.request.Response;

            RaiseOnResponse(requestProgressReport.request, state, response);

            var objectResponse_ = JsonConvert.DeserializeObject<TrainHumanResultViewModel>(response.DataAsText);
            return new SwaggerResponse<TrainHumanResultViewModel>(response.StatusCode.ToString(), response.Headers, objectResponse_);
		}

		/// <returns>OK</returns>
		public System.Threading.Tasks.Task<SwaggerResponse<StartSoulTransformationResultViewModel>> PostHumanTransformStartAsync()
		{
			return PostHumanTransformStartAsync(System.Threading.CancellationToken.None);
		}
	
        /// <returns>OK</returns>
		public async System.Threading.Tasks.Task<SwaggerResponse<StartSoulTransformationResultViewModel>> PostHumanTransformStartAsync(System.Threading.CancellationToken cancellationToken)
		{		
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/Human/transform/start/");

            const HTTPMethods method = HTTPMethods.Post;
            var state = new RequestState()
            {
                RequestStartedAt = DateTime.UtcNow,
                Method = method,
                Url = urlBuilder_.ToString()
            };

            var options = new RequestParameters()
            {
                ApproximateSize = null,
                AuthToken = Token
            };

            // Make the request.
            byte[] payload = null;
            RaiseOnRequest();

            var requestProgressReport = await NetworkConnectionManager.MakeRequest(state.Url, method, payload, options, RequestOptions.None).ToTask();
            var response = requestProgressReport.request.Response;

            RaiseOnResponse(requestProgressReport.request, state, response);

            var objectResponse_ = JsonConvert.DeserializeObject<StartSoulTransformationResultViewModel>(response.DataAsText);
            return new SwaggerResponse<StartSoulTransformationResultViewModel>(response.StatusCode.ToString(), response.Headers, objectResponse_);
		}

		/// <returns>OK</returns>
		public System.Threading.Tasks.Task<SwaggerResponse<StartSoulTransformationResultViewModel>> PostHumanTransformSelectAsync(TransformSelectSkillModel transformSelectSkillModel)
		{
			return PostHumanTransformSelectAsync(transformSelectSkillModel, System.Threading.CancellationToken.None);
		}
	
        /// <returns>OK</returns>
		public async System.Threading.Tasks.Task<SwaggerResponse<StartSoulTransformationResultViewModel>> PostHumanTransformSelectAsync(TransformSelectSkillModel transformSelectSkillModel, System.Threading.CancellationToken cancellationToken)
		{		
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/Human/transform/select/");

            const HTTPMethods method = HTTPMethods.Post;
            var state = new RequestState()
            {
                RequestStartedAt = DateTime.UtcNow,
                Method = method,
                Url = urlBuilder_.ToString()
            };

            var options = new RequestParameters()
            {
                ApproximateSize = null,
                AuthToken = Token
            };

            // Make the request.
            byte[] payload = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(transformSelectSkillModel, jsonSerializerSettings.Value));
            RaiseOnRequest();

            var requestProgressReport = await NetworkConnectionManager.MakeRequest(state.Url, method, payload, options, RequestOptions.None).ToTask();
            var response = requestProgressReport.request.Response;

            RaiseOnResponse(requestProgressReport.request, state, response);

            var objectResponse_ = JsonConvert.DeserializeObject<StartSoulTransformationResultViewModel>(response.DataAsText);
            return new SwaggerResponse<StartSoulTransformationResultViewModel>(response.StatusCode.ToString(), response.Headers, objectResponse_);
		}

		/// <returns>OK</returns>
		public System.Threading.Tasks.Task<SwaggerResponse<StartSoulTransformationResultViewModel>> PostHumanTransformSkillsAsync()
		{
			return PostHumanTransformSkillsAsync(System.Threading.CancellationToken.None);
		}
	
        /// <returns>OK</returns>
		public async System.Threading.Tasks.Task<SwaggerResponse<StartSoulTransformationResultViewModel>> PostHumanTransformSkillsAsync(System.Threading.CancellationToken cancellationToken)
		{		
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/Human/transform/skills/");

            const HTTPMethods method = HTTPMethods.Post;
            var state = new RequestState()
            {
                RequestStartedAt = DateTime.UtcNow,
                Method = method,
                Url = urlBuilder_.ToString()
            };

            var options = new RequestParameters()
            {
                ApproximateSize = null,
                AuthToken = Token
            };

            // Make the request.
            byte[] payload = null;

            RaiseOnRequest();

            var requestProgressReport = await NetworkConnectionManager.MakeRequest(state.Url, method, payload, options, RequestOptions.None).ToTask();
            var response = requestProgressReport.request.Response;

            RaiseOnResponse(requestProgressReport.request, state, response);

            var objectResponse_ = JsonConvert.DeserializeObject<StartSoulTransformationResultViewModel>(response.DataAsText);
            return new SwaggerResponse<StartSoulTransformationResultViewModel>(response.StatusCode.ToString(), response.Headers, objectResponse_);
		}

		/// <returns>OK</returns>
		public System.Threading.Tasks.Task<SwaggerResponse<HumanViewModel>> PostHumanSetSoulAsync(EquipSoulModel equipSoulModel)
		{
			return PostHumanSetSoulAsync(equipSoulModel, System.Threading.CancellationToken.None);
		}
	
        /// <returns>OK</returns>
		public async System.Threading.Tasks.Task<SwaggerResponse<HumanViewModel>> PostHumanSetSoulAsync(EquipSoulModel equipSoulModel, System.Threading.CancellationToken cancellationToken)
		{		
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/Human/setSoul/");

            const HTTPMethods method = HTTPMethods.Post;
            var state = new RequestState()
            {
                RequestStartedAt = DateTime.UtcNow,
                Method = method,
                Url = urlBuilder_.ToString()
            };

            var options = new RequestParameters()
            {
                ApproximateSize = null,
                AuthToken = Token
            };

            // Make the request.
            byte[] payload = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(equipSoulModel, jsonSerializerSettings.Value));
            RaiseOnRequest();

            var requestProgressReport = await NetworkConnectionManager.MakeRequest(state.Url, method, payload, options, RequestOptions.None).ToTask();
            var response = requestProgressReport.request.Response;

            RaiseOnResponse(requestProgressReport.request, state, response);

            var objectResponse_ = JsonConvert.DeserializeObject<HumanViewModel>(response.DataAsText);
            return new SwaggerResponse<HumanViewModel>(response.StatusCode.ToString(), response.Headers, objectResponse_);
		}

		/// <returns>OK</returns>
		public System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<SoulViewModel>>> GetSoulsAsync()
		{
			return GetSoulsAsync(System.Threading.CancellationToken.None);
		}
	
        /// <returns>OK</returns>
		public async System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<SoulViewModel>>> GetSoulsAsync(System.Threading.CancellationToken cancellationToken)
		{		
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/Souls/");

            const HTTPMethods method = HTTPMethods.Get;
            var state = new RequestState()
            {
                RequestStartedAt = DateTime.UtcNow,
                Method = method,
                Url = urlBuilder_.ToString()
            };

            var options = new RequestParameters()
            {
                ApproximateSize = null,
                AuthToken = Token
            };

            // Make the request.
            byte[] payload = null;
            RaiseOnRequest();

            var requestProgressReport = await NetworkConnectionManager.MakeRequest(state.Url, method, payload, options, RequestOptions.None).ToTask();
            var response = requestProgressReport.request.Response;

            RaiseOnResponse(requestProgressReport.request, state, response);

            var responseData = response.DataAsText;
            var objectResponse_ = JsonConvert.DeserializeObject<System.Collections.Generic.List<SoulViewModel>>(responseData);
            return new SwaggerResponse<System.Collections.Generic.List<SoulViewModel>>(response.StatusCode.ToString(), response.Headers, objectResponse_);
		}

		/// <returns>OK</returns>
		public System.Threading.Tasks.Task<SwaggerResponse<SoulViewModel>> PostSoulsChangeFavAsync(int id)
		{
			return PostSoulsChangeFavAsync(id, System.Threading.CancellationToken.None);
		}
	
        /// <returns>OK</returns>
		public async System.Threading.Tasks.Task<SwaggerResponse<SoulViewModel>> PostSoulsChangeFavAsync(int id, System.Threading.CancellationToken cancellationToken)
		{		
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/Souls/{id}/changeFav/");
			urlBuilder_.Replace("{id}", System.Uri.EscapeDataString(ConvertToString(id, System.Globalization.CultureInfo.InvariantCulture)));

            const HTTPMethods method = HTTPMethods.Post;
            var state = new RequestState()
            {
                RequestStartedAt = DateTime.UtcNow,
                Method = method,
                Url = urlBuilder_.ToString()
            };

            var options = new RequestParameters()
            {
                ApproximateSize = null,
                AuthToken = Token
            };

            // Make the request.
            byte[] payload = null;
            RaiseOnRequest();

            var requestProgressReport = await NetworkConnectionManager.MakeRequest(state.Url, method, payload, options, RequestOptions.None).ToTask();
            var response = requestProgressReport.request.Response;

            RaiseOnResponse(requestProgressReport.request, state, response);

            var objectResponse_ = JsonConvert.DeserializeObject<SoulViewModel>(response.DataAsText);
            return new SwaggerResponse<SoulViewModel>(response.StatusCode.ToString(), response.Headers, objectResponse_);
		}

		/// <returns>OK</returns>
		public System.Threading.Tasks.Task<SwaggerResponse<SoulExchangeResultViewModel>> PostSoulsExchageAsync(ExchangeSoulsModel model)
		{
			return PostSoulsExchageAsync(model, System.Threading.CancellationToken.None);
		}
	
        /// <returns>OK</returns>
		public async System.Threading.Tasks.Task<SwaggerResponse<SoulExchangeResultViewModel>> PostSoulsExchageAsync(ExchangeSoulsModel model, System.Threading.CancellationToken cancellationToken)
		{		
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/Souls/exchange/");

            const HTTPMethods method = HTTPMethods.Post;
            var state = new RequestState()
            {
                RequestStartedAt = DateTime.UtcNow,
                Method = method,
                Url = urlBuilder_.ToString()
            };

            var options = new RequestParameters()
            {
                ApproximateSize = null,
                AuthToken = Token
            };

            // Make the request.
            byte[] payload = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(model, jsonSerializerSettings.Value));
            RaiseOnRequest();

            var requestProgressReport = await NetworkConnectionManager.MakeRequest(state.Url, method, payload, options, RequestOptions.None).ToTask();
            var response = requestProgressReport.request.Response;

            RaiseOnResponse(requestProgressReport.request, state, response);

            var objectResponse_ = JsonConvert.DeserializeObject<SoulExchangeResultViewModel>(response.DataAsText);
            return new SwaggerResponse<SoulExchangeResultViewModel>(response.StatusCode.ToString(), response.Headers, objectResponse_);
		}

        private string ConvertToString(object value, System.Globalization.CultureInfo cultureInfo)
        {
            if (value is Enum)
            {
                var name = Enum.GetName(value.GetType(), value);
                if (name != null)
                {
                    var field = System.Reflection.IntrospectionExtensions.GetTypeInfo(value.GetType()).GetDeclaredField(name);
                    if (field != null)
                    {
                        var attribute = System.Reflection.CustomAttributeExtensions.GetCustomAttribute(field, typeof(EnumMemberAttribute))
                            as EnumMemberAttribute;

                        if (attribute != null)
                        {
                            return attribute.Value;
                        }
                    }
                }
            }
            else if (value is byte[])
            {
                return Convert.ToBase64String((byte[]) value);
            }
            else if (value.GetType().IsArray)
            {
                var array = System.Linq.Enumerable.OfType<object>((Array) value);
                return string.Join(",", System.Linq.Enumerable.Select(array, o => ConvertToString(o, cultureInfo)));
            }

            return Convert.ToString(value, cultureInfo);
        }
    }
}
