/*
 * Shared base for API clients: it holds a token and a network connection manager, and gives
 * subclasses hooks that raise OnRequest before a request and OnResponse after one, the latter
 * first logging the URL, status code and response body.
 */
using System;
using System.Collections.Generic;
using BestHTTP;
using UnityEngine;

namespace Otogi.ApiClients
{
    public class OtogiApiClientBase
    {
        public event Action OnRequest;
        public event Action OnResponse;
        /// <summary>
        /// Read again from EnvironmentManager on every access, so a change of environment applies
        /// to the next request.
        /// </summary>
        public string BaseUrl => EnvironmentManager.Instance.GetApiBaseUrl();
        public string Token { get; set; }

        public INetworkConnectionManager NetworkConnectionManager { get; set; }

        // リクエストの完了を取りこぼさないように保持しておく
        private HashSet<HTTPRequest> requestHashSet = new HashSet<HTTPRequest>();

        protected virtual void RaiseOnRequest()
        {
            OnRequest?.Invoke();
        }

        protected virtual void RaiseOnResponse(
            HTTPRequest httpRequest,
            RequestState requestState,
            HTTPResponse httpResponse)
        {
            Debug.Log(
                $"ProcessResponseData:url={requestState.Url}, statucCode={httpResponse.StatusCode} responseData={httpResponse.DataAsText}");

            OnResponse?.Invoke();
        }
    }
}
