using Otogi;
using Otogi.ApiClients;
namespace Albevio.ApiClients
{
#pragma warning disable

	[System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "11.17.19.0 (NJsonSchema v9.10.62.0 (Newtonsoft.Json v11.0.0.0))")]
	public class UWeaponsClient : OtogiApiClientBase
	{
		private System.Lazy<Newtonsoft.Json.JsonSerializerSettings> jsonSerializerSettings;

		public UWeaponsClient()
		{
			jsonSerializerSettings = new System.Lazy<Newtonsoft.Json.JsonSerializerSettings>(() =>
			{
				return new Newtonsoft.Json.JsonSerializerSettings();
			});
		}

        /// <summary>
        /// Gets the count of WorkshopMonsters that can be replaced
        /// </summary>
		/// <returns>Success</returns>

		public System.Threading.Tasks.Task<SwaggerResponse<WorkshopCountViewModel>> GetWorkshopCountAsync(int mWeaponId)
		{
			return GetWorkshopCountAsync(mWeaponId, System.Threading.CancellationToken.None);
		}

        /// <summary>
        /// Gets the count of WorkshopMonsters that can be replaced
        /// </summary>
		/// <returns>Success</returns>

		public async System.Threading.Tasks.Task<SwaggerResponse<WorkshopCountViewModel>> GetWorkshopCountAsync(int mWeaponId, System.Threading.CancellationToken cancellationToken)
		{
			var urlBuilder_ = new System.Text.StringBuilder();
			urlBuilder_.Append((BaseUrl != null ? BaseUrl.TrimEnd('/') : "")).Append("/api/UWeapons/WorkshopCount/{mWeaponId}");
			urlBuilder_.Replace("{mWeaponId}", System.Uri.EscapeDataString(ConvertToString(mWeaponId, System.Globalization.CultureInfo.InvariantCulture)));
            RequestState requestState_ = new RequestState();
            BestHTTP.HTTPMethods method_ = BestHTTP.HTTPMethods.Get;
            requestState_.RequestStartedAt = System.DateTime.UtcNow;
            requestState_.Method = method_;
            requestState_.Url = urlBuilder_.ToString();
            RequestParameters parameters_ = new RequestParameters();
            parameters_.ApproximateSize = null;
            parameters_.AuthToken = Token; 

            byte[] content_ = null;

            RaiseOnRequest();

            RequestProgressReport progress_ = await UniRx.TaskObservableExtensions.ToTask<RequestProgressReport>(NetworkConnectionManager.MakeRequest(requestState_.Url, method_, content_, parameters_, RequestOptions.None));
            BestHTTP.HTTPResponse response_data = progress_.request.Response;
            
            RaiseOnResponse(progress_.request, requestState_, response_data);

            var result_ = Newtonsoft.Json.JsonConvert.DeserializeObject<WorkshopCountViewModel>(response_data.DataAsText);
            return new SwaggerResponse<WorkshopCountViewModel>(response_data.StatusCode.ToString(), response_data.Headers, result_);
		}


        /// <summary>
        /// Get Alternative Weapon Ids as List
        /// </summary>
		/// <returns>Success</returns>

		public System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<int>>> GetAlternativeIdsAsync()
		{
			return GetAlternativeIdsAsync(System.Threading.CancellationToken.None);
		}

        /// <summary>
        /// Get Alternative Weapon Ids as List
        /// </summary>
		/// <returns>Success</returns>

		public async System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<int>>> GetAlternativeIdsAsync(System.Threading.CancellationToken cancellationToken)
		{
			var urlBuilder_ = new System.Text.StringBuilder();
			urlBuilder_.Append((BaseUrl != null ? BaseUrl.TrimEnd('/') : "")).Append("/api/UWeapons/Ids");
			RequestState requestState_ = new RequestState();
            BestHTTP.HTTPMethods method_ = BestHTTP.HTTPMethods.Get;
            requestState_.RequestStartedAt = System.DateTime.UtcNow;
            requestState_.Method = method_;
            requestState_.Url = urlBuilder_.ToString();
            RequestParameters parameters_ = new RequestParameters();
            parameters_.ApproximateSize = null;
            parameters_.AuthToken = Token; 

            byte[] content_ = null;

            RaiseOnRequest();

            RequestProgressReport progress_ = await UniRx.TaskObservableExtensions.ToTask<RequestProgressReport>(NetworkConnectionManager.MakeRequest(requestState_.Url, method_, content_, parameters_, RequestOptions.None));
            BestHTTP.HTTPResponse response_data = progress_.request.Response;
            
            RaiseOnResponse(progress_.request, requestState_, response_data);

            var result_ = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.List<System.Int32>>(response_data.DataAsText);
            return new SwaggerResponse<System.Collections.Generic.List<System.Int32>>(response_data.StatusCode.ToString(), response_data.Headers, result_);
		}

        /// <summary>
        /// Get UWeapon details
        /// </summary>
		/// <returns>Success</returns>

		public System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<UWeaponViewModel>>> GetUWeaponsAndEquippedMonstersAsync()
		{
			return GetUWeaponsAndEquippedMonstersAsync(System.Threading.CancellationToken.None);
		}

        /// <summary>
        /// Get UWeapon details
        /// </summary>
		/// <returns>Success</returns>

		public async System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<UWeaponViewModel>>> GetUWeaponsAndEquippedMonstersAsync(System.Threading.CancellationToken cancellationToken)
		{
			var urlBuilder_ = new System.Text.StringBuilder();
			urlBuilder_.Append((BaseUrl != null ? BaseUrl.TrimEnd('/') : "")).Append("/api/UWeaponsMonsters");
			RequestState requestState_ = new RequestState();
            BestHTTP.HTTPMethods method_ = BestHTTP.HTTPMethods.Get;
            requestState_.RequestStartedAt = System.DateTime.UtcNow;
            requestState_.Method = method_;
            requestState_.Url = urlBuilder_.ToString();
            RequestParameters parameters_ = new RequestParameters();
            parameters_.ApproximateSize = null;
            parameters_.AuthToken = Token; 

            byte[] content_ = null;

            RaiseOnRequest();

            RequestProgressReport progress_ = await UniRx.TaskObservableExtensions.ToTask<RequestProgressReport>(NetworkConnectionManager.MakeRequest(requestState_.Url, method_, content_, parameters_, RequestOptions.None));
            BestHTTP.HTTPResponse response_data = progress_.request.Response;
            
            RaiseOnResponse(progress_.request, requestState_, response_data);

            var result_ = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.List<UWeaponViewModel>>(response_data.DataAsText);
            return new SwaggerResponse<System.Collections.Generic.List<UWeaponViewModel>>(response_data.StatusCode.ToString(), response_data.Headers, result_);
		}

        /// <summary>
        /// Change user favourite.
        /// </summary>
		/// <returns>Success</returns>

		public System.Threading.Tasks.Task<SwaggerResponse<bool>> PostUpdateFavAsync(int uWeaponId)
		{
			return PostUpdateFavAsync(uWeaponId, System.Threading.CancellationToken.None);
		}

        /// <summary>
        /// Change user favourite.
        /// </summary>
		/// <returns>Success</returns>

		public async System.Threading.Tasks.Task<SwaggerResponse<bool>> PostUpdateFavAsync(int uWeaponId, System.Threading.CancellationToken cancellationToken)
		{
			var urlBuilder_ = new System.Text.StringBuilder();
			urlBuilder_.Append((BaseUrl != null ? BaseUrl.TrimEnd('/') : "")).Append("/api/UWeapons/ChangeFav/{uWeaponId}");
			urlBuilder_.Replace("{uWeaponId}", System.Uri.EscapeDataString(ConvertToString(uWeaponId, System.Globalization.CultureInfo.InvariantCulture)));
			RequestState requestState_ = new RequestState();
            BestHTTP.HTTPMethods method_ = BestHTTP.HTTPMethods.Post;
            requestState_.RequestStartedAt = System.DateTime.UtcNow;
            requestState_.Method = method_;
            requestState_.Url = urlBuilder_.ToString();
            RequestParameters parameters_ = new RequestParameters();
            parameters_.ApproximateSize = null;
            parameters_.AuthToken = Token; 

            byte[] content_ = null;

            RaiseOnRequest();

            RequestProgressReport progress_ = await UniRx.TaskObservableExtensions.ToTask<RequestProgressReport>(NetworkConnectionManager.MakeRequest(requestState_.Url, method_, content_, parameters_, RequestOptions.None));
            BestHTTP.HTTPResponse response_data = progress_.request.Response;
            
            RaiseOnResponse(progress_.request, requestState_, response_data);

            var result_ = Newtonsoft.Json.JsonConvert.DeserializeObject<bool>(response_data.DataAsText);
            return new SwaggerResponse<bool>(response_data.StatusCode.ToString(), response_data.Headers, result_);
		}

		string ConvertToString(object value, System.Globalization.CultureInfo cultureInfo)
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
	
#pragma warning restore  
}
