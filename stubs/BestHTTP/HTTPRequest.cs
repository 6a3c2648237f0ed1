// Stand-in for BestHTTP's HTTPRequest (not the real library): sends the request over System.Net.Http
// (to OTOGI_SERVER when set) and runs its callback on the main loop. A coroutine may yield it and a task may await it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine.StandIn;

namespace BestHTTP
{
    public delegate void OnRequestFinishedDelegate(HTTPRequest originalRequest, HTTPResponse response);
    public delegate void OnDownloadProgressDelegate(HTTPRequest originalRequest, long downloaded, long downloadLength);

    public enum HTTPRequestStates
    {
        Initial,
        Processing,
        Finished,
        Error,
        Aborted,
        ConnectionTimedOut,
        TimedOut,
    }

    public class HTTPRequest : IEnumerator
    {
        private static readonly HttpClient Client = new HttpClient();
        private readonly Dictionary<string, string> headers = new Dictionary<string, string>();
        private CancellationTokenSource abort;
        private TaskCompletionSource<HTTPRequest> done;

        public HTTPRequest(Uri uri, HTTPMethods methodType) : this(uri, methodType, true, false, null) { }

        public HTTPRequest(Uri uri, HTTPMethods methodType, bool isKeepAlive, bool disableCache, OnRequestFinishedDelegate callback)
        {
            Uri = uri;
            MethodType = methodType;
            IsKeepAlive = isKeepAlive;
            DisableCache = disableCache;
            Callback = callback;
        }

        public Uri Uri { get; }
        public HTTPMethods MethodType { get; }
        public bool IsKeepAlive { get; set; }
        public bool DisableCache { get; set; }
        /// <summary>
        /// UseStreaming and StreamFragmentSize, like IsKeepAlive and DisableCache, are only stored
        /// in this stub: Run reads the whole body in one call, while BestHTTP uses them to stream
        /// the body in fragments, keep connections open and cache responses.
        /// </summary>
        public bool UseStreaming { get; set; }
        public int StreamFragmentSize { get; set; }
        public byte[] RawData { get; set; }
        public object Tag { get; set; }
        public OnRequestFinishedDelegate Callback { get; set; }
        public OnDownloadProgressDelegate OnProgress { get; set; }
        public HTTPRequestStates State { get; private set; }
        public HTTPResponse Response { get; private set; }
        public Exception Exception { get; private set; }

        public void SetHeader(string name, string value) => headers[name] = value;

        /// <summary>Starts the request (again, after an error); the callback runs on the main loop when it ends.</summary>
        public HTTPRequest Send()
        {
            abort = new CancellationTokenSource();
            done = new TaskCompletionSource<HTTPRequest>();
            Response = null;
            Exception = null;
            State = HTTPRequestStates.Processing;
            _ = Run(abort);
            return this;
        }

        public void Abort()
        {
            if (State >= HTTPRequestStates.Finished) return;
            abort?.Cancel();
            Finish(HTTPRequestStates.Aborted, null, null);
        }

        private async Task Run(CancellationTokenSource cancel)
        {
            try
            {
                var message = new HttpRequestMessage(new HttpMethod(MethodType.ToString().ToUpperInvariant()), ServerRedirect.Apply(Uri));
                if (RawData != null) message.Content = new ByteArrayContent(RawData);
                foreach (var header in headers)
                    if (!message.Headers.TryAddWithoutValidation(header.Key, header.Value))
                        message.Content?.Headers.TryAddWithoutValidation(header.Key, header.Value);

                using var answer = await Client.SendAsync(message, cancel.Token).ConfigureAwait(false);
                var data = await answer.Content.ReadAsByteArrayAsync(cancel.Token).ConfigureAwait(false);
                var received = answer.Headers.Concat(answer.Content.Headers)
                    .ToDictionary(h => h.Key, h => h.Value.ToList(), StringComparer.OrdinalIgnoreCase);
                var response = new HTTPResponse((int)answer.StatusCode, received, data);
                Player.Post(() =>
                {
                    if (cancel.IsCancellationRequested) return;
                    // Progress is reported only once, at the end, with the full length as both
                    // counts; BestHTTP reports it repeatedly as the download goes on.
                    OnProgress?.Invoke(this, data.Length, data.Length);
                    Finish(HTTPRequestStates.Finished, response, null);
                });
            }
            catch (Exception e)
            {
                var state = e is TaskCanceledException ? HTTPRequestStates.TimedOut : HTTPRequestStates.Error;
                var cause = e is HttpRequestException && e.InnerException != null ? e.InnerException : e;
                Player.Post(() =>
                {
                    if (!cancel.IsCancellationRequested) Finish(state, null, cause);
                });
            }
        }

        private void Finish(HTTPRequestStates state, HTTPResponse response, Exception exception)
        {
            State = state;
            Response = response;
            Exception = exception;
            try { Callback?.Invoke(this, response); }
            finally { done.TrySetResult(this); }
        }

        public TaskAwaiter<HTTPRequest> GetAwaiter() => done.Task.GetAwaiter();

        // A coroutine that yields the request waits until it has ended.
        public bool MoveNext() => State < HTTPRequestStates.Finished;
        public object Current => null;
        public void Reset() { }
    }
}
