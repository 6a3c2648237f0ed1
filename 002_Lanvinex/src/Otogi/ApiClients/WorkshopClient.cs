/*
 * Wraps the workshop endpoints of the game server as async methods, each one a pair: a short
 * overload that passes CancellationToken.None and a full overload that does the work. Every full
 * overload takes the same path. It builds the URL from the inherited BaseUrl plus a path or query
 * string, records a RequestState, and attaches the inherited Token in RequestParameters. It then
 * calls RaiseOnRequest, awaits NetworkConnectionManager.MakeRequest, calls RaiseOnResponse, and
 * parses the reply text with Newtonsoft.Json into a SwaggerResponse that also carries the status
 * code and headers. Path and query values pass through ConvertToString, so enums can use their
 * EnumMember text and numbers use invariant culture. Only BuyCraftingSlotAsync sends a request
 * body, serialized with the lazily built settings held by the instance.
 */
using System;
using System.Collections.Generic;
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
	public class WorkshopClient : OtogiApiClientBase
	{
		/// <summary>
		/// Default Newtonsoft settings, built the first time Value is read and then shared by every
		/// call on this instance. In this class they are read only when the BuySlotModel body is
		/// serialized.
		/// </summary>
		private System.Lazy<Newtonsoft.Json.JsonSerializerSettings> _jsonSerializerSettings;

		public WorkshopClient()
		{
			// Only the factory is stored here. The settings object itself is created on the first
			// body serialization, so clients that never buy a slot never build it.
			_jsonSerializerSettings = new System.Lazy<Newtonsoft.Json.JsonSerializerSettings>(() => new Newtonsoft.Json.JsonSerializerSettings());
		}

		/// <returns>OK</returns>
		public System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<RecipeInfoViewModel>>> GetRecipeListAsync(System.Collections.Generic.IEnumerable<RecipeCategories> category)
		{
			// Delegates to the full overload with CancellationToken.None. The request path is the
			// same either way.
			return GetRecipeListAsync(category, System.Threading.CancellationToken.None);
		}
		
		/// <returns>OK</returns>
        public async System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<RecipeInfoViewModel>>> GetRecipeListAsync(System.Collections.Generic.IEnumerable<RecipeCategories> category, System.Threading.CancellationToken cancellationToken)
		{
			var urlBuilder_ = new System.Text.StringBuilder();
			// TrimEnd removes every trailing '/' from BaseUrl, and the path begins with one '/',
			// so a base ending in '/' still yields a single slash before "api". A null BaseUrl
			// leaves a relative URL that begins at "/api".
			urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('\x2f') : "").Append("/api/workshop/recipes?");
			// Each category value adds its own "category=value&" pair, so the server receives a
			// repeated key rather than a comma list. A null sequence adds no pairs.
			if (category != null)
				foreach (var item_ in category) { urlBuilder_.Append(System.Uri.EscapeDataString("category") + "=").Append(System.Uri.EscapeDataString(ConvertToString(item_, System.Globalization.CultureInfo.InvariantCulture))).Append("&"); }
			// Dropping the last character removes whichever separator came last. That is the
			// trailing '&' after the final pair, or the '?' itself when category is null or empty.
			// For two values rendered as A and B, the URL ends in "recipes?category=A&category=B";
			// with none it ends in "recipes".
			urlBuilder_.Length--;
            
            // Records the method, URL and UTC start time. This object is handed to RaiseOnResponse
            // together with the finished request once the reply arrives.
            var requestState = new RequestState
            {
                RequestStartedAt = System.DateTime.UtcNow,
                Method = BestHTTP.HTTPMethods.Get,
                Url = urlBuilder_.ToString()
            };

			// Token is read from the inherited property at call time, so a token set later applies
			// to every later call. ApproximateSize is left null.
			var parameter = new RequestParameters
            {
                ApproximateSize = null,
                AuthToken = this.Token
            };
            // A GET carries no body.
            byte[] data = null;
            // Fires before the network call, so request hooks run for every call, including calls
            // that later fail.
            RaiseOnRequest();

            // MakeRequest returns a UniRx observable. ToTask makes it awaitable, and the resulting
            // report exposes the finished request.
            var report = await NetworkConnectionManager.MakeRequest(requestState.Url, BestHTTP.HTTPMethods.Get, data, parameter, RequestOptions.None)
                .ToTask();

            // The reply is read from the request object carried in the report.
            var response_ = report.request.Response;
            
            // Raised before deserialization, so response hooks see the raw reply even when its
            // body does not parse as the expected type.
            RaiseOnResponse(report.request, requestState, response_);

            // The body text is parsed as a JSON array of RecipeInfoViewModel. An empty array gives
            // an empty list.
            var responseData_ = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.List<RecipeInfoViewModel>>(response_.DataAsText);
            // The numeric status is stored as text next to the headers; for example, status 200
            // becomes "200".
            return new SwaggerResponse<System.Collections.Generic.List<RecipeInfoViewModel>>(((int)response_.StatusCode).ToString(), response_.Headers, responseData_);
        }

        /// <returns>OK</returns>
        public System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<WorkshopMaterial>>> GetCanUseMaterialsAsync()
		{
			// Delegates with CancellationToken.None.
			return GetCanUseMaterialsAsync(System.Threading.CancellationToken.None);
		}
		
		/// <returns>OK</returns>
        public async System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<WorkshopMaterial>>> GetCanUseMaterialsAsync(System.Threading.CancellationToken cancellationToken)
		{
			var urlBuilder_ = new System.Text.StringBuilder();
			// A fixed path with no parameters and no query string, so no trailing separator needs
			// removing.
			urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('\x2f') : "").Append("/api/workshop/availableMaterials");
            
            var requestState = new RequestState
            {
                RequestStartedAt = System.DateTime.UtcNow,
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
            
            // Parsed as a list of WorkshopMaterial.
            var responseData_ = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.List<WorkshopMaterial>>(response_.DataAsText);
            return new SwaggerResponse<System.Collections.Generic.List<WorkshopMaterial>>(((int)response_.StatusCode).ToString(), response_.Headers, responseData_);
		}

		/// <returns>OK</returns>
		public System.Threading.Tasks.Task<SwaggerResponse<RecipeViewModel>> GetRecipeDetailsAsync(int recipeId)
		{
			// Delegates with CancellationToken.None.
			return GetRecipeDetailsAsync(recipeId, System.Threading.CancellationToken.None);
		}
		
		/// <returns>OK</returns>
        public async System.Threading.Tasks.Task<SwaggerResponse<RecipeViewModel>> GetRecipeDetailsAsync(int recipeId, System.Threading.CancellationToken cancellationToken)
		{
			var urlBuilder_ = new System.Text.StringBuilder();
			// The {recipeId} placeholder is written literally here and replaced on the next line,
			// after the base has been appended.
			urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('\x2f') : "").Append("/api/workshop/recipes/{recipeId}");
			// ConvertToString renders the int in invariant culture, and EscapeDataString
			// percent-encodes it. Recipe 42 gives ".../recipes/42", and -7 gives ".../recipes/-7"
			// because '-' is not escaped.
			urlBuilder_.Replace("{recipeId}", System.Uri.EscapeDataString(ConvertToString(recipeId, System.Globalization.CultureInfo.InvariantCulture)));
            
            var requestState = new RequestState
            {
                RequestStartedAt = System.DateTime.UtcNow,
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
            
            // Parsed as a single object rather than a list.
            var responseData_ = Newtonsoft.Json.JsonConvert.DeserializeObject<RecipeViewModel>(response_.DataAsText);
			return new SwaggerResponse<RecipeViewModel>(((int)response_.StatusCode).ToString(), response_.Headers, responseData_);
		}

		/// <returns>OK</returns>
		public System.Threading.Tasks.Task<SwaggerResponse<bool>> UpdateRecipesNewFlagAsync(int recipeId)
		{
			return UpdateRecipesNewFlagAsync(recipeId, System.Threading.CancellationToken.None);
		}
		
		/// <returns>OK</returns>
        public async System.Threading.Tasks.Task<SwaggerResponse<bool>> UpdateRecipesNewFlagAsync(int recipeId, System.Threading.CancellationToken cancellationToken)
		{
			var urlBuilder_ = new System.Text.StringBuilder();
			// Same placeholder substitution as in GetRecipeDetailsAsync, under the updateNewFlag
			// sub-path.
			urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('\x2f') : "").Append("/api/workshop/recipes/{recipeId}/updateNewFlag");
			urlBuilder_.Replace("{recipeId}", System.Uri.EscapeDataString(ConvertToString(recipeId, System.Globalization.CultureInfo.InvariantCulture)));
            
            // The method is set here in requestState and passed again separately to MakeRequest
            // below. Both are Put and must change together.
            var requestState = new RequestState
            {
                RequestStartedAt = System.DateTime.UtcNow,
                Method = BestHTTP.HTTPMethods.Put,
                Url = urlBuilder_.ToString()
            };

			var parameter = new RequestParameters
            {
                ApproximateSize = null,
                AuthToken = this.Token
            };
            // The PUT has no body; the recipe is identified by the path alone.
            byte[] data = null;
            RaiseOnRequest();

            var report = await NetworkConnectionManager.MakeRequest(requestState.Url, BestHTTP.HTTPMethods.Put, data, parameter, RequestOptions.None)
                .ToTask();

            var response_ = report.request.Response;
            
            RaiseOnResponse(report.request, requestState, response_);

            // The reply body is a JSON boolean; the text "true" gives true.
            var responseData_ = Newtonsoft.Json.JsonConvert.DeserializeObject<bool>(response_.DataAsText);
			return new SwaggerResponse<bool>(((int)response_.StatusCode).ToString(), response_.Headers, responseData_);
        }

        /// <returns>OK</returns>
        public System.Threading.Tasks.Task<SwaggerResponse<int>> CraftRecipeAsync(int recipeId)
		{
			return CraftRecipeAsync(recipeId, System.Threading.CancellationToken.None);
		}
		
		/// <returns>OK</returns>
        public async System.Threading.Tasks.Task<SwaggerResponse<int>> CraftRecipeAsync(int recipeId, System.Threading.CancellationToken cancellationToken)
		{
			var urlBuilder_ = new System.Text.StringBuilder();
			// POST to the craft sub-path, with the same {recipeId} substitution.
			urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('\x2f') : "").Append("/api/workshop/recipes/{recipeId}/craft");
			urlBuilder_.Replace("{recipeId}", System.Uri.EscapeDataString(ConvertToString(recipeId, System.Globalization.CultureInfo.InvariantCulture)));
            
            var requestState = new RequestState
            {
                RequestStartedAt = System.DateTime.UtcNow,
                Method = BestHTTP.HTTPMethods.Post,
                Url = urlBuilder_.ToString()
            };

			var parameter = new RequestParameters
            {
                ApproximateSize = null,
                AuthToken = this.Token
            };
            // The POST has no body.
            byte[] data = null;
            RaiseOnRequest();

            var report = await NetworkConnectionManager.MakeRequest(requestState.Url, BestHTTP.HTTPMethods.Post, data, parameter, RequestOptions.None)
                .ToTask();

            var response_ = report.request.Response;
            
            RaiseOnResponse(report.request, requestState, response_);

            // The reply body is a single JSON integer; for example, the text "3" gives 3.
            var responseData_ = Newtonsoft.Json.JsonConvert.DeserializeObject<int>(response_.DataAsText);
			return new SwaggerResponse<int>(((int)response_.StatusCode).ToString(), response_.Headers, responseData_);
        }

        /// <returns>OK</returns>
		public System.Threading.Tasks.Task<SwaggerResponse<int>> CraftAllSlotsRecipeAsync(int recipeId)
		{
			return CraftAllSlotsRecipeAsync(recipeId, System.Threading.CancellationToken.None);
		}
		
		/// <returns>OK</returns>
        public async System.Threading.Tasks.Task<SwaggerResponse<int>> CraftAllSlotsRecipeAsync(int recipeId, System.Threading.CancellationToken cancellationToken)
		{
			var urlBuilder_ = new System.Text.StringBuilder();
			// Differs from CraftRecipeAsync only in the "/allslots" suffix. The reply is again one
			// integer, not a list.
			urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('\x2f') : "").Append("/api/workshop/recipes/{recipeId}/craft/allslots");
			urlBuilder_.Replace("{recipeId}", System.Uri.EscapeDataString(ConvertToString(recipeId, System.Globalization.CultureInfo.InvariantCulture)));
            
            var requestState = new RequestState
            {
                RequestStartedAt = System.DateTime.UtcNow,
                Method = BestHTTP.HTTPMethods.Post,
                Url = urlBuilder_.ToString()
            };

			var parameter = new RequestParameters
            {
                ApproximateSize = null,
                AuthToken = this.Token
            };
            byte[] data = null;
            RaiseOnRequest();

            var report = await NetworkConnectionManager.MakeRequest(requestState.Url, BestHTTP.HTTPMethods.Post, data, parameter, RequestOptions.None)
                .ToTask();

            var response_ = report.request.Response;
            
            RaiseOnResponse(report.request, requestState, response_);

            var responseData_ = Newtonsoft.Json.JsonConvert.DeserializeObject<int>(response_.DataAsText);
			return new SwaggerResponse<int>(((int)response_.StatusCode).ToString(), response_.Headers, responseData_);
		}

		/// <returns>OK</returns>
		public System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<SlotInfoViewModel>>> GetCraftingSlotsListAsync(System.Collections.Generic.IEnumerable<CraftingSlotTypes> slotType)
		{
			return GetCraftingSlotsListAsync(slotType, System.Threading.CancellationToken.None);
		}
		
		/// <returns>OK</returns>
		public async System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<SlotInfoViewModel>>> GetCraftingSlotsListAsync(System.Collections.Generic.IEnumerable<CraftingSlotTypes> slotType, System.Threading.CancellationToken cancellationToken)
		{
			var urlBuilder_ = new System.Text.StringBuilder();
			// Same query scheme as GetRecipeListAsync, using the key slotType.
			urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('\x2f') : "").Append("/api/workshop/slots?");
			if (slotType != null)
				foreach (var item_ in slotType) { urlBuilder_.Append(System.Uri.EscapeDataString("slotType") + "=").Append(System.Uri.EscapeDataString(ConvertToString(item_, System.Globalization.CultureInfo.InvariantCulture))).Append("&"); }
			// Removes the final '&', or the '?' when slotType is null or empty, which leaves
			// ".../api/workshop/slots".
			urlBuilder_.Length--;
            
            var requestState = new RequestState
            {
                RequestStartedAt = System.DateTime.UtcNow,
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

            var report = await NetworkConnectionManager.MakeRequest(requestState.Url, BestHTTP.HTTPMethods.Get,
                    data, parameter, RequestOptions.None)
                .ToTask();
            
            var response_ = report.request.Response;
            
			RaiseOnResponse(report.request, requestState, response_);

			// Parsed as a list of SlotInfoViewModel.
			var responseData_ = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.List<SlotInfoViewModel>>(response_.DataAsText);
			return new SwaggerResponse<System.Collections.Generic.List<SlotInfoViewModel>>(((int)response_.StatusCode).ToString(), response_.Headers, responseData_);
		}

		/// <returns>OK</returns>
		public System.Threading.Tasks.Task<SwaggerResponse<bool>> BuyCraftingSlotAsync(BuySlotModel model)
		{
			return BuyCraftingSlotAsync(model, System.Threading.CancellationToken.None);
		}
		
		/// <returns>OK</returns>
		public async System.Threading.Tasks.Task<SwaggerResponse<bool>> BuyCraftingSlotAsync(BuySlotModel model, System.Threading.CancellationToken cancellationToken)
		{
			var urlBuilder_ = new System.Text.StringBuilder();
			// A fixed path: the slot purchase is described in the JSON body, not in the URL.
			urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('\x2f') : "").Append("/api/workshop/slots/buy");
            
            var requestState = new RequestState
            {
                RequestStartedAt = System.DateTime.UtcNow,
                Method = BestHTTP.HTTPMethods.Post,
                Url = urlBuilder_.ToString()
            };

			var parameter = new RequestParameters
            {
                ApproximateSize = null,
                AuthToken = this.Token
            };
            
            // Serialized with the lazily built default settings, so the first call here creates
            // them. A null model serializes to the text "null".
            var content_ = Newtonsoft.Json.JsonConvert.SerializeObject(model, _jsonSerializerSettings.Value);
            // UTF-8 bytes are the form in which MakeRequest takes a body. Every other method in
            // this class passes null instead.
            byte[] data = System.Text.Encoding.UTF8.GetBytes(content_);
            
            RaiseOnRequest();

            var report = await NetworkConnectionManager.MakeRequest(requestState.Url, BestHTTP.HTTPMethods.Post, data, parameter, RequestOptions.None)
                .ToTask();

            var response_ = report.request.Response;
            
            RaiseOnResponse(report.request, requestState, response_);
            
            // The reply body is a JSON boolean.
            var responseData_ = Newtonsoft.Json.JsonConvert.DeserializeObject<bool>(response_.DataAsText);
			return new SwaggerResponse<bool>(((int)response_.StatusCode).ToString(), response_.Headers, responseData_);
		}

		/// <returns>OK</returns>
		public System.Threading.Tasks.Task<SwaggerResponse<CraftingResultViewModel>> AquireCraftingResultAsync(int slotId)
		{
			return AquireCraftingResultAsync(slotId, System.Threading.CancellationToken.None);
		}
		
		/// <returns>OK</returns>
		public async System.Threading.Tasks.Task<SwaggerResponse<CraftingResultViewModel>> AquireCraftingResultAsync(int slotId, System.Threading.CancellationToken cancellationToken)
		{
			var urlBuilder_ = new System.Text.StringBuilder();
			urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('\x2f') : "").Append("/api/workshop/slots/{slotId}/aquire");
			// {slotId} is replaced in the same way as {recipeId}; slot 5 gives
			// ".../slots/5/aquire".
			urlBuilder_.Replace("{slotId}", System.Uri.EscapeDataString(ConvertToString(slotId, System.Globalization.CultureInfo.InvariantCulture)));
            
            var requestState = new RequestState
            {
                RequestStartedAt = System.DateTime.UtcNow,
                Method = BestHTTP.HTTPMethods.Post,
                Url = urlBuilder_.ToString()
            };

			var parameter = new RequestParameters
            {
                ApproximateSize = null,
                AuthToken = this.Token
            };
            byte[] data = null;
            RaiseOnRequest();

            var report = await NetworkConnectionManager.MakeRequest(requestState.Url, BestHTTP.HTTPMethods.Post, 
                    data, parameter, RequestOptions.None)
                .ToTask();

            var response_ = report.request.Response;
            
            RaiseOnResponse(report.request, requestState, response_);
            
            // Parsed as one CraftingResultViewModel.
            var responseData_ = Newtonsoft.Json.JsonConvert.DeserializeObject<CraftingResultViewModel>(response_.DataAsText);
            return new SwaggerResponse<CraftingResultViewModel>(((int)response_.StatusCode).ToString(), response_.Headers, responseData_);
		}

		/// <returns>OK</returns>
		public System.Threading.Tasks.Task<SwaggerResponse<CraftingResultViewModel>> AquireCraftingResultPayingMoneyAsync(int slotId)
		{
			return AquireCraftingResultPayingMoneyAsync(slotId, System.Threading.CancellationToken.None);
		}
		
		/// <returns>OK</returns>
		public async System.Threading.Tasks.Task<SwaggerResponse<CraftingResultViewModel>> AquireCraftingResultPayingMoneyAsync(int slotId, System.Threading.CancellationToken cancellationToken)
		{
			var urlBuilder_ = new System.Text.StringBuilder();
			// Same shape as AquireCraftingResultAsync, but posts to the motivate sub-path of the
			// slot.
			urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('\x2f') : "").Append("/api/workshop/slots/{slotId}/motivate");
			urlBuilder_.Replace("{slotId}", System.Uri.EscapeDataString(ConvertToString(slotId, System.Globalization.CultureInfo.InvariantCulture)));
            
            var requestState = new RequestState
            {
                RequestStartedAt = System.DateTime.UtcNow,
                Method = BestHTTP.HTTPMethods.Post,
                Url = urlBuilder_.ToString()
            };

			var parameter = new RequestParameters
            {
                ApproximateSize = null,
                AuthToken = this.Token
            };
            byte[] data = null;
            RaiseOnRequest();

            var report = await NetworkConnectionManager.MakeRequest(requestState.Url, BestHTTP.HTTPMethods.Post, 
                    data, parameter, RequestOptions.None)
                .ToTask();

            var response_ = report.request.Response;
            
            RaiseOnResponse(report.request, requestState, response_);
            
            var responseData_ = Newtonsoft.Json.JsonConvert.DeserializeObject<CraftingResultViewModel>(response_.DataAsText);
            return new SwaggerResponse<CraftingResultViewModel>(((int)response_.StatusCode).ToString(), response_.Headers, responseData_);
		}

		/// <returns>OK</returns>
		public System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<CraftingResultViewModel>>> MotivateCraftingAllResultPayingMoneyAllAsync(int slotId)
		{
			return MotivateCraftingAllResultPayingMoneyAllAsync(slotId, System.Threading.CancellationToken.None);
		}
		
		/// <returns>OK</returns>
		public async System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<CraftingResultViewModel>>> MotivateCraftingAllResultPayingMoneyAllAsync(int slotId, System.Threading.CancellationToken cancellationToken)
		{
			var urlBuilder_ = new System.Text.StringBuilder();
			// Combines the slot id with the "/motivate/allslots" suffix. Unlike the single-slot
			// call, the reply is a list.
			urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('\x2f') : "").Append("/api/workshop/slots/{slotId}/motivate/allslots");
			urlBuilder_.Replace("{slotId}", System.Uri.EscapeDataString(ConvertToString(slotId, System.Globalization.CultureInfo.InvariantCulture)));
            
            var requestState = new RequestState
            {
                RequestStartedAt = System.DateTime.UtcNow,
                Method = BestHTTP.HTTPMethods.Post,
                Url = urlBuilder_.ToString()
            };

			var parameter = new RequestParameters
            {
                ApproximateSize = null,
                AuthToken = this.Token
            };
            byte[] data = null;
            RaiseOnRequest();

            var report = await NetworkConnectionManager.MakeRequest(requestState.Url, BestHTTP.HTTPMethods.Post, 
                    data, parameter, RequestOptions.None)
                .ToTask();

            var response_ = report.request.Response;
            
            RaiseOnResponse(report.request, requestState, response_);
            
            // Parsed as a list of CraftingResultViewModel.
            var responseData_ = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.List<CraftingResultViewModel>>(response_.DataAsText);
			return new SwaggerResponse<System.Collections.Generic.List<CraftingResultViewModel>>(((int)response_.StatusCode).ToString(), response_.Headers, responseData_);
		}

		/// <returns>OK</returns>
		public System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<CraftingResultViewModel>>> MotivateCraftingAllResultPayingMoneyAsync(CraftingSlotTypes craftingSlotTypes)
		{
			return MotivateCraftingAllResultPayingMoneyAsync(craftingSlotTypes, System.Threading.CancellationToken.None);
		}
		
		/// <returns>OK</returns>
		public async System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<CraftingResultViewModel>>> MotivateCraftingAllResultPayingMoneyAsync(CraftingSlotTypes craftingSlotTypes, System.Threading.CancellationToken cancellationToken)
		{
			var urlBuilder_ = new System.Text.StringBuilder();
			// This path places an enum value in the URL, under "aquire", instead of an id.
			urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('\x2f') : "").Append("/api/workshop/aquire/{craftingSlotTypes}/allslots");
			// ConvertToString returns the member's EnumMember text if it has one, or otherwise
			// Convert.ToString's text for the value. EscapeDataString then percent-encodes any
			// reserved characters in that text.
			urlBuilder_.Replace("{craftingSlotTypes}", System.Uri.EscapeDataString(ConvertToString(craftingSlotTypes, System.Globalization.CultureInfo.InvariantCulture)));
            
            var requestState = new RequestState
            {
                RequestStartedAt = System.DateTime.UtcNow,
                Method = BestHTTP.HTTPMethods.Post,
                Url = urlBuilder_.ToString()
            };

			var parameter = new RequestParameters
            {
                ApproximateSize = null,
                AuthToken = this.Token
            };
            byte[] data = null;
            RaiseOnRequest();

            var report = await NetworkConnectionManager.MakeRequest(requestState.Url, BestHTTP.HTTPMethods.Post, 
                    data, parameter, RequestOptions.None)
                .ToTask();

            var response_ = report.request.Response;
            
            RaiseOnResponse(report.request, requestState, response_);
            
            // Parsed as a list with one entry per result in the reply.
            var responseData_ = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.List<CraftingResultViewModel>>(response_.DataAsText);
			return new SwaggerResponse<System.Collections.Generic.List<CraftingResultViewModel>>(((int)response_.StatusCode).ToString(), response_.Headers, responseData_);
		}
		
		/// <summary>
		/// Turns a path or query value into text, checking its type in order: enum, byte array, any
		/// other array, then anything else. The order matters because a byte array is also an
		/// array.
		/// </summary>
		private string ConvertToString(object value, System.Globalization.CultureInfo cultureInfo)
		{
			if (value is System.Enum)
			{
				// GetName returns null for a value that has no named member, such as a number cast
				// to the enum. That skips the attribute lookup and falls through to
				// Convert.ToString at the end.
				string name = System.Enum.GetName(value.GetType(), value);
				if (name != null)
				{
					var field = System.Reflection.IntrospectionExtensions.GetTypeInfo(value.GetType()).GetDeclaredField(name);
					if (field != null)
					{
						// An EnumMemberAttribute on the member overrides its name, so the URL uses
						// the attribute's Value. A member without the attribute falls through to
						// Convert.ToString and is rendered by name.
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
				// A byte array becomes a single Base64 string rather than a comma list of bytes.
				// It is checked before the general array case for that reason.
				return System.Convert.ToBase64String((byte[])value);
			}
			else if (value.GetType().IsArray)
			{
				// Other arrays are flattened; OfType drops null elements and boxes the rest.
				var array = System.Linq.Enumerable.OfType<object>((System.Array)value);
				// Each element is converted recursively and the results are joined with commas; an
				// int array {1, 2} gives "1,2".
				return string.Join(",", System.Linq.Enumerable.Select(array, o => ConvertToString(o, cultureInfo)));
			}
			
			// Invariant culture keeps numbers free of locale formatting; for example, 1.5 stays
			// "1.5" rather than "1,5".
			return System.Convert.ToString(value, cultureInfo);
		}
	}
}

#pragma warning restore 1591
#pragma warning restore 1573
#pragma warning restore 472
#pragma warning restore 114
#pragma warning restore 108
