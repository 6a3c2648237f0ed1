/*
 * Lazily created singleton that builds and caches one API client per client type and counts
 * requests in flight across all of them. Each new client gets the current access token and network
 * manager, and its OnRequest and OnResponse events are wired to the counter handlers. The counter
 * drives two observables: OnBeginRequest fires when the count leaves zero and OnAllRequestFinished
 * fires when it returns to zero. UpdateAccessToken pushes a new token into every cached client.
 * The network manager is copied only when a client is created, so setting it later does not reach
 * clients that already exist.
 */
using System;
using System.Collections.Generic;
using UniRx;
using UnityEngine;

namespace Otogi.ApiClients
{
    /// <summary>
    /// 通信生成元
    /// </summary>
    public class OtogiApiClientCreator
    {
        private static readonly Lazy<OtogiApiClientCreator> instance =
            new Lazy<OtogiApiClientCreator>(() => new OtogiApiClientCreator());

        public static OtogiApiClientCreator Instance => instance.Value;

        private int activeRequestCount;

        /// <summary>
        /// One instance per concrete client type, keyed by its Type.
        /// </summary>
        private readonly Dictionary<Type, OtogiApiClientBase> apiClients = new Dictionary<Type, OtogiApiClientBase>();
        private object locker = new object();

        private Subject<Unit> onBeginRequest = new Subject<Unit>();
        private Subject<Unit> onAllRequestFinished = new Subject<Unit>();

        private OtogiApiClientCreator()
        {
        }

        public IObservable<Unit> OnBeginRequest => onBeginRequest.AsObservable();
        public IObservable<Unit> OnAllRequestFinished => onAllRequestFinished.AsObservable();

        public string AccessToken { get; private set; }

        public INetworkConnectionManager NetworkConnectionManager { get; set; }

        /// <summary>
        /// 各つAPI通信クラスを生成・取得
        /// </summary>
        public T GetApiClient<T>() where T : OtogiApiClientBase, new()
        {
            var apiClientType = typeof(T);

            // Only the first call for a type creates and wires a client, so its event handlers are
            // attached once. Later calls return that same instance.
            if (!apiClients.ContainsKey(apiClientType))
            {
                var newApiClient = new T();
                newApiClient.Token = AccessToken;
                newApiClient.NetworkConnectionManager = NetworkConnectionManager;

                newApiClient.OnRequest += Client_OnPrepareRequest;
                newApiClient.OnResponse += Client_OnProcessResponseData;

                apiClients.Add(apiClientType, newApiClient);
            }

            return apiClients[apiClientType] as T;
        }

        public void UpdateAccessToken(string token)
        {
            AccessToken = token;
            foreach (var client in apiClients.Values)
            {
                client.Token = AccessToken;
            }
        }

        private void Client_OnPrepareRequest()
        {
            // Logs the value the count will have after the increment inside the lock.
            Debug.Log($"+ Client_OnPrepareRequest activeRequestCount={activeRequestCount + 1}");
            lock (locker)
            {
                // Two overlapping requests, for example: the first moves 0 to 1 and emits begin,
                // the second moves 1 to 2 and emits nothing. Their responses move 2 to 1 and then
                // 1 to 0, and only the last one emits all finished.
                if (activeRequestCount == 0)
                {
                    onBeginRequest.OnNext(Unit.Default);
                }

                activeRequestCount++;
            }
        }

        private void Client_OnProcessResponseData()
        {
            lock (locker)
            {
                activeRequestCount--;
                Debug.Log($"- Client_OnProcessResponseData activeRequestCount={activeRequestCount}");

                if (activeRequestCount == 0)
                {
                    onAllRequestFinished.OnNext(Unit.Default);
                }
            }
        }
    }
}
