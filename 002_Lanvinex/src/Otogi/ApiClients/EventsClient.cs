namespace Otogi.ApiClients
{
    using System = global::System;
    using UniRx;
    
	#pragma warning disable 108 // Disable "CS0108 '{derivedDto}.ToJson()' hides inherited member '{dtoBase}.ToJson()'. Use the new keyword if hiding was intended."
	#pragma warning disable 114 // Disable "CS0114 '{derivedDto}.RaisePropertyChanged(String)' hides inherited member 'dtoBase.RaisePropertyChanged(String)'. To make the current member override that implementation, add the override keyword. Otherwise add the new keyword."
	#pragma warning disable 472 // Disable "CS0472 The result of the expression is always 'false' since a value of type 'Int32' is never equal to 'null' of type 'Int32?'

	
	/// <summary>
    /// Events API
    /// </summary>
	[System.CodeDom.Compiler.GeneratedCode("NSwag", "11.17.19.0 (NJsonSchema v9.10.62.0 (Newtonsoft.Json v11.0.0.0))")]
    public class EventsClient : Otogi.ApiClients.OtogiApiClientBase
    {
        private System.Lazy<Newtonsoft.Json.JsonSerializerSettings> jsonSerializerSettings;

		public EventsClient()
        {
            this.jsonSerializerSettings = new System.Lazy<Newtonsoft.Json.JsonSerializerSettings>(() => 
			{
                var settings = new Newtonsoft.Json.JsonSerializerSettings();
                return settings;
            }, true);
        }

        /// <summary>
        /// Gets events</summary>
        /// <param name="eventType">event Type filter</param>
        /// <returns>OK</returns>
        public System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<EventViewModel>>> GetEventInfoAllAsync(EventTypes eventType)
        {
            return GetEventInfoAllAsync(eventType, System.Threading.CancellationToken.None);
        }

		/// <summary>
        /// Gets events</summary>
        /// <param name="eventType">event Type filter</param>
        /// <returns>OK</returns>
        public async System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<EventViewModel>>> GetEventInfoAllAsync(EventTypes eventType, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/Events?");
            urlBuilder_.Append("eventType=").Append(System.Uri.EscapeDataString(ConvertToString(eventType, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
            urlBuilder_.Length--;
			
			var HTTPMethod = BestHTTP.HTTPMethods.Get;
            var state = new RequestState
            {
                RequestStartedAt = System.DateTime.UtcNow,
                Method = HTTPMethod,
                Url = urlBuilder_.ToString()
            };

            var parameters = new RequestParameters
            {
                ApproximateSize = null,
                AuthToken = Token
            };

            byte[] rawData = null;

            RaiseOnRequest();

            // Send Request.
            var responseReport = await NetworkConnectionManager.MakeRequest(state.Url, HTTPMethod, rawData, parameters, RequestOptions.None)
                .ToTask();

            var response = responseReport.request.Response;

            RaiseOnResponse(responseReport.request, state, response);


            var responseData = response.DataAsText;
            var responseObject = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.List<EventViewModel>>(responseData);

            var status = response.StatusCode;
            return new SwaggerResponse<System.Collections.Generic.List<EventViewModel>>(status.ToString(), response.Headers, responseObject);
        }
            
        /// <summary>
        /// Gets event Details
        /// </summary>
        /// <returns>OK</returns>
        public System.Threading.Tasks.Task<SwaggerResponse<EventViewModel>> GetEventInfoAsync(int eventId)
        {
            return GetEventInfoAsync(eventId, System.Threading.CancellationToken.None);
        }

		/// <summary>
        /// Gets event Details
        /// </summary>
        /// <returns>OK</returns>
        public async System.Threading.Tasks.Task<SwaggerResponse<EventViewModel>> GetEventInfoAsync(int eventId, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/Events/{eventId}");
            urlBuilder_.Replace("{eventId}", System.Uri.EscapeDataString(ConvertToString(eventId, System.Globalization.CultureInfo.InvariantCulture)));
           
			var HTTPMethod = BestHTTP.HTTPMethods.Get;
            var state = new RequestState
            {
                RequestStartedAt = System.DateTime.UtcNow,
                Method = HTTPMethod,
                Url = urlBuilder_.ToString()
            };

            var parameters = new RequestParameters
            {
                ApproximateSize = null,
                AuthToken = Token
            };

            byte[] rawData = null;

            RaiseOnRequest();

            // Send Request.
            var responseReport = await NetworkConnectionManager.MakeRequest(state.Url, HTTPMethod, rawData, parameters, RequestOptions.None)
                .ToTask();

            var response = responseReport.request.Response;

            RaiseOnResponse(responseReport.request, state, response);


            var responseData = response.DataAsText;
            var responseObject = Newtonsoft.Json.JsonConvert.DeserializeObject<EventViewModel>(responseData);

            return new SwaggerResponse<EventViewModel>(response.StatusCode.ToString(), response.Headers, responseObject);
        }

        /// <summary>
        /// Gets event Missions
        /// </summary>
        /// <param name="eventId">event Id</param>
        /// <returns>OK</returns>
        public System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<EventMissionViewModel>>> GetEventMissionsAsync(int eventId, System.Collections.Generic.IEnumerable<Events> limitEventTypes)
        {
            return GetEventMissionsAsync(eventId, limitEventTypes, System.Threading.CancellationToken.None);
        }

		/// <summary>
        /// Gets event Missions
        /// </summary>
        /// <param name="eventId">event Id</param>
        /// <returns>OK</returns>
        public async System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<EventMissionViewModel>>> GetEventMissionsAsync(int eventId, System.Collections.Generic.IEnumerable<Events> limitEventTypes, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/Events/{eventId}/missions?");
            urlBuilder_.Replace("{eventId}", System.Uri.EscapeDataString(ConvertToString(eventId, System.Globalization.CultureInfo.InvariantCulture)));
            if (limitEventTypes != null)
            {
                foreach (var item in limitEventTypes)
                    urlBuilder_.Append("limitEventTypes=").Append(System.Uri.EscapeDataString(ConvertToString(item, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
            }
            urlBuilder_.Length--;
			
			var HTTPMethod = BestHTTP.HTTPMethods.Get;
            var state = new RequestState
            {
                RequestStartedAt = System.DateTime.UtcNow,
                Method = HTTPMethod,
                Url = urlBuilder_.ToString()
            };

            var parameters = new RequestParameters
            {
                ApproximateSize = null,
                AuthToken = Token
            };

            byte[] rawData = null;

            RaiseOnRequest();

            // Send Request.
            var responseReport = await NetworkConnectionManager.MakeRequest(state.Url, HTTPMethod, rawData, parameters, RequestOptions.None)
                .ToTask();

            var response = responseReport.request.Response;

            RaiseOnResponse(responseReport.request, state, response);


            var responseData = response.DataAsText;
            var responseObject = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.List<EventMissionViewModel>>(responseData);

            var status = response.StatusCode;
            return new SwaggerResponse<System.Collections.Generic.List<EventMissionViewModel>>(status.ToString(), response.Headers, responseObject);
        }
            
        /// <summary>
        /// Receives all event missions
        /// </summary>
        /// <param name="eventId">event Id</param>
        /// <returns>OK</returns>
        public System.Threading.Tasks.Task<SwaggerResponse<bool>> ReceiveAllEventMissionsAsync(int eventId, System.Collections.Generic.IEnumerable<Events> limitEventTypes)
        {
            return ReceiveAllEventMissionsAsync(eventId, limitEventTypes, System.Threading.CancellationToken.None);
        }

		/// <summary>
        /// Receives all event missions
        /// </summary>
        /// <param name="eventId">event Id</param>
        /// <returns>OK</returns>
        public async System.Threading.Tasks.Task<SwaggerResponse<bool>> ReceiveAllEventMissionsAsync(int eventId, System.Collections.Generic.IEnumerable<Events> limitEventTypes, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/Events/{eventId}/missions/receiveAll?");
            urlBuilder_.Replace("{eventId}", System.Uri.EscapeDataString(ConvertToString(eventId, System.Globalization.CultureInfo.InvariantCulture)));
            if (limitEventTypes != null)
            {
                foreach (var item in limitEventTypes)
                    urlBuilder_.Append("limitEventTypes=").Append(System.Uri.EscapeDataString(ConvertToString(item, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
            }

			urlBuilder_.Length--;
			
			var HTTPMethod = BestHTTP.HTTPMethods.Post;
            var state = new RequestState
            {
                RequestStartedAt = System.DateTime.UtcNow,
                Method = HTTPMethod,
                Url = urlBuilder_.ToString()
            };

            var parameters = new RequestParameters
            {
                ApproximateSize = null,
                AuthToken = Token
            };

            byte[] rawData = null;

            RaiseOnRequest();

            // Send Request.
            var responseReport = await NetworkConnectionManager.MakeRequest(state.Url, HTTPMethod, rawData, parameters, RequestOptions.None)
                .ToTask();

            var response = responseReport.request.Response;

            RaiseOnResponse(responseReport.request, state, response);


            var responseData = response.DataAsText;
            var responseObject = Newtonsoft.Json.JsonConvert.DeserializeObject<bool>(responseData);

            var status = response.StatusCode;
            return new SwaggerResponse<bool>(status.ToString(), response.Headers, responseObject);
        }
            
        /// <summary>
        /// Gets exchange items list for event
        /// </summary>
        /// <returns>OK</returns>
        public System.Threading.Tasks.Task<SwaggerResponse<EventExchangeViewModel>> GetEventExchangeItemsListAsync(int eventId)
        {
            return GetEventExchangeItemsListAsync(eventId, System.Threading.CancellationToken.None);
        }

		/// <summary>
        /// Gets exchange items list for event
        /// </summary>
        /// <returns>OK</returns>
        public async System.Threading.Tasks.Task<SwaggerResponse<EventExchangeViewModel>> GetEventExchangeItemsListAsync(int eventId, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/Events/{eventId}/exchangeItems");
            urlBuilder_.Replace("{eventId}", System.Uri.EscapeDataString(ConvertToString(eventId, System.Globalization.CultureInfo.InvariantCulture)));
           
			var HTTPMethod = BestHTTP.HTTPMethods.Get;
            var state = new RequestState
            {
                RequestStartedAt = System.DateTime.UtcNow,
                Method = HTTPMethod,
                Url = urlBuilder_.ToString()
            };

            var parameters = new RequestParameters
            {
                ApproximateSize = null,
                AuthToken = Token
            };

            byte[] rawData = null;

            RaiseOnRequest();

            // Send Request.
            var responseReport = await NetworkConnectionManager.MakeRequest(state.Url, HTTPMethod, rawData, parameters, RequestOptions.None)
                .ToTask();

            var response = responseReport.request.Response;

            RaiseOnResponse(responseReport.request, state, response);


            var responseData = response.DataAsText;
            var responseObject = Newtonsoft.Json.JsonConvert.DeserializeObject<EventExchangeViewModel>(responseData);

            return new SwaggerResponse<EventExchangeViewModel>(response.StatusCode.ToString(), response.Headers, responseObject);
        }

        /// <summary>
        /// Exchanges an event item
        /// </summary>
        /// <returns>OK</returns>
        public System.Threading.Tasks.Task<SwaggerResponse<ItemExchangeResultViewModel>> ExchangeItemAsync(int eventId, int exchangeItemId, int? quantity)
        {
            return ExchangeItemAsync(eventId, exchangeItemId, quantity, System.Threading.CancellationToken.None);
        }

		/// <summary>
        /// Exchanges an event item
        /// </summary>
        /// <returns>OK</returns>
        public async System.Threading.Tasks.Task<SwaggerResponse<ItemExchangeResultViewModel>> ExchangeItemAsync(int eventId, int exchangeItemId, int? quantity, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/Events/{eventId}/exchangeItems/{exchangeItemId}/buy/{quantity}");
            urlBuilder_.Replace("{eventId}", System.Uri.EscapeDataString(ConvertToString(eventId, System.Globalization.CultureInfo.InvariantCulture)));
            urlBuilder_.Replace("{exchangeItemId}", System.Uri.EscapeDataString(ConvertToString(exchangeItemId, System.Globalization.CultureInfo.InvariantCulture)));
            urlBuilder_.Replace("{quantity}", quantity == null ? "null" : System.Uri.EscapeDataString(ConvertToString(quantity, System.Globalization.CultureInfo.InvariantCulture)));
           
			var HTTPMethod = BestHTTP.HTTPMethods.Post;
            var state = new RequestState
            {
                RequestStartedAt = System.DateTime.UtcNow,
                Method = HTTPMethod,
                Url = urlBuilder_.ToString()
            };

            var parameters = new RequestParameters
            {
                ApproximateSize = null,
                AuthToken = Token
            };

            byte[] rawData = null;

            RaiseOnRequest();

            // Send Request.
            var responseReport = await NetworkConnectionManager.MakeRequest(state.Url, HTTPMethod, rawData, parameters, RequestOptions.None)
                .ToTask();

            var response = responseReport.request.Response;

            RaiseOnResponse(responseReport.request, state, response);


            var responseData = response.DataAsText;
            var responseObject = Newtonsoft.Json.JsonConvert.DeserializeObject<ItemExchangeResultViewModel>(responseData);

            return new SwaggerResponse<ItemExchangeResultViewModel>(response.StatusCode.ToString(), response.Headers, responseObject);
        }

        /// <summary>
        /// Leaves the event party
        /// </summary>
        /// <returns>OK</returns>
        public System.Threading.Tasks.Task<SwaggerResponse<bool>> LeaveEventPartyAsync(int eventId)
        {
            return LeaveEventPartyAsync(eventId, System.Threading.CancellationToken.None);
        }

		/// <summary>
        /// Leaves the event party
        /// </summary>
        /// <returns>OK</returns>
        public async System.Threading.Tasks.Task<SwaggerResponse<bool>> LeaveEventPartyAsync(int eventId, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/Events/{eventId}/leaveParty");
            urlBuilder_.Replace("{eventId}", System.Uri.EscapeDataString(ConvertToString(eventId, System.Globalization.CultureInfo.InvariantCulture)));
           
			var HTTPMethod = BestHTTP.HTTPMethods.Post;
            var state = new RequestState
            {
                RequestStartedAt = System.DateTime.UtcNow,
                Method = HTTPMethod,
                Url = urlBuilder_.ToString()
            };

            var parameters = new RequestParameters
            {
                ApproximateSize = null,
                AuthToken = Token
            };

            byte[] rawData = null;

            RaiseOnRequest();

            // Send Request.
            var responseReport = await NetworkConnectionManager.MakeRequest(state.Url, HTTPMethod, rawData, parameters, RequestOptions.None)
                .ToTask();

            var response = responseReport.request.Response;

            RaiseOnResponse(responseReport.request, state, response);


            var responseData = response.DataAsText;
            var responseObject = Newtonsoft.Json.JsonConvert.DeserializeObject<bool>(responseData);

            return new SwaggerResponse<bool>(response.StatusCode.ToString(), response.Headers, responseObject);
        }

        /// <summary>
        /// Gets my preraid info for event
        /// </summary>
        /// <returns>OK</returns>
        public System.Threading.Tasks.Task<SwaggerResponse<RaidDetailsViewModel>> GetMyRaidAsync(int eventId)
        {
            return GetMyRaidAsync(eventId, System.Threading.CancellationToken.None);
        }

		/// <summary>
        /// Gets my preraid info for event
        /// </summary>
        /// <returns>OK</returns>
        public async System.Threading.Tasks.Task<SwaggerResponse<RaidDetailsViewModel>> GetMyRaidAsync(int eventId, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/Events/{eventId}/myraid");
            urlBuilder_.Replace("{eventId}", System.Uri.EscapeDataString(ConvertToString(eventId, System.Globalization.CultureInfo.InvariantCulture)));
           
			var HTTPMethod = BestHTTP.HTTPMethods.Get;
            var state = new RequestState
            {
                RequestStartedAt = System.DateTime.UtcNow,
                Method = HTTPMethod,
                Url = urlBuilder_.ToString()
            };

            var parameters = new RequestParameters
            {
                ApproximateSize = null,
                AuthToken = Token
            };

            byte[] rawData = null;

            RaiseOnRequest();

            // Send Request.
            var responseReport = await NetworkConnectionManager.MakeRequest(state.Url, HTTPMethod, rawData, parameters, RequestOptions.None)
                .ToTask();

            var response = responseReport.request.Response;

            RaiseOnResponse(responseReport.request, state, response);


            var responseData = response.DataAsText;
            var responseObject = Newtonsoft.Json.JsonConvert.DeserializeObject<RaidDetailsViewModel>(responseData);

            return new SwaggerResponse<RaidDetailsViewModel>(response.StatusCode.ToString(), response.Headers, responseObject);
        }

        /// <summary>
        /// Gets my friend preraids
        /// </summary>
        /// <returns>OK</returns>
        public System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<FriendRaidViewModel>>> GetFriendRaidsAsync(int eventId)
        {
            return GetFriendRaidsAsync(eventId, System.Threading.CancellationToken.None);
        }

		/// <summary>
        /// Gets my friend preraids
        /// </summary>
        /// <returns>OK</returns>
        public async System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<FriendRaidViewModel>>> GetFriendRaidsAsync(int eventId, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/Events/{eventId}/friendRaids");
            urlBuilder_.Replace("{eventId}", System.Uri.EscapeDataString(ConvertToString(eventId, System.Globalization.CultureInfo.InvariantCulture)));
           
			var HTTPMethod = BestHTTP.HTTPMethods.Get;
            var state = new RequestState
            {
                RequestStartedAt = System.DateTime.UtcNow,
                Method = HTTPMethod,
                Url = urlBuilder_.ToString()
            };

            var parameters = new RequestParameters
            {
                ApproximateSize = null,
                AuthToken = Token
            };

            byte[] rawData = null;

            RaiseOnRequest();

            // Send Request.
            var responseReport = await NetworkConnectionManager.MakeRequest(state.Url, HTTPMethod, rawData, parameters, RequestOptions.None)
                .ToTask();

            var response = responseReport.request.Response;

            RaiseOnResponse(responseReport.request, state, response);


            var responseData = response.DataAsText;
            var responseObject = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.List<FriendRaidViewModel>>(responseData);

            var status = response.StatusCode;
            return new SwaggerResponse<System.Collections.Generic.List<FriendRaidViewModel>>(status.ToString(), response.Headers, responseObject);
        }
            
        /// <summary>
        /// Checks if friends have preraids
        /// </summary>
        /// <returns>OK</returns>
        public System.Threading.Tasks.Task<SwaggerResponse<bool>> IsFriendsInRaidAsync(int eventId)
        {
            return IsFriendsInRaidAsync(eventId, System.Threading.CancellationToken.None);
        }

		/// <summary>
        /// Checks if friends have preraids
        /// </summary>
        /// <returns>OK</returns>
        public async System.Threading.Tasks.Task<SwaggerResponse<bool>> IsFriendsInRaidAsync(int eventId, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/Events/{eventId}/hasFriendRaids");
			urlBuilder_.Replace("{eventId}", System.Uri.EscapeDataString(ConvertToString(eventId, System.Globalization.CultureInfo.InvariantCulture)));
           
			var HTTPMethod = BestHTTP.HTTPMethods.Get;
            var state = new RequestState
            {
                RequestStartedAt = System.DateTime.UtcNow,
                Method = HTTPMethod,
                Url = urlBuilder_.ToString()
            };

            var parameters = new RequestParameters
            {
                ApproximateSize = null,
                AuthToken = Token
            };

            byte[] rawData = null;

            RaiseOnRequest();

            // Send Request.
            var responseReport = await NetworkConnectionManager.MakeRequest(state.Url, HTTPMethod, rawData, parameters, RequestOptions.None)
                .ToTask();

            var response = responseReport.request.Response;

            RaiseOnResponse(responseReport.request, state, response);


            var responseData = response.DataAsText;
            var responseObject = Newtonsoft.Json.JsonConvert.DeserializeObject<bool>(responseData);

            return new SwaggerResponse<bool>(response.StatusCode.ToString(), response.Headers, responseObject);
        }

        /// <summary>
        /// Gets vote room info
        /// </summary>
        /// <returns>OK</returns>
        public System.Threading.Tasks.Task<SwaggerResponse<VoteInfoViewModel>> GetInfoVoteAsync(int eventId)
        {
            return GetInfoVoteAsync(eventId, System.Threading.CancellationToken.None);
        }

		/// <summary>
        /// Gets vote room info
        /// </summary>
        /// <returns>OK</returns>
        public async System.Threading.Tasks.Task<SwaggerResponse<VoteInfoViewModel>> GetInfoVoteAsync(int eventId, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/Events/{eventId}/vote/info");
            urlBuilder_.Replace("{eventId}", System.Uri.EscapeDataString(ConvertToString(eventId, System.Globalization.CultureInfo.InvariantCulture)));
           
			var HTTPMethod = BestHTTP.HTTPMethods.Get;
            var state = new RequestState
            {
                RequestStartedAt = System.DateTime.UtcNow,
                Method = HTTPMethod,
                Url = urlBuilder_.ToString()
            };

            var parameters = new RequestParameters
            {
                ApproximateSize = null,
                AuthToken = Token
            };

            byte[] rawData = null;

            RaiseOnRequest();

            // Send Request.
            var responseReport = await NetworkConnectionManager.MakeRequest(state.Url, HTTPMethod, rawData, parameters, RequestOptions.None)
                .ToTask();

            var response = responseReport.request.Response;

            RaiseOnResponse(responseReport.request, state, response);


            var responseData = response.DataAsText;
            var responseObject = Newtonsoft.Json.JsonConvert.DeserializeObject<VoteInfoViewModel>(responseData);

            return new SwaggerResponse<VoteInfoViewModel>(response.StatusCode.ToString(), response.Headers, responseObject);
        }

        /// <summary>
        /// Gets vote room detail
        /// </summary>
        /// <returns>OK</returns>
        public System.Threading.Tasks.Task<SwaggerResponse<VoteDetailEventViewModel>> GetDetailVoteAsync(int eventId)
        {
            return GetDetailVoteAsync(eventId, System.Threading.CancellationToken.None);
        }

		/// <summary>
        /// Gets vote room detail
        /// </summary>
        /// <returns>OK</returns>
        public async System.Threading.Tasks.Task<SwaggerResponse<VoteDetailEventViewModel>> GetDetailVoteAsync(int eventId, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/Events/{eventId}/vote/detail");
            urlBuilder_.Replace("{eventId}", System.Uri.EscapeDataString(ConvertToString(eventId, System.Globalization.CultureInfo.InvariantCulture)));
           
			var HTTPMethod = BestHTTP.HTTPMethods.Get;
            var state = new RequestState
            {
                RequestStartedAt = System.DateTime.UtcNow,
                Method = HTTPMethod,
                Url = urlBuilder_.ToString()
            };

            var parameters = new RequestParameters
            {
                ApproximateSize = null,
                AuthToken = Token
            };

            byte[] rawData = null;

            RaiseOnRequest();

            // Send Request.
            var responseReport = await NetworkConnectionManager.MakeRequest(state.Url, HTTPMethod, rawData, parameters, RequestOptions.None)
                .ToTask();

            var response = responseReport.request.Response;

            RaiseOnResponse(responseReport.request, state, response);


            var responseData = response.DataAsText;
            var responseObject = Newtonsoft.Json.JsonConvert.DeserializeObject<VoteDetailEventViewModel>(responseData);

            return new SwaggerResponse<VoteDetailEventViewModel>(response.StatusCode.ToString(), response.Headers, responseObject);
        }

        /// <summary>
        /// Casts votes
        /// </summary>
        /// <returns>OK</returns>
        public System.Threading.Tasks.Task<SwaggerResponse<bool>> SetVoteAsync(int eventId, int voteId, int count)
        {
            return SetVoteAsync(eventId, voteId, count, System.Threading.CancellationToken.None);
        }

		/// <summary>
        /// Casts votes
        /// </summary>
        /// <returns>OK</returns>
        public async System.Threading.Tasks.Task<SwaggerResponse<bool>> SetVoteAsync(int eventId, int voteId, int count, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/Events/{eventId}/vote/{voteId}/{count}");
            urlBuilder_.Replace("{eventId}", System.Uri.EscapeDataString(ConvertToString(eventId, System.Globalization.CultureInfo.InvariantCulture)));
            urlBuilder_.Replace("{voteId}", System.Uri.EscapeDataString(ConvertToString(voteId, System.Globalization.CultureInfo.InvariantCulture)));
            urlBuilder_.Replace("{count}", System.Uri.EscapeDataString(ConvertToString(count, System.Globalization.CultureInfo.InvariantCulture)));
           
			var HTTPMethod = BestHTTP.HTTPMethods.Post;
            var state = new RequestState
            {
                RequestStartedAt = System.DateTime.UtcNow,
                Method = HTTPMethod,
                Url = urlBuilder_.ToString()
            };

            var parameters = new RequestParameters
            {
                ApproximateSize = null,
                AuthToken = Token
            };

            byte[] rawData = null;

            RaiseOnRequest();

            // Send Request.
            var responseReport = await NetworkConnectionManager.MakeRequest(state.Url, HTTPMethod, rawData, parameters, RequestOptions.None)
                .ToTask();

            var response = responseReport.request.Response;

            RaiseOnResponse(responseReport.request, state, response);


            var responseData = response.DataAsText;
            var responseObject = Newtonsoft.Json.JsonConvert.DeserializeObject<bool>(responseData);

            return new SwaggerResponse<bool>(response.StatusCode.ToString(), response.Headers, responseObject);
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
                var valueArray = System.Linq.Enumerable.OfType<object>((System.Array)value);
                return string.Join(",", System.Linq.Enumerable.Select(valueArray, o => ConvertToString(o, cultureInfo)));
            }
            
			return System.Convert.ToString(value, cultureInfo);
        }
    }
}
