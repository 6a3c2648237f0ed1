namespace Otogi.ApiClients
{
    #region Using Directives



    using System;
    using System.Collections.Generic;
    
    #if !SWAGGER_GENERATOR
    using System.Globalization;
	
    
    using System.Runtime.Serialization;
    using System.Text;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Linq;
    using BestHTTP;
    using Newtonsoft.Json;
	using UniRx;
    #endif
    #endregion
    
    
    


    /// <summary>
    /// UユーザーのフレンドのリクエストをAPIを介して取得・操作するために使用します。
    ///  Uフレンドの方にフックされなかったためUフレンドリクエストにリネーム
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "11.17.19.0 (NJsonSchema v9.10.62.0 (Newtonsoft.Json v11.0.0.0))")]
    public class UFriendRequestsClient : OtogiApiClientBase
    {
        #region fields
        private Lazy<Newtonsoft.Json.JsonSerializerSettings> jsonSerializerSettings;
        #endregion
        #region ctors
#pragma warning disable 1591
        public UFriendRequestsClient()
        {
            jsonSerializerSettings = new Lazy<Newtonsoft.Json.JsonSerializerSettings>(() => new Newtonsoft.Json.JsonSerializerSettings());
        }


        #endregion
        /// <summary>
        /// Uフレンドリクエストブロックを解除します
        /// </summary>
        /// <exception cref="Otogi.ApiClients.ApiException">A server side error occurred.</exception>
        public System.Threading.Tasks.Task<SwaggerResponse<bool>> DeleteDeniedAsync(int targetUUserId)
        {
            return DeleteDeniedAsync(targetUUserId, System.Threading.CancellationToken.None);
        }

        /// <exception cref="Otogi.ApiClients.ApiException">A server side error occurred.</exception>
        public async System.Threading.Tasks.Task<SwaggerResponse<bool>> DeleteDeniedAsync(int targetUUserId, System.Threading.CancellationToken cancellationToken)
        {
            System.Text.StringBuilder urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/UFriendRequest/Denied/{targetUUserId}");
            urlBuilder_.Replace("{targetUUserId}", System.Uri.EscapeDataString(ConvertToString(targetUUserId, System.Globalization.CultureInfo.InvariantCulture)));

            var method = BestHTTP.HTTPMethods.Post;
            
            var state = new RequestState
            {
                RequestStartedAt = DateTime.UtcNow,
                Method = method,
                Url = urlBuilder_.ToString()
            };
            var parameters = new RequestParameters
            {
                ApproximateSize = default(long?),
                AuthToken = Token
            };
            byte[] content = null;
            #pragma warning restore 1591

            RaiseOnRequest();
            
            var report = await NetworkConnectionManager.MakeRequest(state.Url, method,
                content, parameters, RequestOptions.None).ToTask();

            var response = report.request.Response;
            RaiseOnResponse(report.request, state, response);
            
            var objectResponse_ = Newtonsoft.Json.JsonConvert.DeserializeObject<bool>(response.DataAsText);
            return new SwaggerResponse<bool>(response.StatusCode.ToString(), response.Headers, objectResponse_);
        }

        /// <summary>
        /// 自分からUフレンドリクエストを送信したユーザー一覧を取得します（自分が送信側のリクエストの一覧）
        /// </summary>
        /// <exception cref="Otogi.ApiClients.ApiException">A server side error occurred.</exception>
        public System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<UFriendViewModel>>> GetUFriendRequestSendAllAsync()
        {
            return GetUFriendRequestSendAllAsync(System.Threading.CancellationToken.None);
        }

        /// <exception cref="Otogi.ApiClients.ApiException">A server side error occurred.</exception>
        public async System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<UFriendViewModel>>> GetUFriendRequestSendAllAsync(System.Threading.CancellationToken cancellationToken)
        {
            System.Text.StringBuilder urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/UFriendRequest/Send/All");

            var method = BestHTTP.HTTPMethods.Get;
            
            var state = new RequestState
            {
                RequestStartedAt = DateTime.UtcNow,
                Method = method,
                Url = urlBuilder_.ToString()
            };
            var parameters = new RequestParameters
            {
                ApproximateSize = default(long?),
                AuthToken = Token
            };
            byte[] content = null;
            #pragma warning restore 1591

            RaiseOnRequest();
            
            var report = await NetworkConnectionManager.MakeRequest(state.Url,
                method, content, parameters, RequestOptions.None).ToTask();
    
            var response = report.request.Response;
            RaiseOnResponse(report.request, state, response);
            
            var objectResponse_ = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.List<UFriendViewModel>>(response.DataAsText);
            return new SwaggerResponse<System.Collections.Generic.List<UFriendViewModel>>(response.StatusCode.ToString(), response.Headers, objectResponse_);
        }

        /// <summary>
        /// 他のユーザーから送信されたUフレンドリクエストの一覧を取得します（自分が受信側のリクエストの一覧）
        /// </summary>
        /// <exception cref="Otogi.ApiClients.ApiException">A server side error occurred.</exception>
        public System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<UFriendViewModel>>> GetUFriendRequestReceiveAllAsync()
        {
            return GetUFriendRequestReceiveAllAsync(System.Threading.CancellationToken.None);
        }

        /// <exception cref="Otogi.ApiClients.ApiException">A server side error occurred.</exception>
        public async System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<UFriendViewModel>>> GetUFriendRequestReceiveAllAsync(System.Threading.CancellationToken cancellationToken)
        {
            System.Text.StringBuilder urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/UFriendRequest/Receive/All");

            var method = BestHTTP.HTTPMethods.Get;
            
            var state = new RequestState
            {
                RequestStartedAt = DateTime.UtcNow,
                Method = method,
                Url = urlBuilder_.ToString()
            };
            var parameters = new RequestParameters
            {
                ApproximateSize = default(long?),
                AuthToken = Token
            };
            byte[] content = null;
            #pragma warning restore 1591

            RaiseOnRequest();
            
            var report = await NetworkConnectionManager.MakeRequest(state.Url,
                method, content, parameters, RequestOptions.None).ToTask();
            
            var response = report.request.Response;
            RaiseOnResponse(report.request, state, response);
            
            var objectResponse_ = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.List<UFriendViewModel>>(response.DataAsText);
            return new SwaggerResponse<System.Collections.Generic.List<UFriendViewModel>>(response.StatusCode.ToString(), response.Headers, objectResponse_);
        }

        /// <summary>
        /// ユーザーに送信したリクエストがまだ有効かどうかを確認するために使用します。
        /// </summary>
        /// <returns>ユーザーに送信されたUフレンドリクエストが有効であるかどうか</returns>
        /// <exception cref="Otogi.ApiClients.ApiException">A server side error occurred.</exception>
        public System.Threading.Tasks.Task<SwaggerResponse<bool>> GetIsSendUFriendRequestAsync(int targetUUserId)
        {
            return GetIsSendUFriendRequestAsync(targetUUserId, System.Threading.CancellationToken.None);
        }

        /// <summary>
        /// ユーザーに送信したリクエストがまだ有効かどうかを確認するために使用します。
        /// </summary>
        /// <returns>ユーザーに送信されたUフレンドリクエストが有効であるかどうか</returns>
        /// <exception cref="Otogi.ApiClients.ApiException">A server side error occurred.</exception>
        public async System.Threading.Tasks.Task<SwaggerResponse<bool>> GetIsSendUFriendRequestAsync(int targetUUserId, System.Threading.CancellationToken cancellationToken)
        {
            System.Text.StringBuilder urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/UFriendRequest/IsRequestSend/{targetUUserId}");
            urlBuilder_.Replace("{targetUUserId}", System.Uri.EscapeDataString(ConvertToString(targetUUserId, System.Globalization.CultureInfo.InvariantCulture)));

            var method = BestHTTP.HTTPMethods.Get;
            
            var state = new RequestState
            {
                RequestStartedAt = DateTime.UtcNow,
                Method = method,
                Url = urlBuilder_.ToString()
            };
            var parameters = new RequestParameters
            {
                ApproximateSize = default(long?),
                AuthToken = Token
            };
            byte[] content = null;
            #pragma warning restore 1591
            RaiseOnRequest();

            var report = await NetworkConnectionManager.MakeRequest(state.Url,
                method, content, parameters, RequestOptions.None).ToTask();
            
            var response = report.request.Response;
            RaiseOnResponse(report.request, state, response);

            var objectResponse_ = Newtonsoft.Json.JsonConvert.DeserializeObject<bool>(response.DataAsText);
            return new SwaggerResponse<bool>(response.StatusCode.ToString(), response.Headers, objectResponse_);
        }

        /// <summary>
        /// 受信したフレンドリクエストを承認する機能を提供します。
        /// </summary>
        /// <returns>正常に受け入れられたかどうかは</returns>
        /// <exception cref="Otogi.ApiClients.ApiException">A server side error occurred.</exception>
        public System.Threading.Tasks.Task<SwaggerResponse<bool>> PostFriendAcceptAsync(int targetUUserId)
        {
            return PostFriendAcceptAsync(targetUUserId, System.Threading.CancellationToken.None);
        }

        /// <summary>
        /// 受信したフレンドリクエストを承認する機能を提供します。
        /// </summary>
        /// <returns>正常に受け入れられたかどうかは</returns>
        /// <exception cref="Otogi.ApiClients.ApiException">A server side error occurred.</exception>
        public async System.Threading.Tasks.Task<SwaggerResponse<bool>> PostFriendAcceptAsync(int targetUUserId, System.Threading.CancellationToken cancellationToken)
        {
            System.Text.StringBuilder urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/UFriendRequest/Accept/{targetUUserId}");
            urlBuilder_.Replace("{targetUUserId}", System.Uri.EscapeDataString(ConvertToString(targetUUserId, System.Globalization.CultureInfo.InvariantCulture)));

            var method = BestHTTP.HTTPMethods.Post;
            
            var state = new RequestState
            {
                RequestStartedAt = DateTime.UtcNow,
                Method = method,
                Url = urlBuilder_.ToString()
            };
            var parameters = new RequestParameters
            {
                ApproximateSize = default(long?),
                AuthToken = Token
            };
            byte[] content = null;
            #pragma warning restore 1591

            RaiseOnRequest();
            
            var report = await NetworkConnectionManager.MakeRequest(state.Url, method,
                content, parameters, RequestOptions.None).ToTask();
            

            var response = report.request.Response;
            RaiseOnResponse(report.request, state, response);
            
            var objectResponse_ = Newtonsoft.Json.JsonConvert.DeserializeObject<bool>(response.DataAsText);
            return new SwaggerResponse<bool>(response.StatusCode.ToString(), response.Headers, objectResponse_);
        }

        /// <summary>
        /// Uフレンドの申請をコールします
        /// </summary>
        /// <returns>送りに成功したか</returns>
        /// <exception cref="Otogi.ApiClients.ApiException">A server side error occurred.</exception>
        public System.Threading.Tasks.Task<SwaggerResponse<bool>> PostCreateAsync(System.Collections.Generic.IEnumerable<int> userId)
        {
            return PostCreateAsync(userId, System.Threading.CancellationToken.None);
        }

        /// <summary>
        /// Uフレンドの申請をコールします
        /// </summary>
        /// <returns>送りに成功したか</returns>
        /// <exception cref="Otogi.ApiClients.ApiException">A server side error occurred.</exception>
        public async System.Threading.Tasks.Task<SwaggerResponse<bool>> PostCreateAsync(System.Collections.Generic.IEnumerable<int> userId, System.Threading.CancellationToken cancellationToken)
        {
            System.Text.StringBuilder urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/UFriendRequest/Create?");
            if (userId != null)
            {
                foreach (var item_ in userId) { urlBuilder_.Append("userId=").Append(System.Uri.EscapeDataString(ConvertToString(item_, System.Globalization.CultureInfo.InvariantCulture))).Append("&"); }
            }
            urlBuilder_.Length--;

            var method = BestHTTP.HTTPMethods.Post;
            
            var state = new RequestState
            {
                RequestStartedAt = DateTime.UtcNow,
                Method = method,
                Url = urlBuilder_.ToString()
            };
            var parameters = new RequestParameters
            {
                ApproximateSize = default(long?),
                AuthToken = Token
            };
            byte[] content = null;
            RaiseOnRequest();

            var report = await NetworkConnectionManager.MakeRequest(state.Url,
                method, content, parameters, RequestOptions.None).ToTask();
            #pragma warning restore 1591
            

            var response = report.request.Response;
            RaiseOnResponse(report.request, state, response);

            var objectResponse_ = Newtonsoft.Json.JsonConvert.DeserializeObject<bool>(response.DataAsText);
            return new SwaggerResponse<bool>(response.StatusCode.ToString(), response.Headers, objectResponse_);
        }

        /// <summary>
        /// Uフレンドの申請をコールします
        /// </summary>
        /// <returns>送りに成功したか</returns>
        /// <exception cref="Otogi.ApiClients.ApiException">A server side error occurred.</exception>
        public System.Threading.Tasks.Task<SwaggerResponse<bool>> PostCreate2Async(int targetUUserId)
        {
            return PostCreate2Async(targetUUserId, System.Threading.CancellationToken.None);
        }

        /// <summary>
        /// Uフレンドの申請をコールします
        /// </summary>
        /// <returns>送りに成功したか</returns>
        /// <exception cref="Otogi.ApiClients.ApiException">A server side error occurred.</exception>
        public async System.Threading.Tasks.Task<SwaggerResponse<bool>> PostCreate2Async(int targetUUserId, System.Threading.CancellationToken cancellationToken)
        {
            System.Text.StringBuilder urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/UFriendRequest/Create/{targetUUserId}");
            urlBuilder_.Replace("{targetUUserId}", System.Uri.EscapeDataString(ConvertToString(targetUUserId, System.Globalization.CultureInfo.InvariantCulture)));
            

            var parameters = new RequestParameters
            {
                ApproximateSize = default(long?),
                AuthToken = Token
            };

            var method = BestHTTP.HTTPMethods.Post;
            
            var state = new RequestState
            {
                RequestStartedAt = DateTime.UtcNow,
                Method = method,
                Url = urlBuilder_.ToString()
            };
            byte[] content = null;
            RaiseOnRequest();

            var report = await NetworkConnectionManager.MakeRequest(state.Url,
                method, content, parameters, RequestOptions.None).ToTask();
            #pragma warning restore 1591

            
            var response = report.request.Response;
            RaiseOnResponse(report.request, state, response);

            var objectResponse_ = Newtonsoft.Json.JsonConvert.DeserializeObject<bool>(response.DataAsText);
            return new SwaggerResponse<bool>(response.StatusCode.ToString(), response.Headers, objectResponse_);
        }

        /// <summary>
        /// Uフレンドブロックリクエスト 成功したらtrue
        /// </summary>
        /// <exception cref="Otogi.ApiClients.ApiException">A server side error occurred.</exception>
        public System.Threading.Tasks.Task<SwaggerResponse<bool>> DenyFriendRequestsAsync(System.Collections.Generic.IEnumerable<int> targetUUserIds)
        {
            return DenyFriendRequestsAsync(targetUUserIds, System.Threading.CancellationToken.None);
        }

        /// <summary>
        /// Uフレンドブロックリクエスト 成功したらtrue
        /// </summary>
        /// <exception cref="Otogi.ApiClients.ApiException">A server side error occurred.</exception>
        public async System.Threading.Tasks.Task<SwaggerResponse<bool>> DenyFriendRequestsAsync(System.Collections.Generic.IEnumerable<int> targetUUserIds, System.Threading.CancellationToken cancellationToken)
        {
            System.Text.StringBuilder urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/UFriendRequest/deny");

            var method = BestHTTP.HTTPMethods.Post;
            
            var state = new RequestState
            {
                RequestStartedAt = DateTime.UtcNow,
                Method = method,
                Url = urlBuilder_.ToString()
            };
            var parameters = new RequestParameters
            {
                ApproximateSize = default(long?),
                AuthToken = Token
            };

            byte[] content = System.Text.Encoding.UTF8.GetBytes(Newtonsoft.Json.JsonConvert.SerializeObject(targetUUserIds, jsonSerializerSettings.Value));
            #pragma warning restore 1591

            RaiseOnRequest();
            
            var report = await NetworkConnectionManager.MakeRequest(state.Url,
                method, content, parameters, RequestOptions.None).ToTask();

            var response = report.request.Response;
            RaiseOnResponse(report.request, state, response);

            var objectResponse_ = Newtonsoft.Json.JsonConvert.DeserializeObject<bool>(response.DataAsText);
            return new SwaggerResponse<bool>(response.StatusCode.ToString(), response.Headers, objectResponse_);
        }

        /// <summary>
        /// targetUUserIdsで指定したユーザーのUフレンド申請をacceptする
        /// </summary>
        /// <returns>
        /// accept実行後のフレンド情報。（targetUUserIdsで指定したユーザー分の情報が返ってきます。）
        /// </returns>
        /// <exception cref="Otogi.ApiClients.ApiException">A server side error occurred.</exception>
        public System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<AcceptFriendResult>>> AcceptFriendRequestsAsync(System.Collections.Generic.IEnumerable<int> targetUUserIds)
        {
            return AcceptFriendRequestsAsync(targetUUserIds, System.Threading.CancellationToken.None);
        }

        /// <summary>
        /// targetUUserIdsで指定したユーザーのUフレンド申請をacceptする
        /// </summary>
        /// <returns>
        /// accept実行後のフレンド情報。（targetUUserIdsで指定したユーザー分の情報が返ってきます。）
        /// </returns>
        /// <exception cref="Otogi.ApiClients.ApiException">A server side error occurred.</exception>
        public async System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<AcceptFriendResult>>> AcceptFriendRequestsAsync(System.Collections.Generic.IEnumerable<int> targetUUserIds, System.Threading.CancellationToken cancellationToken)
        {
            System.Text.StringBuilder urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/UFriendRequest/accept");
            

            var method = BestHTTP.HTTPMethods.Post;
            var state = new RequestState
            {
                RequestStartedAt = DateTime.UtcNow,
                Method = method,
                Url = urlBuilder_.ToString()
            };
            var parameters = new RequestParameters
            {
                ApproximateSize = default(long?),
                AuthToken = Token
            };

            byte[] content = System.Text.Encoding.UTF8.GetBytes(Newtonsoft.Json.JsonConvert.SerializeObject(targetUUserIds, jsonSerializerSettings.Value));
            #pragma warning restore 1591

            RaiseOnRequest();
            
            
            var report = await NetworkConnectionManager.MakeRequest(state.Url, method,
                content, parameters, RequestOptions.None).ToTask();

            var response = report.request.Response;
            RaiseOnResponse(report.request, state, response);

            var objectResponse_ = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.List<AcceptFriendResult>>(response.DataAsText);
            return new SwaggerResponse<System.Collections.Generic.List<AcceptFriendResult>>(response.StatusCode.ToString(), response.Headers, objectResponse_);
        }

    #region Utilities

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
                return string.Join(",", System.Linq.Enumerable.Select(array, o => ConvertToString(o, cultureInfo)));
            }
            
            return System.Convert.ToString(value, cultureInfo);
        }
    }
}
#endregion
