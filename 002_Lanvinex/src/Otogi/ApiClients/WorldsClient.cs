/*
 * Wraps three read-only endpoints: world details by id, location details by id, and the world map.
 * Each has a short overload that passes CancellationToken.None and a full overload that builds the
 * URL from BaseUrl and records a RequestState stamped with local time. The full overload then
 * sends a bodyless GET carrying the inherited Token, raises the request and response hooks around
 * NetworkConnectionManager.MakeRequest, and parses the reply text into a typed SwaggerResponse.
 * Ids are rendered by ConvertToString in invariant culture before they are placed in the path.
 */
using System;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using UniRx;

#pragma warning disable 108 // Disable "CS0108 '{derivedDto}.ToJson()' hides inherited member '{dtoBase}.ToJson()'. Use the new keyword if hiding was intended."
#pragma warning disable 114 // Disable "CS0114 '{derivedDto}.RaisePropertyChanged(String)' hides inherited member 'dtoBase.RaisePropertyChanged(String)'. To make the current member override that implementation, add the override keyword. Otherwise add the new keyword."
#pragma warning disable 472 // Disable "CS0472 The result of the expression is always 'false' since a value of type 'Int32' is never equal to 'null' of type 'Int32?'
#pragma warning disable 1573 // Disable "CS1573: Parameter '...' has no matching param tag in the XML comment for ...
#pragma warning disable 1591 // Disable "CS1591 Missing XML comment for publicly visible type or member 'Type_or_Member'"

