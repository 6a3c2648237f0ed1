using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using UniRx;

namespace Otogi.ApiClients
{
	#pragma warning disable // Disable all warnings

	/// <summary>
	///     Client class for accessing the API
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "11.17.19.0 (NJsonSchema v9.10.62.0 (Newtonsoft.Json v11.0.0.0))")]
	public class UPartyCategoriesClient : OtogiApiClientBase
	{
		private System.Lazy<Newtonsoft.Json.JsonSerializerSettings> jsonSerializerSettings;

		/// <summary>
		/// Default constructor
		/// </summary>
		public UPartyCategoriesClient()
		{
			jsonSerializerSettings = new System.Lazy<Newtonsoft.Json.JsonSerializerSettings>(() => new Newtonsoft.Json.JsonSerializerSettings());
		}

		/// <param name="position">Format - int32.</param>
		/// <param name="attribute">Format - int32.</param>
		public System.Threading.Tasks.Task<SwaggerResponse<UPartyCategoryViewModel>> PostUPartyAutoSettingAsync(int position, Constant.Attribute? attribute)
		{
			return PostUPartyAutoSettingAsync(position, attribute, System.Threading.CancellationToken.None);
		}

		/// <param name="position">Format - int32.</param>
		/// <param name="attribute">Format - int32.</param>
		/// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
		public async System.Threading.Tasks.Task<SwaggerResponse<UPartyCategoryViewModel>> PostUPartyAutoSettingAsync(int position, Constant.Attribute? attribute, System.Threading.CancellationToken cancellationToken)
		{
			var urlBuilder_ = new System.Text.StringBuilder();
			urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/UPartyCategory/AutoSetting/{position}/{attribute}");
			urlBuilder_.Replace("{position}", System.Uri.EscapeDataString(ConvertToString(position, System.Globalization.CultureInfo.InvariantCulture)));
			urlBuilder_.Replace("{attribute}", attribute == null ? "null" : System.Uri.EscapeDataString(ConvertToString(attribute, System.Globalization.CultureInfo.InvariantCulture)));

			var method = BestHTTP.HTTPMethods.Post;

			var requestState = new RequestState
			{
				RequestStartedAt = DateTime.UtcNow,
				Method = method,
				Url = urlBuilder_.ToString(),
			};

			var requestParameters = new RequestParameters
			{
				ApproximateSize = null,
				AuthToken = Token,
			};

			byte[] bytes = null;

			RaiseOnRequest();
			var report = await NetworkConnectionManager.MakeRequest(requestState.Url, method, bytes, requestParameters, RequestOptions.None).ToTask();

			var response = report.request.Response;

			RaiseOnResponse(report.request, requestState, response);

			var responseData = response.DataAsText;
			var result_ = Newtonsoft.Json.JsonConvert.DeserializeObject<UPartyCategoryViewModel>(responseData);
			return new SwaggerResponse<UPartyCategoryViewModel>((response.StatusCode).ToString(), response.Headers, result_);
		}

		/// <param name="uPartyCategoryId">Format - int32.</param>
		public System.Threading.Tasks.Task<SwaggerResponse<UPartyCategoryViewModel>> DeleteFoodRemoveAsync(int uPartyCategoryId)
		{
			return DeleteFoodRemoveAsync(uPartyCategoryId, System.Threading.CancellationToken.None);
		}

		/// <param name="uPartyCategoryId">Format - int32.</param>
		/// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
		public async System.Threading.Tasks.Task<SwaggerResponse<UPartyCategoryViewModel>> DeleteFoodRemoveAsync(int uPartyCategoryId, System.Threading.CancellationToken cancellationToken)
		{
			var urlBuilder_ = new System.Text.StringBuilder();
			urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/UPartyCategories/FoodRemove/{uPartyCategoryId}");
			urlBuilder_.Replace("{uPartyCategoryId}", System.Uri.EscapeDataString(ConvertToString(uPartyCategoryId, System.Globalization.CultureInfo.InvariantCulture)));

			var method = BestHTTP.HTTPMethods.Post;

			var requestState = new RequestState
			{
				RequestStartedAt = DateTime.UtcNow,
				Method = method,
				Url = urlBuilder_.ToString(),
			};

			var requestParameters = new RequestParameters
			{
				ApproximateSize = null,
				AuthToken = Token,
			};

			byte[] bytes = null;

			RaiseOnRequest();
			var report = await NetworkConnectionManager.MakeRequest(requestState.Url, method, bytes, requestParameters, RequestOptions.None).ToTask();

			var response = report.request.Response;

			RaiseOnResponse(report.request, requestState, response);

			var responseData = response.DataAsText;
			var result_ = Newtonsoft.Json.JsonConvert.DeserializeObject<UPartyCategoryViewModel>(responseData);
			return new SwaggerResponse<UPartyCategoryViewModel>((response.StatusCode).ToString(), response.Headers, result_);
		}

		/// <return>OK</return>
		public System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<int>>> GetAlternativeIdsAsync()
		{
			return GetAlternativeIdsAsync(System.Threading.CancellationToken.None);
		}

		/// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
		/// <return>OK</return>
		public async System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<int>>> GetAlternativeIdsAsync(System.Threading.CancellationToken cancellationToken)
		{
			var urlBuilder_ = new System.Text.StringBuilder();
			urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/UPartyCategories/Ids");

			var method = BestHTTP.HTTPMethods.Get;

			var requestState = new RequestState
			{
				RequestStartedAt = DateTime.UtcNow,
				Method = method,
				Url = urlBuilder_.ToString(),
			};

			var requestParameters = new RequestParameters
			{
				ApproximateSize = null,
				AuthToken = Token,
			};

			byte[] bytes = null;

			RaiseOnRequest();
			var report = await NetworkConnectionManager.MakeRequest(requestState.Url, method, bytes, requestParameters, RequestOptions.None).ToTask();

			var response = report.request.Response;

			RaiseOnResponse(report.request, requestState, response);

			var responseData = response.DataAsText;
			var result_ = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.List<int>>(responseData);
			return new SwaggerResponse<System.Collections.Generic.List<int>>((response.StatusCode).ToString(), response.Headers, result_);
		}

		/// <param name="position">Format - int32.</param>
		/// <return>OK</return>
		public System.Threading.Tasks.Task<SwaggerResponse<UPartyCategoryViewModel>> GetUPartyCategoriesAsync(int position)
		{
			return GetUPartyCategoriesAsync(position, System.Threading.CancellationToken.None);
		}

		/// <param name="position">Format - int32.</param>
		/// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
		/// <return>OK</return>
		public async System.Threading.Tasks.Task<SwaggerResponse<UPartyCategoryViewModel>> GetUPartyCategoriesAsync(int position, System.Threading.CancellationToken cancellationToken)
		{
			var urlBuilder_ = new System.Text.StringBuilder();
			urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/UPartyCategories/All/{position}");
			urlBuilder_.Replace("{position}", System.Uri.EscapeDataString(ConvertToString(position, System.Globalization.CultureInfo.InvariantCulture)));

			var method = BestHTTP.HTTPMethods.Get;

			var requestState = new RequestState
			{
				RequestStartedAt = DateTime.UtcNow,
				Method = method,
				Url = urlBuilder_.ToString(),
			};

			var requestParameters = new RequestParameters
			{
				ApproximateSize = null,
				AuthToken = Token,
			};

			byte[] bytes = null;

			RaiseOnRequest();
			var report = await NetworkConnectionManager.MakeRequest(requestState.Url, method, bytes, requestParameters, RequestOptions.None).ToTask();

			var response = report.request.Response;

			RaiseOnResponse(report.request, requestState, response);

			var responseData = response.DataAsText;
			var result_ = Newtonsoft.Json.JsonConvert.DeserializeObject<UPartyCategoryViewModel>(responseData);
			return new SwaggerResponse<UPartyCategoryViewModel>((response.StatusCode).ToString(), response.Headers, result_);
		}

		/// <param name="id">Format - int32.</param>
		/// <return>OK</return>
		public System.Threading.Tasks.Task<SwaggerResponse<UPartyCategoryViewModel>> GetUPartyCategoryAsync(int id)
		{
			return GetUPartyCategoryAsync(id, System.Threading.CancellationToken.None);
		}

		/// <param name="id">Format - int32.</param>
		/// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
		/// <return>OK</return>
		public async System.Threading.Tasks.Task<SwaggerResponse<UPartyCategoryViewModel>> GetUPartyCategoryAsync(int id, System.Threading.CancellationToken cancellationToken)
		{
			var urlBuilder_ = new System.Text.StringBuilder();
			urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/UPartyCategories/{id}");
			urlBuilder_.Replace("{id}", System.Uri.EscapeDataString(ConvertToString(id, System.Globalization.CultureInfo.InvariantCulture)));

			var method = BestHTTP.HTTPMethods.Get;

			var requestState = new RequestState
			{
				RequestStartedAt = DateTime.UtcNow,
				Method = method,
				Url = urlBuilder_.ToString(),
			};

			var requestParameters = new RequestParameters
			{
				ApproximateSize = null,
				AuthToken = Token,
			};

			byte[] bytes = null;

			RaiseOnRequest();
			var report = await NetworkConnectionManager.MakeRequest(requestState.Url, method, bytes, requestParameters, RequestOptions.None).ToTask();

			var response = report.request.Response;

			RaiseOnResponse(report.request, requestState, response);

			var responseData = response.DataAsText;
			var result_ = Newtonsoft.Json.JsonConvert.DeserializeObject<UPartyCategoryViewModel>(responseData);
			return new SwaggerResponse<UPartyCategoryViewModel>((response.StatusCode).ToString(), response.Headers, result_);
		}

		/// <param name="uPartyCategoryId">Format - int32.</param>
		/// <param name="uFoodId">Format - int32.</param>
		public System.Threading.Tasks.Task<SwaggerResponse<UPartyCategoryViewModel>> PostFoodAddAsync(int uPartyCategoryId, int? uFoodId)
		{
			return PostFoodAddAsync(uPartyCategoryId, uFoodId, System.Threading.CancellationToken.None);
		}

		/// <param name="uPartyCategoryId">Format - int32.</param>
		/// <param name="uFoodId">Format - int32.</param>
		/// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
		public async System.Threading.Tasks.Task<SwaggerResponse<UPartyCategoryViewModel>> PostFoodAddAsync(int uPartyCategoryId, int? uFoodId, System.Threading.CancellationToken cancellationToken)
		{
			var urlBuilder_ = new System.Text.StringBuilder();
			urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/UPartyCategories/FoodAdd/{uPartyCategoryId}/{uFoodId}");
			urlBuilder_.Replace("{uPartyCategoryId}", System.Uri.EscapeDataString(ConvertToString(uPartyCategoryId, System.Globalization.CultureInfo.InvariantCulture)));
			urlBuilder_.Replace("{uFoodId}", uFoodId == null ? "null" : System.Uri.EscapeDataString(ConvertToString(uFoodId, System.Globalization.CultureInfo.InvariantCulture)));

			var method = BestHTTP.HTTPMethods.Post;

			var requestState = new RequestState
			{
				RequestStartedAt = DateTime.UtcNow,
				Method = method,
				Url = urlBuilder_.ToString(),
			};

			var requestParameters = new RequestParameters
			{
				ApproximateSize = null,
				AuthToken = Token,
			};

			byte[] bytes = null;

			RaiseOnRequest();
			var report = await NetworkConnectionManager.MakeRequest(requestState.Url, method, bytes, requestParameters, RequestOptions.None).ToTask();

			var response = report.request.Response;

			RaiseOnResponse(report.request, requestState, response);

			var responseData = response.DataAsText;
			var result_ = Newtonsoft.Json.JsonConvert.DeserializeObject<UPartyCategoryViewModel>(responseData);
			return new SwaggerResponse<UPartyCategoryViewModel>((response.StatusCode).ToString(), response.Headers, result_);
		}

		/// <param name="uPartyCategoryId">Format - int32.</param>
		/// <param name="uItemId1">Format - int32.</param>
		/// <param name="uItemId2">Format - int32.</param>
		/// <param name="uItemId3">Format - int32.</param>
		/// <param name="uItemId4">Format - int32.</param>
		public System.Threading.Tasks.Task<SwaggerResponse<UPartyCategoryViewModel>> PostItemAddAsync(int uPartyCategoryId, int? uItemId1, int? uItemId2, int? uItemId3, int? uItemId4)
		{
			return PostItemAddAsync(uPartyCategoryId, uItemId1, uItemId2, uItemId3, uItemId4, System.Threading.CancellationToken.None);
		}

		/// <param name="uPartyCategoryId">Format - int32.</param>
		/// <param name="uItemId1">Format - int32.</param>
		/// <param name="uItemId2">Format - int32.</param>
		/// <param name="uItemId3">Format - int32.</param>
		/// <param name="uItemId4">Format - int32.</param>
		/// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
		public async System.Threading.Tasks.Task<SwaggerResponse<UPartyCategoryViewModel>> PostItemAddAsync(int uPartyCategoryId, int? uItemId1, int? uItemId2, int? uItemId3, int? uItemId4, System.Threading.CancellationToken cancellationToken)
		{
			var urlBuilder_ = new System.Text.StringBuilder();
			urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/UPartyCategories/ItemAdd?");
			urlBuilder_.Append("uPartyCategoryId=").Append(System.Uri.EscapeDataString(ConvertToString(uPartyCategoryId, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
			urlBuilder_.Append("uItemId1=").Append(System.Uri.EscapeDataString(uItemId1 != null ? ConvertToString(uItemId1, System.Globalization.CultureInfo.InvariantCulture) : "")).Append("&");
			urlBuilder_.Append("uItemId2=").Append(System.Uri.EscapeDataString(uItemId2 != null ? ConvertToString(uItemId2, System.Globalization.CultureInfo.InvariantCulture) : "")).Append("&");
			urlBuilder_.Append("uItemId3=").Append(System.Uri.EscapeDataString(uItemId3 != null ? ConvertToString(uItemId3, System.Globalization.CultureInfo.InvariantCulture) : "")).Append("&");
			urlBuilder_.Append("uItemId4=").Append(System.Uri.EscapeDataString(uItemId4 != null ? ConvertToString(uItemId4, System.Globalization.CultureInfo.InvariantCulture) : "")).Append("&");
			urlBuilder_.Length--;

			var method = BestHTTP.HTTPMethods.Post;

			var requestState = new RequestState
			{
				RequestStartedAt = DateTime.UtcNow,
				Method = method,
				Url = urlBuilder_.ToString(),
			};

			var requestParameters = new RequestParameters
			{
				ApproximateSize = null,
				AuthToken = Token,
			};

			byte[] bytes = null;

			RaiseOnRequest();
			var report = await NetworkConnectionManager.MakeRequest(requestState.Url, method, bytes, requestParameters, RequestOptions.None).ToTask();

			var response = report.request.Response;

			RaiseOnResponse(report.request, requestState, response);

			var responseData = response.DataAsText;
			var result_ = Newtonsoft.Json.JsonConvert.DeserializeObject<UPartyCategoryViewModel>(responseData);
			return new SwaggerResponse<UPartyCategoryViewModel>((response.StatusCode).ToString(), response.Headers, result_);
		}

		/// <param name="uPartyCategoryId">Format - int32.</param>
		/// <param name="uItemId1">Format - int32.</param>
		/// <param name="uItemId2">Format - int32.</param>
		/// <param name="uItemId3">Format - int32.</param>
		/// <param name="uItemId4">Format - int32.</param>
		public System.Threading.Tasks.Task<SwaggerResponse<UPartyCategoryViewModel>> PostItemAdd2Async(int uPartyCategoryId, int? uItemId1, int? uItemId2, int? uItemId3, int? uItemId4)
		{
			return PostItemAdd2Async(uPartyCategoryId, uItemId1, uItemId2, uItemId3, uItemId4, System.Threading.CancellationToken.None);
		}

		/// <param name="uPartyCategoryId">Format - int32.</param>
		/// <param name="uItemId1">Format - int32.</param>
		/// <param name="uItemId2">Format - int32.</param>
		/// <param name="uItemId3">Format - int32.</param>
		/// <param name="uItemId4">Format - int32.</param>
		/// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
		public async System.Threading.Tasks.Task<SwaggerResponse<UPartyCategoryViewModel>> PostItemAdd2Async(int uPartyCategoryId, int? uItemId1, int? uItemId2, int? uItemId3, int? uItemId4, System.Threading.CancellationToken cancellationToken)
		{
			var urlBuilder_ = new System.Text.StringBuilder();
			urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/UPartyCategories/ItemAdd/{uPartyCategoryId}/{uItemId1}/{uItemId2}/{uItemId3}/{uItemId4}");
			urlBuilder_.Replace("{uPartyCategoryId}", System.Uri.EscapeDataString(ConvertToString(uPartyCategoryId, System.Globalization.CultureInfo.InvariantCulture)));
			urlBuilder_.Replace("{uItemId1}", uItemId1 == null ? "null" : System.Uri.EscapeDataString(ConvertToString(uItemId1, System.Globalization.CultureInfo.InvariantCulture)));
			urlBuilder_.Replace("{uItemId2}", uItemId2 == null ? "null" : System.Uri.EscapeDataString(ConvertToString(uItemId2, System.Globalization.CultureInfo.InvariantCulture)));
			urlBuilder_.Replace("{uItemId3}", uItemId3 == null ? "null" : System.Uri.EscapeDataString(ConvertToString(uItemId3, System.Globalization.CultureInfo.InvariantCulture)));
			urlBuilder_.Replace("{uItemId4}", uItemId4 == null ? "null" : System.Uri.EscapeDataString(ConvertToString(uItemId4, System.Globalization.CultureInfo.InvariantCulture)));

			var method = BestHTTP.HTTPMethods.Post;

			var requestState = new RequestState
			{
				RequestStartedAt = DateTime.UtcNow,
				Method = method,
				Url = urlBuilder_.ToString(),
			};

			var requestParameters = new RequestParameters
			{
				ApproximateSize = null,
				AuthToken = Token,
			};

			byte[] bytes = null;

			RaiseOnRequest();
			var report = await NetworkConnectionManager.MakeRequest(requestState.Url, method, bytes, requestParameters, RequestOptions.None).ToTask();

			var response = report.request.Response;

			RaiseOnResponse(report.request, requestState, response);

			var responseData = response.DataAsText;
			var result_ = Newtonsoft.Json.JsonConvert.DeserializeObject<UPartyCategoryViewModel>(responseData);
			return new SwaggerResponse<UPartyCategoryViewModel>((response.StatusCode).ToString(), response.Headers, result_);
		}

		/// <return>OK</return>
		public System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<UPartyCategoryPresetSummaryViewModel>>> GetPartyCategoryPresetsAsync()
		{
			return GetPartyCategoryPresetsAsync(System.Threading.CancellationToken.None);
		}

		/// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
		/// <return>OK</return>
		public async System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<UPartyCategoryPresetSummaryViewModel>>> GetPartyCategoryPresetsAsync(System.Threading.CancellationToken cancellationToken)
		{
			var urlBuilder_ = new System.Text.StringBuilder();
			urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/UPartyCategoryPresets");

			var method = BestHTTP.HTTPMethods.Get;

			var requestState = new RequestState
			{
				RequestStartedAt = DateTime.UtcNow,
				Method = method,
				Url = urlBuilder_.ToString(),
			};

			var requestParameters = new RequestParameters
			{
				ApproximateSize = null,
				AuthToken = Token,
			};

			byte[] bytes = null;

			RaiseOnRequest();
			var report = await NetworkConnectionManager.MakeRequest(requestState.Url, method, bytes, requestParameters, RequestOptions.None).ToTask();

			var response = report.request.Response;

			RaiseOnResponse(report.request, requestState, response);

			var responseData = response.DataAsText;
			var result_ = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.List<UPartyCategoryPresetSummaryViewModel>>(responseData);
			return new SwaggerResponse<System.Collections.Generic.List<UPartyCategoryPresetSummaryViewModel>>((response.StatusCode).ToString(), response.Headers, result_);
		}

		/// <param name="id">Format - int32.</param>
		/// <return>OK</return>
		public System.Threading.Tasks.Task<SwaggerResponse<UPartyCategoryViewModel>> GetPartyCategoryPresetAsync(int id)
		{
			return GetPartyCategoryPresetAsync(id, System.Threading.CancellationToken.None);
		}

		/// <param name="id">Format - int32.</param>
		/// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
		/// <return>OK</return>
		public async System.Threading.Tasks.Task<SwaggerResponse<UPartyCategoryViewModel>> GetPartyCategoryPresetAsync(int id, System.Threading.CancellationToken cancellationToken)
		{
			var urlBuilder_ = new System.Text.StringBuilder();
			urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/UPartyCategoryPresets/{id}");
			urlBuilder_.Replace("{id}", System.Uri.EscapeDataString(ConvertToString(id, System.Globalization.CultureInfo.InvariantCulture)));

			var method = BestHTTP.HTTPMethods.Get;

			var requestState = new RequestState
			{
				RequestStartedAt = DateTime.UtcNow,
				Method = method,
				Url = urlBuilder_.ToString(),
			};

			var requestParameters = new RequestParameters
			{
				ApproximateSize = null,
				AuthToken = Token,
			};

			byte[] bytes = null;

			RaiseOnRequest();
			var report = await NetworkConnectionManager.MakeRequest(requestState.Url, method, bytes, requestParameters, RequestOptions.None).ToTask();

			var response = report.request.Response;

			RaiseOnResponse(report.request, requestState, response);

			var responseData = response.DataAsText;
			var result_ = Newtonsoft.Json.JsonConvert.DeserializeObject<UPartyCategoryViewModel>(responseData);
			return new SwaggerResponse<UPartyCategoryViewModel>((response.StatusCode).ToString(), response.Headers, result_);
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

		/// <return>OK</return>
		public System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<UPartyCategoryPresetSummaryViewModel>>> GetSixPartyCategoryPresetsAsync()
		{
			return GetSixPartyCategoryPresetsAsync(System.Threading.CancellationToken.None);
		}

		/// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
		/// <return>OK</return>
		public async System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<UPartyCategoryPresetSummaryViewModel>>> GetSixPartyCategoryPresetsAsync(System.Threading.CancellationToken cancellationToken)
		{
			var urlBuilder_ = new System.Text.StringBuilder();
			urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/UPartyCategoryPresets/Six");

			var method = BestHTTP.HTTPMethods.Get;

			var requestState = new RequestState
			{
				RequestStartedAt = DateTime.UtcNow,
				Method = method,
				Url = urlBuilder_.ToString(),
			};

			var requestParameters = new RequestParameters
			{
				ApproximateSize = null,
				AuthToken = Token,
			};

			byte[] bytes = null;

			RaiseOnRequest();
			var report = await NetworkConnectionManager.MakeRequest(requestState.Url, method, bytes, requestParameters, RequestOptions.None).ToTask();

			var response = report.request.Response;

			RaiseOnResponse(report.request, requestState, response);

			var responseData = response.DataAsText;
			var result_ = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.List<UPartyCategoryPresetSummaryViewModel>>(responseData);
			return new SwaggerResponse<System.Collections.Generic.List<UPartyCategoryPresetSummaryViewModel>>((response.StatusCode).ToString(), response.Headers, result_);
		}

		/// <return>OK</return>
		public System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<UPartyCategoryPresetSummaryViewModel>>> GetTwelvePartyCategoryPresetsAsync()
		{
			return GetTwelvePartyCategoryPresetsAsync(System.Threading.CancellationToken.None);
		}

		/// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
		/// <return>OK</return>
		public async System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<UPartyCategoryPresetSummaryViewModel>>> GetTwelvePartyCategoryPresetsAsync(System.Threading.CancellationToken cancellationToken)
		{
			var urlBuilder_ = new System.Text.StringBuilder();
			urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/UPartyCategoryPresets/Twelve");

			var method = BestHTTP.HTTPMethods.Get;

			var requestState = new RequestState
			{
				RequestStartedAt = DateTime.UtcNow,
				Method = method,
				Url = urlBuilder_.ToString(),
			};

			var requestParameters = new RequestParameters
			{
				ApproximateSize = null,
				AuthToken = Token,
			};

			byte[] bytes = null;

			RaiseOnRequest();
			var report = await NetworkConnectionManager.MakeRequest(requestState.Url, method, bytes, requestParameters, RequestOptions.None).ToTask();

			var response = report.request.Response;

			RaiseOnResponse(report.request, requestState, response);

			var responseData = response.DataAsText;
			var result_ = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.List<UPartyCategoryPresetSummaryViewModel>>(responseData);
			return new SwaggerResponse<System.Collections.Generic.List<UPartyCategoryPresetSummaryViewModel>>((response.StatusCode).ToString(), response.Headers, result_);
		}

		/// <param name="position">Format - int32.</param>
		/// <return>OK</return>
		public System.Threading.Tasks.Task<SwaggerResponse<UPartyCategoryViewModel>> GetSixPartyCategoryPresetAsync(int position)
		{
			return GetSixPartyCategoryPresetAsync(position, System.Threading.CancellationToken.None);
		}

		/// <param name="position">Format - int32.</param>
		/// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
		/// <return>OK</return>
		public async System.Threading.Tasks.Task<SwaggerResponse<UPartyCategoryViewModel>> GetSixPartyCategoryPresetAsync(int position, System.Threading.CancellationToken cancellationToken)
		{
			var urlBuilder_ = new System.Text.StringBuilder();
			urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/UPartyCategoryPresets/Six/{position}");
			urlBuilder_.Replace("{position}", System.Uri.EscapeDataString(ConvertToString(position, System.Globalization.CultureInfo.InvariantCulture)));

			var method = BestHTTP.HTTPMethods.Get;

			var requestState = new RequestState
			{
				RequestStartedAt = DateTime.UtcNow,
				Method = method,
				Url = urlBuilder_.ToString(),
			};

			var requestParameters = new RequestParameters
			{
				ApproximateSize = null,
				AuthToken = Token,
			};

			byte[] bytes = null;

			RaiseOnRequest();
			var report = await NetworkConnectionManager.MakeRequest(requestState.Url, method, bytes, requestParameters, RequestOptions.None).ToTask();

			var response = report.request.Response;

			RaiseOnResponse(report.request, requestState, response);

			var responseData = response.DataAsText;
			var result_ = Newtonsoft.Json.JsonConvert.DeserializeObject<UPartyCategoryViewModel>(responseData);
			return new SwaggerResponse<UPartyCategoryViewModel>((response.StatusCode).ToString(), response.Headers, result_);
		}

		/// <param name="position">Format - int32.</param>
		/// <return>OK</return>
		public System.Threading.Tasks.Task<SwaggerResponse<UPartyCategoryViewModel>> GetTwelvePartyCategoryPresetAsync(int position)
		{
			return GetTwelvePartyCategoryPresetAsync(position, System.Threading.CancellationToken.None);
		}

		/// <param name="position">Format - int32.</param>
		/// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
		/// <return>OK</return>
		public async System.Threading.Tasks.Task<SwaggerResponse<UPartyCategoryViewModel>> GetTwelvePartyCategoryPresetAsync(int position, System.Threading.CancellationToken cancellationToken)
		{
			var urlBuilder_ = new System.Text.StringBuilder();
			urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/UPartyCategoryPresets/Twelve/{position}");
			urlBuilder_.Replace("{position}", System.Uri.EscapeDataString(ConvertToString(position, System.Globalization.CultureInfo.InvariantCulture)));

			var method = BestHTTP.HTTPMethods.Get;

			var requestState = new RequestState
			{
				RequestStartedAt = DateTime.UtcNow,
				Method = method,
				Url = urlBuilder_.ToString(),
			};

			var requestParameters = new RequestParameters
			{
				ApproximateSize = null,
				AuthToken = Token,
			};

			byte[] bytes = null;

			RaiseOnRequest();
			var report = await NetworkConnectionManager.MakeRequest(requestState.Url, method, bytes, requestParameters, RequestOptions.None).ToTask();

			var response = report.request.Response;

			RaiseOnResponse(report.request, requestState, response);

			var responseData = response.DataAsText;
			var result_ = Newtonsoft.Json.JsonConvert.DeserializeObject<UPartyCategoryViewModel>(responseData);
			return new SwaggerResponse<UPartyCategoryViewModel>((response.StatusCode).ToString(), response.Headers, result_);
		}

		/// <param name="uPartyCategoryId">Format - int32.</param>
		/// <param name="presetPosition">Format - int32.</param>
		/// <return>OK</return>
		public System.Threading.Tasks.Task<SwaggerResponse<UPartyCategoryViewModel>> PostSavePartyCategoryPresetAsync(int uPartyCategoryId, int presetPosition, SavePresetModel model)
		{
			return PostSavePartyCategoryPresetAsync(uPartyCategoryId, presetPosition, model, System.Threading.CancellationToken.None);
		}

		/// <param name="uPartyCategoryId">Format - int32.</param>
		/// <param name="presetPosition">Format - int32.</param>
		/// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
		/// <return>OK</return>
		public async System.Threading.Tasks.Task<SwaggerResponse<UPartyCategoryViewModel>> PostSavePartyCategoryPresetAsync(int uPartyCategoryId, int presetPosition, SavePresetModel model, System.Threading.CancellationToken cancellationToken)
		{
			var urlBuilder_ = new System.Text.StringBuilder();
			urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/UPartyCategories/{uPartyCategoryId}/save/{presetPosition}");
			urlBuilder_.Replace("{uPartyCategoryId}", System.Uri.EscapeDataString(ConvertToString(uPartyCategoryId, System.Globalization.CultureInfo.InvariantCulture)));
			urlBuilder_.Replace("{presetPosition}", System.Uri.EscapeDataString(ConvertToString(presetPosition, System.Globalization.CultureInfo.InvariantCulture)));

			var method = BestHTTP.HTTPMethods.Post;

			var requestState = new RequestState
			{
				RequestStartedAt = DateTime.UtcNow,
				Method = method,
				Url = urlBuilder_.ToString(),
			};

			var requestParameters = new RequestParameters
			{
				ApproximateSize = null,
				AuthToken = Token,
			};

			byte[] bytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(model, jsonSerializerSettings.Value));

			RaiseOnRequest();
			var report = await NetworkConnectionManager.MakeRequest(requestState.Url, method, bytes, requestParameters, RequestOptions.None).ToTask();

			var response = report.request.Response;

			RaiseOnResponse(report.request, requestState, response);

			var responseData = response.DataAsText;
			var result_ = Newtonsoft.Json.JsonConvert.DeserializeObject<UPartyCategoryViewModel>(responseData);
			return new SwaggerResponse<UPartyCategoryViewModel>((response.StatusCode).ToString(), response.Headers, result_);
		}

		/// <param name="position">Format - int32.</param>
		/// <return>OK</return>
		public System.Threading.Tasks.Task<SwaggerResponse<UPartyCategoryViewModel>> PutSixPartyCategoryPresetAsync(int position, SavePresetModel model)
		{
			return PutSixPartyCategoryPresetAsync(position, model, System.Threading.CancellationToken.None);
		}

		/// <param name="position">Format - int32.</param>
		/// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
		/// <return>OK</return>
		public async System.Threading.Tasks.Task<SwaggerResponse<UPartyCategoryViewModel>> PutSixPartyCategoryPresetAsync(int position, SavePresetModel model, System.Threading.CancellationToken cancellationToken)
		{
			var urlBuilder_ = new System.Text.StringBuilder();
			urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/UPartyCategoryPresets/Six/{position}");
			urlBuilder_.Replace("{position}", System.Uri.EscapeDataString(ConvertToString(position, System.Globalization.CultureInfo.InvariantCulture)));

			var method = BestHTTP.HTTPMethods.Put;

			var requestState = new RequestState
			{
				RequestStartedAt = DateTime.UtcNow,
				Method = method,
				Url = urlBuilder_.ToString(),
			};

			var requestParameters = new RequestParameters
			{
				ApproximateSize = null,
				AuthToken = Token,
			};

			byte[] bytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(model, jsonSerializerSettings.Value));

			RaiseOnRequest();
			var report = await NetworkConnectionManager.MakeRequest(requestState.Url, method, bytes, requestParameters, RequestOptions.None).ToTask();

			var response = report.request.Response;

			RaiseOnResponse(report.request, requestState, response);

			var responseData = response.DataAsText;
			var result_ = Newtonsoft.Json.JsonConvert.DeserializeObject<UPartyCategoryViewModel>(responseData);
			return new SwaggerResponse<UPartyCategoryViewModel>((response.StatusCode).ToString(), response.Headers, result_);
		}

		/// <param name="position">Format - int32.</param>
		/// <return>OK</return>
		public System.Threading.Tasks.Task<SwaggerResponse<UPartyCategoryViewModel>> PutTwelvePartyCategoryPresetAsync(int position, SavePresetModel model)
		{
			return PutTwelvePartyCategoryPresetAsync(position, model, System.Threading.CancellationToken.None);
		}

		/// <param name="position">Format - int32.</param>
		/// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
		/// <return>OK</return>
		public async System.Threading.Tasks.Task<SwaggerResponse<UPartyCategoryViewModel>> PutTwelvePartyCategoryPresetAsync(int position, SavePresetModel model, System.Threading.CancellationToken cancellationToken)
		{
			var urlBuilder_ = new System.Text.StringBuilder();
			urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/UPartyCategoryPresets/Twelve/{position}");
			urlBuilder_.Replace("{position}", System.Uri.EscapeDataString(ConvertToString(position, System.Globalization.CultureInfo.InvariantCulture)));

			var method = BestHTTP.HTTPMethods.Put;

			var requestState = new RequestState
			{
				RequestStartedAt = DateTime.UtcNow,
				Method = method,
				Url = urlBuilder_.ToString(),
			};

			var requestParameters = new RequestParameters
			{
				ApproximateSize = null,
				AuthToken = Token,
			};

			byte[] bytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(model, jsonSerializerSettings.Value));

			RaiseOnRequest();
			var report = await NetworkConnectionManager.MakeRequest(requestState.Url, method, bytes, requestParameters, RequestOptions.None).ToTask();

			var response = report.request.Response;

			RaiseOnResponse(report.request, requestState, response);

			var responseData = response.DataAsText;
			var result_ = Newtonsoft.Json.JsonConvert.DeserializeObject<UPartyCategoryViewModel>(responseData);
			return new SwaggerResponse<UPartyCategoryViewModel>((response.StatusCode).ToString(), response.Headers, result_);
		}

		/// <param name="uPartyCategoryId">Format - int32.</param>
		/// <param name="presetPosition">Format - int32.</param>
		/// <return>OK</return>
		public System.Threading.Tasks.Task<SwaggerResponse<UPartyCategoryViewModel>> PostLoadPartyCategoryPresetAsync(int uPartyCategoryId, int presetPosition)
		{
			return PostLoadPartyCategoryPresetAsync(uPartyCategoryId, presetPosition, System.Threading.CancellationToken.None);
		}

		/// <param name="uPartyCategoryId">Format - int32.</param>
		/// <param name="presetPosition">Format - int32.</param>
		/// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
		/// <return>OK</return>
		public async System.Threading.Tasks.Task<SwaggerResponse<UPartyCategoryViewModel>> PostLoadPartyCategoryPresetAsync(int uPartyCategoryId, int presetPosition, System.Threading.CancellationToken cancellationToken)
		{
			var urlBuilder_ = new System.Text.StringBuilder();
			urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/UPartyCategories/{uPartyCategoryId}/load/{presetPosition}");
			urlBuilder_.Replace("{uPartyCategoryId}", System.Uri.EscapeDataString(ConvertToString(uPartyCategoryId, System.Globalization.CultureInfo.InvariantCulture)));
			urlBuilder_.Replace("{presetPosition}", System.Uri.EscapeDataString(ConvertToString(presetPosition, System.Globalization.CultureInfo.InvariantCulture)));

			var method = BestHTTP.HTTPMethods.Post;

			var requestState = new RequestState
			{
				RequestStartedAt = DateTime.UtcNow,
				Method = method,
				Url = urlBuilder_.ToString(),
			};

			var requestParameters = new RequestParameters
			{
				ApproximateSize = null,
				AuthToken = Token,
			};

			byte[] bytes = null;

			RaiseOnRequest();
			var report = await NetworkConnectionManager.MakeRequest(requestState.Url, method, bytes, requestParameters, RequestOptions.None).ToTask();

			var response = report.request.Response;

			RaiseOnResponse(report.request, requestState, response);

			var responseData = response.DataAsText;
			var result_ = Newtonsoft.Json.JsonConvert.DeserializeObject<UPartyCategoryViewModel>(responseData);
			return new SwaggerResponse<UPartyCategoryViewModel>((response.StatusCode).ToString(), response.Headers, result_);
		}
	}
}
