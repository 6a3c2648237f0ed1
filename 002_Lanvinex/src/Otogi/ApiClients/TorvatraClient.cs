namespace Otogi.ApiClients
{
    using System = global::System;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "11.17.19.0 (NJsonSchema v9.10.62.0 (Newtonsoft.Json v11.0.0.0))")]
    public class TorvatraClient : OtogiApiClientBase
    {
        private System.Lazy<Newtonsoft.Json.JsonSerializerSettings> jsonSerializerSettings;

        public TorvatraClient()
        {
            jsonSerializerSettings = new System.Lazy<Newtonsoft.Json.JsonSerializerSettings>(() =>
            {
                var settings = new Newtonsoft.Json.JsonSerializerSettings();
                return settings;
            });
        }

        public System.Threading.Tasks.Task<SwaggerResponse<object>> PostAddappAsync(string eventtype, string opensocial_app_id, string id, string invite_from_id, string user_hash)
        {
            return PostAddappAsync(eventtype, opensocial_app_id, id, invite_from_id, user_hash, System.Threading.CancellationToken.None);
        }

        public async System.Threading.Tasks.Task<SwaggerResponse<object>> PostAddappAsync(string eventtype, string opensocial_app_id, string id, string invite_from_id, string user_hash, System.Threading.CancellationToken cancellationToken)
        {
            var url_ = new System.Text.StringBuilder();
            url_.Append(BaseUrl?.TrimEnd('/') ?? "").Append("/api/TORVATRA/addapp?");
            url_.Append("eventtype=").Append(System.Uri.EscapeDataString(eventtype != null ? eventtype.ToString() : ""));
            url_.Append("&");
            url_.Append("opensocial_app_id=").Append(System.Uri.EscapeDataString(opensocial_app_id != null ? opensocial_app_id.ToString() : ""));
            url_.Append("&");
            url_.Append("id=").Append(System.Uri.EscapeDataString(id != null ? id.ToString() : ""));
            url_.Append("&");
            url_.Append("invite_from_id=").Append(System.Uri.EscapeDataString(invite_from_id != null ? invite_from_id.ToString() : ""));
            url_.Append("&");
            url_.Append("user_hash=").Append(System.Uri.EscapeDataString(user_hash != null ? user_hash.ToString() : ""));
            url_.Append("&");
            url_.Length--;

            var requestUrl = url_.ToString();
            var requestMethod = BestHTTP.HTTPMethods.Post;
            var requestState = new RequestState
            {
                RequestStartedAt = System.DateTime.UtcNow,
                Method = requestMethod,
                Url = requestUrl
            };
            var requestParameters = new RequestParameters
            {
                ApproximateSize = default(long?),
                AuthToken = this.Token
            };
            byte[] body = null;
            RaiseOnRequest();
            var result_ = await UniRx.TaskObservableExtensions.ToTask(NetworkConnectionManager.MakeRequest(requestState.Url, requestMethod, body, requestParameters, RequestOptions.None));
            var response_ = result_.request.Response;
            RaiseOnResponse(result_.request, requestState, response_);
            var responseData = Newtonsoft.Json.JsonConvert.DeserializeObject<object>(response_.DataAsText);
            var status_ = response_.StatusCode;
            return new SwaggerResponse<object>(status_.ToString(), response_.Headers, responseData);
        }

        public System.Threading.Tasks.Task<SwaggerResponse<TorvatraAuthResponse>> AuthenticateAsync(string oauth_version, string oauth_nonce, string oauth_timestamp, string oauth_consumer_key, string opensocial_owner_id, int opensocial_viewer_id, string opensocial_app_id, string opensocial_app_url, string oauth_token, string xoauth_signature_publickey, string xoauth_public_key, string oauth_signature_method, string oauth_signature, bool? fromGadget)
        {
            return AuthenticateAsync(oauth_version, oauth_nonce, oauth_timestamp, oauth_consumer_key, opensocial_owner_id, opensocial_viewer_id, opensocial_app_id, opensocial_app_url, oauth_token, xoauth_signature_publickey, xoauth_public_key, oauth_signature_method, oauth_signature, fromGadget, System.Threading.CancellationToken.None);
        }

        public async System.Threading.Tasks.Task<SwaggerResponse<TorvatraAuthResponse>> AuthenticateAsync(string oauth_version, string oauth_nonce, string oauth_timestamp, string oauth_consumer_key, string opensocial_owner_id, int opensocial_viewer_id, string opensocial_app_id, string opensocial_app_url, string oauth_token, string xoauth_signature_publickey, string xoauth_public_key, string oauth_signature_method, string oauth_signature, bool? fromGadget, System.Threading.CancellationToken cancellationToken)
        {
            var url_ = new System.Text.StringBuilder();
            url_.Append(BaseUrl?.TrimEnd('/') ?? "").Append("/api/TORVATRA/auth?");
            url_.Append("oauth_version=").Append(System.Uri.EscapeDataString(oauth_version != null ? oauth_version.ToString() : ""));
            url_.Append("&");
            url_.Append("oauth_nonce=").Append(System.Uri.EscapeDataString(oauth_nonce != null ? oauth_nonce.ToString() : ""));
            url_.Append("&");
            url_.Append("oauth_timestamp=").Append(System.Uri.EscapeDataString(oauth_timestamp != null ? oauth_timestamp.ToString() : ""));
            url_.Append("&");
            url_.Append("oauth_consumer_key=").Append(System.Uri.EscapeDataString(oauth_consumer_key != null ? oauth_consumer_key.ToString() : ""));
            url_.Append("&");
            url_.Append("opensocial_owner_id=").Append(System.Uri.EscapeDataString(opensocial_owner_id != null ? opensocial_owner_id.ToString() : ""));
            url_.Append("&");
            url_.Append("opensocial_viewer_id=").Append(System.Uri.EscapeDataString(ConvertToString(opensocial_viewer_id, System.Globalization.CultureInfo.InvariantCulture)));
            url_.Append("&");
            url_.Append("opensocial_app_id=").Append(System.Uri.EscapeDataString(opensocial_app_id != null ? opensocial_app_id.ToString() : ""));
            url_.Append("&");
            url_.Append("opensocial_app_url=").Append(System.Uri.EscapeDataString(opensocial_app_url != null ? opensocial_app_url.ToString() : ""));
            url_.Append("&");
            url_.Append("oauth_token=").Append(System.Uri.EscapeDataString(oauth_token != null ? oauth_token.ToString() : ""));
            url_.Append("&");
            url_.Append("xoauth_signature_publickey=").Append(System.Uri.EscapeDataString(xoauth_signature_publickey != null ? xoauth_signature_publickey.ToString() : ""));
            url_.Append("&");
            url_.Append("xoauth_public_key=").Append(System.Uri.EscapeDataString(xoauth_public_key != null ? xoauth_public_key.ToString() : ""));
            url_.Append("&");
            url_.Append("oauth_signature_method=").Append(System.Uri.EscapeDataString(oauth_signature_method != null ? oauth_signature_method.ToString() : ""));
            url_.Append("&");
            url_.Append("oauth_signature=").Append(System.Uri.EscapeDataString(oauth_signature != null ? oauth_signature.ToString() : ""));
            url_.Append("&");
            if (fromGadget != null)
            {
                url_.Append("fromGadget=").Append(System.Uri.EscapeDataString(ConvertToString(fromGadget, System.Globalization.CultureInfo.InvariantCulture)));
                url_.Append("&");
            }
            url_.Length--;

            var requestUrl = url_.ToString();
            var requestMethod = BestHTTP.HTTPMethods.Post;
            var requestState = new RequestState
            {
                RequestStartedAt = System.DateTime.UtcNow,
                Method = requestMethod,
                Url = requestUrl
            };
            var requestParameters = new RequestParameters
            {
                ApproximateSize = default(long?),
                AuthToken = this.Token
            };
            byte[] body = null;
            RaiseOnRequest();
            var result_ = await UniRx.TaskObservableExtensions.ToTask(NetworkConnectionManager.MakeRequest(requestState.Url, requestMethod, body, requestParameters, RequestOptions.None));
            var response_ = result_.request.Response;
            RaiseOnResponse(result_.request, requestState, response_);
            var responseData = Newtonsoft.Json.JsonConvert.DeserializeObject<TorvatraAuthResponse>(response_.DataAsText);
            var status_ = response_.StatusCode;
            return new SwaggerResponse<TorvatraAuthResponse>(status_.ToString(), response_.Headers, responseData);
        }

        public System.Threading.Tasks.Task<SwaggerResponse<object>> PostJoinCommunityAsync(string eventtype, string opensocial_app_id, string id, string community_id, string acted_time)
        {
            return PostJoinCommunityAsync(eventtype, opensocial_app_id, id, community_id, acted_time, System.Threading.CancellationToken.None);
        }

        public async System.Threading.Tasks.Task<SwaggerResponse<object>> PostJoinCommunityAsync(string eventtype, string opensocial_app_id, string id, string community_id, string acted_time, System.Threading.CancellationToken cancellationToken)
        {
            var url_ = new System.Text.StringBuilder();
            url_.Append(BaseUrl?.TrimEnd('/') ?? "").Append("/api/TORVATRA/join_community?");
            url_.Append("eventtype=").Append(System.Uri.EscapeDataString(eventtype != null ? eventtype.ToString() : ""));
            url_.Append("&");
            url_.Append("opensocial_app_id=").Append(System.Uri.EscapeDataString(opensocial_app_id != null ? opensocial_app_id.ToString() : ""));
            url_.Append("&");
            url_.Append("id=").Append(System.Uri.EscapeDataString(id != null ? id.ToString() : ""));
            url_.Append("&");
            url_.Append("community_id=").Append(System.Uri.EscapeDataString(community_id != null ? community_id.ToString() : ""));
            url_.Append("&");
            url_.Append("acted_time=").Append(System.Uri.EscapeDataString(acted_time != null ? acted_time.ToString() : ""));
            url_.Append("&");
            url_.Length--;

            var requestUrl = url_.ToString();
            var requestMethod = BestHTTP.HTTPMethods.Post;
            var requestState = new RequestState
            {
                RequestStartedAt = System.DateTime.UtcNow,
                Method = requestMethod,
                Url = requestUrl
            };
            var requestParameters = new RequestParameters
            {
                ApproximateSize = default(long?),
                AuthToken = this.Token
            };
            byte[] body = null;
            RaiseOnRequest();
            var result_ = await UniRx.TaskObservableExtensions.ToTask(NetworkConnectionManager.MakeRequest(requestState.Url, requestMethod, body, requestParameters, RequestOptions.None));
            var response_ = result_.request.Response;
            RaiseOnResponse(result_.request, requestState, response_);
            var responseData = Newtonsoft.Json.JsonConvert.DeserializeObject<object>(response_.DataAsText);
            var status_ = response_.StatusCode;
            return new SwaggerResponse<object>(status_.ToString(), response_.Headers, responseData);
        }

        public System.Threading.Tasks.Task<SwaggerResponse<object>> PostLeaveCommunityAsync(string eventtype, string opensocial_app_id, string id, string community_id, string acted_time)
        {
            return PostLeaveCommunityAsync(eventtype, opensocial_app_id, id, community_id, acted_time, System.Threading.CancellationToken.None);
        }

        public async System.Threading.Tasks.Task<SwaggerResponse<object>> PostLeaveCommunityAsync(string eventtype, string opensocial_app_id, string id, string community_id, string acted_time, System.Threading.CancellationToken cancellationToken)
        {
            var url_ = new System.Text.StringBuilder();
            url_.Append(BaseUrl?.TrimEnd('/') ?? "").Append("/api/TORVATRA/leave_community?");
            url_.Append("eventtype=").Append(System.Uri.EscapeDataString(eventtype != null ? eventtype.ToString() : ""));
            url_.Append("&");
            url_.Append("opensocial_app_id=").Append(System.Uri.EscapeDataString(opensocial_app_id != null ? opensocial_app_id.ToString() : ""));
            url_.Append("&");
            url_.Append("id=").Append(System.Uri.EscapeDataString(id != null ? id.ToString() : ""));
            url_.Append("&");
            url_.Append("community_id=").Append(System.Uri.EscapeDataString(community_id != null ? community_id.ToString() : ""));
            url_.Append("&");
            url_.Append("acted_time=").Append(System.Uri.EscapeDataString(acted_time != null ? acted_time.ToString() : ""));
            url_.Append("&");
            url_.Length--;

            var requestUrl = url_.ToString();
            var requestMethod = BestHTTP.HTTPMethods.Post;
            var requestState = new RequestState
            {
                RequestStartedAt = System.DateTime.UtcNow,
                Method = requestMethod,
                Url = requestUrl
            };
            var requestParameters = new RequestParameters
            {
                ApproximateSize = default(long?),
                AuthToken = this.Token
            };
            byte[] body = null;
            RaiseOnRequest();
            var result_ = await UniRx.TaskObservableExtensions.ToTask(NetworkConnectionManager.MakeRequest(requestState.Url, requestMethod, body, requestParameters, RequestOptions.None));
            var response_ = result_.request.Response;
            RaiseOnResponse(result_.request, requestState, response_);
            var responseData = Newtonsoft.Json.JsonConvert.DeserializeObject<object>(response_.DataAsText);
            var status_ = response_.StatusCode;
            return new SwaggerResponse<object>(status_.ToString(), response_.Headers, responseData);
        }

        public System.Threading.Tasks.Task<SwaggerResponse<object>> PostRemoveappAsync(string eventtype, string opensocial_app_id, string id)
        {
            return PostRemoveappAsync(eventtype, opensocial_app_id, id, System.Threading.CancellationToken.None);
        }

        public async System.Threading.Tasks.Task<SwaggerResponse<object>> PostRemoveappAsync(string eventtype, string opensocial_app_id, string id, System.Threading.CancellationToken cancellationToken)
        {
            var url_ = new System.Text.StringBuilder();
            url_.Append(BaseUrl?.TrimEnd('/') ?? "").Append("/api/TORVATRA/removeapp?");
            url_.Append("eventtype=").Append(System.Uri.EscapeDataString(eventtype != null ? eventtype.ToString() : ""));
            url_.Append("&");
            url_.Append("opensocial_app_id=").Append(System.Uri.EscapeDataString(opensocial_app_id != null ? opensocial_app_id.ToString() : ""));
            url_.Append("&");
            url_.Append("id=").Append(System.Uri.EscapeDataString(id != null ? id.ToString() : ""));
            url_.Append("&");
            url_.Length--;

            var requestUrl = url_.ToString();
            var requestMethod = BestHTTP.HTTPMethods.Post;
            var requestState = new RequestState
            {
                RequestStartedAt = System.DateTime.UtcNow,
                Method = requestMethod,
                Url = requestUrl
            };
            var requestParameters = new RequestParameters
            {
                ApproximateSize = default(long?),
                AuthToken = this.Token
            };
            byte[] body = null;
            RaiseOnRequest();
            var result_ = await UniRx.TaskObservableExtensions.ToTask(NetworkConnectionManager.MakeRequest(requestState.Url, requestMethod, body, requestParameters, RequestOptions.None));
            var response_ = result_.request.Response;
            RaiseOnResponse(result_.request, requestState, response_);
            var responseData = Newtonsoft.Json.JsonConvert.DeserializeObject<object>(response_.DataAsText);
            var status_ = response_.StatusCode;
            return new SwaggerResponse<object>(status_.ToString(), response_.Headers, responseData);
        }

        public System.Threading.Tasks.Task<SwaggerResponse<object>> PostResumeappAsync(string eventtype, string opensocial_app_id, string id)
        {
            return PostResumeappAsync(eventtype, opensocial_app_id, id, System.Threading.CancellationToken.None);
        }

        public async System.Threading.Tasks.Task<SwaggerResponse<object>> PostResumeappAsync(string eventtype, string opensocial_app_id, string id, System.Threading.CancellationToken cancellationToken)
        {
            var url_ = new System.Text.StringBuilder();
            url_.Append(BaseUrl?.TrimEnd('/') ?? "").Append("/api/TORVATRA/resumeapp?");
            url_.Append("eventtype=").Append(System.Uri.EscapeDataString(eventtype != null ? eventtype.ToString() : ""));
            url_.Append("&");
            url_.Append("opensocial_app_id=").Append(System.Uri.EscapeDataString(opensocial_app_id != null ? opensocial_app_id.ToString() : ""));
            url_.Append("&");
            url_.Append("id=").Append(System.Uri.EscapeDataString(id != null ? id.ToString() : ""));
            url_.Append("&");
            url_.Length--;

            var requestUrl = url_.ToString();
            var requestMethod = BestHTTP.HTTPMethods.Post;
            var requestState = new RequestState
            {
                RequestStartedAt = System.DateTime.UtcNow,
                Method = requestMethod,
                Url = requestUrl
            };
            var requestParameters = new RequestParameters
            {
                ApproximateSize = default(long?),
                AuthToken = this.Token
            };
            byte[] body = null;
            RaiseOnRequest();
            var result_ = await UniRx.TaskObservableExtensions.ToTask(NetworkConnectionManager.MakeRequest(requestState.Url, requestMethod, body, requestParameters, RequestOptions.None));
            var response_ = result_.request.Response;
            RaiseOnResponse(result_.request, requestState, response_);
            var responseData = Newtonsoft.Json.JsonConvert.DeserializeObject<object>(response_.DataAsText);
            var status_ = response_.StatusCode;
            return new SwaggerResponse<object>(status_.ToString(), response_.Headers, responseData);
        }

        public System.Threading.Tasks.Task<SwaggerResponse<object>> PostSuspendappAsync(string eventtype, string opensocial_app_id, string id)
        {
            return PostSuspendappAsync(eventtype, opensocial_app_id, id, System.Threading.CancellationToken.None);
        }

        public async System.Threading.Tasks.Task<SwaggerResponse<object>> PostSuspendappAsync(string eventtype, string opensocial_app_id, string id, System.Threading.CancellationToken cancellationToken)
        {
            var url_ = new System.Text.StringBuilder();
            url_.Append(BaseUrl?.TrimEnd('/') ?? "").Append("/api/TORVATRA/suspendapp?");
            url_.Append("eventtype=").Append(System.Uri.EscapeDataString(eventtype != null ? eventtype.ToString() : ""));
            url_.Append("&");
            url_.Append("opensocial_app_id=").Append(System.Uri.EscapeDataString(opensocial_app_id != null ? opensocial_app_id.ToString() : ""));
            url_.Append("&");
            url_.Append("id=").Append(System.Uri.EscapeDataString(id != null ? id.ToString() : ""));
            url_.Append("&");
            url_.Length--;

            var requestUrl = url_.ToString();
            var requestMethod = BestHTTP.HTTPMethods.Post;
            var requestState = new RequestState
            {
                RequestStartedAt = System.DateTime.UtcNow,
                Method = requestMethod,
                Url = requestUrl
            };
            var requestParameters = new RequestParameters
            {
                ApproximateSize = default(long?),
                AuthToken = this.Token
            };
            byte[] body = null;
            RaiseOnRequest();
            var result_ = await UniRx.TaskObservableExtensions.ToTask(NetworkConnectionManager.MakeRequest(requestState.Url, requestMethod, body, requestParameters, RequestOptions.None));
            var response_ = result_.request.Response;
            RaiseOnResponse(result_.request, requestState, response_);
            var responseData = Newtonsoft.Json.JsonConvert.DeserializeObject<object>(response_.DataAsText);
            var status_ = response_.StatusCode;
            return new SwaggerResponse<object>(status_.ToString(), response_.Headers, responseData);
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