namespace Otogi.ApiClients
{
	using System = global::System;

	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "11.17.19.0 (NJsonSchema v9.10.62.0 (Newtonsoft.Json v11.0.0.0))")]	
	public class WorldsClient : OtogiApiClientBase
	{
		/// <summary>
		/// Default settings, created lazily on the first read of Value. Every request in this class
		/// is a GET without a body.
		/// </summary>
		private System.Lazy<Newtonsoft.Json.JsonSerializerSettings> _jsonSerializerSettings;

		public WorldsClient()
		{
			_jsonSerializerSettings = new System.Lazy<Newtonsoft.Json.JsonSerializerSettings>(() => new Newtonsoft.Json.JsonSerializerSettings());
		}

		/// <returns>OK</returns>
		public System.Threading.Tasks.Task<SwaggerResponse<WorldViewModel>> GetWorldsDetailsAsync(int worldId)
		{
			return GetWorldsDetailsAsync(worldId, System.Threading.CancellationToken.None);
		}
		
		/// <returns>OK</returns>
		public async System.Threading.Tasks.Task<SwaggerResponse<WorldViewModel>> GetWorldsDetailsAsync(int worldId, System.Threading.CancellationToken cancellationToken)
		{
			var urlBuilder_ = new System.Text.StringBuilder();
			// A base ending in '/' is trimmed first, so exactly one slash precedes "api".
			urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('\x2f') : "").Append("/api/Worlds/{worldId}");
			// worldId 3 gives ".../api/Worlds/3".
			urlBuilder_.Replace("{worldId}", System.Uri.EscapeDataString(ConvertToString(worldId, System.Globalization.CultureInfo.InvariantCulture)));
            
            var requestState = new RequestState
            {
                RequestStartedAt = System.DateTime.Now,
                Method = BestHTTP.HTTPMethods.Get,
                Url = urlBuilder_.ToString()
            };

			var parameter = new RequestParameters
            {
                ApproximateSize = null,
                AuthToken = this.Token
            };
            // A GET carries no body.
            byte[] data = null;
            RaiseOnRequest();

            // The observable returned by MakeRequest is awaited as a Task, and the reply is read
            // from the finished request in the report.
            var report = await NetworkConnectionManager.MakeRequest(requestState.Url, BestHTTP.HTTPMethods.Get, data, parameter, RequestOptions.None)
                .ToTask();

            var response_ = report.request.Response;
            
            // Hooks run before deserialization, so they see the raw reply even when it does not
            // parse.
            RaiseOnResponse(report.request, requestState, response_);
            
            // Parsed as one WorldViewModel.
            var responseData_ = Newtonsoft.Json.JsonConvert.DeserializeObject<WorldViewModel>(response_.DataAsText);
			return new SwaggerResponse<WorldViewModel>(((int)response_.StatusCode).ToString(), response_.Headers, responseData_);
		}

		/// <returns>OK</returns>
		public System.Threading.Tasks.Task<SwaggerResponse<LocationViewModel>> GetLocationsAsync(int locationId)
		{
			return GetLocationsAsync(locationId, System.Threading.CancellationToken.None);
		}
		
		/// <returns>OK</returns>
		public async System.Threading.Tasks.Task<SwaggerResponse<LocationViewModel>> GetLocationsAsync(int locationId, System.Threading.CancellationToken cancellationToken)
		{
			var urlBuilder_ = new System.Text.StringBuilder();
			// This path sits under "/api/Locations" rather than under "/api/Worlds".
			urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('\x2f') : "").Append("/api/Locations/{locationId}");
			// locationId replaces its placeholder in the same way as worldId above.
			urlBuilder_.Replace("{locationId}", System.Uri.EscapeDataString(ConvertToString(locationId, System.Globalization.CultureInfo.InvariantCulture)));
            
            var requestState = new RequestState
            {
                RequestStartedAt = System.DateTime.Now,
                Method = BestHTTP.HTTPMethods.Get,
                Url = urlBuilder_.ToString()
            };

			var parameter = new RequestParameters
            {
                ApproximateSize = null,
                AuthToken = this.Token
            };
            byte[] data = null;
            RaiseOnRequest();

            var report = await NetworkConnectionManager.MakeRequest(requestState.Url, BestHTTP.HTTPMethods.Get, data, parameter, RequestOptions.None)
                .ToTask();

            var response_ = report.request.Response;
            
            RaiseOnResponse(report.request, requestState, response_);
            
            // Parsed as one LocationViewModel.
            var responseData_ = Newtonsoft.Json.JsonConvert.DeserializeObject<LocationViewModel>(response_.DataAsText);
			return new SwaggerResponse<LocationViewModel>(((int)response_.StatusCode).ToString(), response_.Headers, responseData_);
		}

		/// <returns>OK</returns>
		public System.Threading.Tasks.Task<SwaggerResponse<WorldMap>> GetWorldMapAsync()
		{
			return GetWorldMapAsync(System.Threading.CancellationToken.None);
		}
		
		/// <returns>OK</returns>
		public async System.Threading.Tasks.Task<SwaggerResponse<WorldMap>> GetWorldMapAsync(System.Threading.CancellationToken cancellationToken)
		{
			var urlBuilder_ = new System.Text.StringBuilder();
			// A fixed path with no parameters or query string.
			urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('\x2f') : "").Append("/api/WorldMap");
            
            var requestState = new RequestState
            {
                RequestStartedAt = System.DateTime.Now,
                Method = BestHTTP.HTTPMethods.Get,
                Url = urlBuilder_.ToString()
            };

			var parameter = new RequestParameters
            {
                ApproximateSize = null,
                AuthToken = this.Token
            };
            byte[] data = null;
            RaiseOnRequest();

            var report = await NetworkConnectionManager.MakeRequest(requestState.Url, BestHTTP.HTTPMethods.Get, data, parameter, RequestOptions.None)
                .ToTask();

            var response_ = report.request.Response;
            
            RaiseOnResponse(report.request, requestState, response_);
            
            // Parsed as one WorldMap object.
            var responseData_ = Newtonsoft.Json.JsonConvert.DeserializeObject<WorldMap>(response_.DataAsText);
			return new SwaggerResponse<WorldMap>(((int)response_.StatusCode).ToString(), response_.Headers, responseData_);
		}
		
		/// <summary>
		/// Applies the same rules as the workshop client: EnumMember text for attributed enum
		/// members, Base64 for byte arrays, comma-joined elements for other arrays, and otherwise
		/// invariant-culture text. Only int ids reach it from this class.
		/// </summary>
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
						var attribute = System.Reflection.CustomAttributeExtensions.GetCustomAttribute(field, typeof(System.Runtime.Serialization.EnumMemberAttribute)) as System.Runtime.Serialization.EnumMemberAttribute;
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
				// Elements are converted recursively and joined with commas. Null elements were
				// already dropped by OfType.
				return string.Join(",", System.Linq.Enumerable.Select(array, o => ConvertToString(o, cultureInfo)));
			}
			
			return System.Convert.ToString(value, cultureInfo);
		}

	}
}
