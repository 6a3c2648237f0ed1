/*
 * Runs every HTTP request the game makes and turns server and network outcomes into UI state and
 * forced returns to the title screen. MakeRequest builds a request and registers it in a shared
 * list guarded by a reader-writer lock, and Update drives each entry through New, Active and Retry
 * once per frame. As each entry moves on, progress reports go to the caller's observer. Finished
 * responses pass through HandleResponse, which can push a reason into a subject. A throttled
 * pipeline built in Start turns that reason into a dialog and a title transition, and
 * DelayForcedTransitions can buffer those reasons until a scope ends.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading;
using BestHTTP;
using DG.Tweening;
using UniRx;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Otogi
{
    public class NetworkConnectionManager : SingletonMonoBehaviour<NetworkConnectionManager>, INetworkConnectionManager
    {
        /// <summary>
        /// Only messages at or above the current logLevel are written by Log; the field defaults to
        /// Verbose, so everything is logged unless it is changed.
        /// </summary>
        private enum LogLevel
        {
            Verbose = 0,
            Info = 1,
            Error = 2,
        }

        /// <summary>
        /// Each value picks the dialog shown in TransitionToTitle before the game returns to the
        /// title scene.
        /// </summary>
        private enum TitleTransitionReason
        {
            BadToken,
            Maintenance,
            NewDay,
            ServerError,
            NetworkError,
            NewVersion,
            NewAssets,
        }

        /// <summary>
        /// New entries are sent on their first Update, Active entries are polled each frame, and
        /// Retry entries wait for retryAfter and are then sent again.
        /// </summary>
        private enum RequestStates
        {
            New,
            Active,
            Retry
        }

        [Flags]
        private enum ViewStates
        {
            None = 0,
            NoConneciton = 1 << 0,
            Downloading = 1 << 1,
        }

        /// <summary>
        /// Per-request bookkeeping kept in the shared list and also stored in the HTTP request's
        /// Tag, so library callbacks can find it.
        /// </summary>
        private class Request
        {
            public RequestStates state;
            public HTTPRequest httpRequest;
            public IObserver<RequestProgressReport> observer;
            /// <summary>
            /// Null when no retry is pending; a null value compares as not later than now, so a
            /// Retry entry with no time is resent at once.
            /// </summary>
            public DateTime? retryAfter;
            public bool allowRetry;
            public int retryCount;
            /// <summary>
            /// Set by SetupRetry and never cleared here, so the no-connection icon stays while this
            /// request is still in the list.
            /// </summary>
            public bool hasConnectivityIssues;
            /// <summary>
            /// Non-null only for requests made with ShowProgress; the same object is also held in
            /// displayProgressDownloads.
            /// </summary>
            public DownloadProgress progress;
            /// <summary>
            /// Times come from Time.realtimeSinceStartup in seconds; startedAt stays zero until the
            /// request is first seen in Processing.
            /// </summary>
            public float startedAt;
            public float queuedAt;
            public float finishedAt;
            public bool showMiniProgress;
        }

        /// <summary>
        /// Byte counts shared between one request and the aggregate progress bar.
        /// </summary>
        private class DownloadProgress
        {
            public long downloaded;
            public long total;
        }

        private const int UnauthorizedHttpStatusCode = 401;
        private const int ServiceUnavailableHttpStatusCode = 503;
        private const int InternalServerErrorHttpStatusCode = 500;
        private const string ServerAssetBundleVersionHeaderName = "X-OtogiSp-AssetsVersion";
        private const string ClientVersionHeaderName = "X-OtogiSp-ClientVersion";
        [SerializeField] private GameObject noConnectionIcon;
        [SerializeField] private AnimatedProgress progress;
        [SerializeField] private GameObject progressContainer;
        [SerializeField] private GameObject touchBlock;
        [SerializeField] private TextAsset clientVersionAsset;
        private Tweener noConnectionIconAnimation;
        /// <summary>
        /// Guards the requests list: MakeRequest takes the write lock from any subscribing thread,
        /// and Update takes an upgradeable read lock on the main thread.
        /// </summary>
        private ReaderWriterLockSlim requestsLock = new ReaderWriterLockSlim();
        /// <summary>
        /// Guards displayProgressDownloads, which MakeRequest and Update both touch.
        /// </summary>
        private object locker = new object();
        private List<Request> requests = new List<Request>();
        private List<DownloadProgress> displayProgressDownloads = new List<DownloadProgress>();
        /// <summary>
        /// retryCount is incremented before the check, so a request is retried at most 29 times and
        /// gives up on its 30th timeout or socket failure.
        /// </summary>
        private const int MaxRetryCount = 30;
        private ViewStates currentViewState;
        /// <summary>
        /// Server date, shifted by timezoneOffset, of the last day seen; null until the first
        /// response with a Date header.
        /// </summary>
        private DateTimeOffset? today;
        private TimeSpan timezoneOffset = TimeSpan.FromHours(9.0);
        private int clientVersion = 0;
        /// <summary>
        /// Reasons pushed here feed the pipeline built in Start; SetupDelayForcedTransitions can
        /// swap in a replay buffer.
        /// </summary>
        private ISubject<TitleTransitionReason> forceTitleTransition = new Subject<TitleTransitionReason>();
        /// <summary>
        /// Holds the live subject while a delay is active, so it can be restored later.
        /// </summary>
        private ISubject<TitleTransitionReason> delayedTitleTransition;
        private IDisposable delayDisposable;
        private LogLevel logLevel;
        private bool assetBundleVersionCheckEnabled;

        internal void ResetToday()
        {
            // With MinValue, the next non-battle response whose Date header parses will count as a
            // new day and force a NewDay transition.
            today = DateTimeOffset.MinValue;
        }

        public string ClientVersionAsset => this.clientVersionAsset.text;

        public void EnableAssetBundleVersionCheck() => this.assetBundleVersionCheckEnabled = true;

        public void DisableAssetBundleVersionCheck() => this.assetBundleVersionCheckEnabled = false;

        private void OnDestroy()
        {
            requestsLock.Dispose();
        }

        private void Start()
        {
            // Builds a looping fade-in/out tween for the icon and pauses it; UpdateViewState
            // restarts or pauses it as the icon is shown or hidden.
            noConnectionIconAnimation = noConnectionIcon.GetComponent<Image>().DOFade(1F, 1F).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo).Pause();

            // ThrottleFirst keeps only the first reason in any ten-second window, so a burst of
            // failed requests shows a single dialog; each kept reason then waits half a second
            // before its dialog.
            forceTitleTransition
                .ThrottleFirst(TimeSpan.FromSeconds(10F))
                .SelectMany(reason => Observable.Timer(TimeSpan.FromSeconds(0.5)).Select(_ => reason))
                .SelectMany(reason => TransitionToTitle(reason))
                .Subscribe()
                .AddTo(this);

            // Without an asset clientVersion stays 0, so any positive server client version in a
            // response triggers NewVersion.
            if (clientVersionAsset != null)
            {
                if (!int.TryParse(clientVersionAsset.text, out clientVersion))
                {
                    throw new ArgumentException("Client version is incorrect");
                }
            }
        }

#pragma warning disable CS0219
        private void Update()
        {
            // Skips the whole frame if the lock cannot be taken within 10 ms; the list is then
            // processed next frame.
            if (!requestsLock.TryEnterUpgradeableReadLock(TimeSpan.FromMilliseconds(10)))
            {
                return;
            }

            var hasValidDownloads = false;
            var hasConnectivityIssues = false;

            try
            {
                var cleanupList = new List<Request>();
                // Iterates a copy, so the list can change during the loop without breaking
                // enumeration.
                foreach (var request in requests.ToArray())
                {
                    var doCleanup = false;
                    switch (request.state)
                    {
                        case RequestStates.New:
                            ProcessNewRequest(request);
                            break;
                        case RequestStates.Active:
                            if (ProcessActiveRequest(request))
                            {
                                doCleanup = true;
                                cleanupList.Add(request);
                            }
                            break;
                        case RequestStates.Retry:
                            ProcessRetryRequest(request);
                            break;
                    }

                    // A request marked for cleanup this frame no longer counts as downloading or
                    // as having connectivity issues.
                    if (!doCleanup && request.progress != null)
                    {
                        hasValidDownloads = true;
                    }

                    if (!doCleanup && request.hasConnectivityIssues)
                    {
                        hasConnectivityIssues = true;
                    }
                }

                // The write lock can be taken while the upgradeable read lock is held; finished
                // entries are removed only in this batch after the loop.
                if (cleanupList.Count > 0)
                {
                    requestsLock.EnterWriteLock();
                    try
                    {
                        foreach (var request in cleanupList)
                        {
                            requests.Remove(request);
                        }
                    }
                    finally
                    {
                        requestsLock.ExitWriteLock();
                    }
                }
            }
            finally
            {
                requestsLock.ExitUpgradeableReadLock();
            }

            if (hasConnectivityIssues)
            {
                AddViewState(ViewStates.NoConneciton);
            }
            else
            {
                RemoveViewState(ViewStates.NoConneciton);
            }

            // Finished downloads stay in displayProgressDownloads until no live request has
            // progress, so the bar sums a whole batch. For example, a finished 100-byte download
            // and a 300-byte one at 150 bytes show 250 of 400.
            lock (locker)
            {
                if (displayProgressDownloads.Count == 0)
                {
                    return;
                }

                if (hasValidDownloads)
                {
                    UpdateTargetProgressValue(displayProgressDownloads);
                }
                else
                {
                    // Once every tracked download is gone, the list is emptied and the bar is
                    // hidden and reset, so the next batch starts from zero.
                    displayProgressDownloads.Clear();
                    RemoveViewState(ViewStates.Downloading);
                    progress.ResetProgress();
                }
            }
        }
#pragma warning restore CS0219
        private void AddViewState(ViewStates state)
        {
            // Does nothing if the flag is already set, so the view refresh and log run only on
            // real changes.
            if (currentViewState.HasFlag(state))
            {
                return;
            }

            Debug.Log($"Add view state {state}");

            currentViewState |= state;
            UpdateViewState();
        }

        private void RemoveViewState(ViewStates state)
        {
            if (!currentViewState.HasFlag(state))
            {
                return;
            }

            Debug.Log($"Remove view state {state}");

            currentViewState &= ~state;
            UpdateViewState();
        }

        private void UpdateViewState()
        {
            // The bar appears only after 500 ms and only if Downloading is still set then, so
            // short downloads never flash it; the touch blocker is updated in the same delayed
            // callback.
            if (currentViewState.HasFlag(ViewStates.Downloading))
            {
                if (!progressContainer.activeSelf)
                {
                    Observable.Timer(TimeSpan.FromMilliseconds(500)).Take(1).Subscribe(_ =>
                    {
                        Debug.Log("Try show downloading bar");
                        if (currentViewState.HasFlag(ViewStates.Downloading))
                        {
                            progressContainer.SetActive(true);
                        }

                        touchBlock.SetActive(currentViewState != ViewStates.None);
                    });
                }
            }
            else
            {
                progressContainer.SetActive(false);
                touchBlock.SetActive(currentViewState != ViewStates.None);
            }

            var noConnectionVisible = currentViewState.HasFlag(ViewStates.NoConneciton);
            // The icon, its animation and the touch blocker change only when the icon's visibility
            // actually changes.
            if (noConnectionVisible != noConnectionIcon.activeSelf)
            {
                noConnectionIcon.SetActive(currentViewState.HasFlag(ViewStates.NoConneciton));
                if (noConnectionVisible)
                {
                    noConnectionIconAnimation.Restart();
                }
                else
                {
                    noConnectionIconAnimation.Pause();
                }

                touchBlock.SetActive(currentViewState != ViewStates.None);
            }
        }

        /// <summary>
        /// Sums every tracked download, including finished ones, whose downloaded value equals
        /// their total.
        /// </summary>
        private void UpdateTargetProgressValue(List<DownloadProgress> displayProgressDownloads)
        {
            long total = 0;
            long downloaded = 0;
            foreach (var download in displayProgressDownloads)
            {
                total += download.total;
                downloaded += download.downloaded;
            }

            progress.UpdateProgress(downloaded, total);
        }

        private void ProcessRetryRequest(Request request)
        {
            // Waits until retryAfter has passed; SetupRetry sets it one second ahead.
            if (request.retryAfter > DateTime.UtcNow)
            {
                return;
            }

            request.retryAfter = null;
            request.state = RequestStates.Active;
            request.httpRequest.Send();
        }

        private void ProcessNewRequest(Request request)
        {
            // Sends the request, marks it Active and reports Queued at progress 0; queuedAt is
            // taken here for the timing log.
            Log(LogLevel.Info, $"New request. Url = {request.httpRequest.Uri}");
            request.httpRequest.Send();
            request.state = RequestStates.Active;
            if (request.showMiniProgress)
            {
                AddViewState(ViewStates.Downloading);
            }

            request.queuedAt = Time.realtimeSinceStartup;
            request.observer.OnNext(new RequestProgressReport() { type = ReportTypes.Queued, progress = 0F, request = request.httpRequest });
        }

        private string GetTimingsString(Request request)
        {
            // Each interval is rounded to three decimal places of seconds and then scaled to
            // milliseconds; for example, startedAt 1.25 and queuedAt 1.0 give a queue time of
            // 250ms.
            var queueingTimeInMs = Math.Round(request.startedAt - request.queuedAt, 3) * 1000;
            var requestTimeInMs = Math.Round(request.finishedAt - request.startedAt, 3) * 1000;
            var totalTimeInMs = Math.Round(request.finishedAt - request.queuedAt, 3) * 1000;

            return $"q: {queueingTimeInMs}ms d: {requestTimeInMs}ms t: {totalTimeInMs}ms";
        }

        #pragma warning disable CS0219
        /// <summary>
        /// Returns true when the entry is finished and must be removed from the list; false keeps
        /// it for the next frame, including after a retry is scheduled.
        /// </summary>
        private bool ProcessActiveRequest(Request request)
        {
            var state = request.httpRequest.State;

            switch (state)
            {
                case HTTPRequestStates.Finished:
                    if (request.progress != null)
                    {
                        // Forces the download to look complete so the aggregate bar reaches full
                        // for this request.
                        request.progress.downloaded = request.progress.total;
                    }

                    // A request never observed in Processing gets its start set to now, which
                    // makes its request time zero.
                    if (request.startedAt == 0)
                    {
                        request.startedAt = Time.realtimeSinceStartup;
                    }
                    request.finishedAt = Time.realtimeSinceStartup;

                    Log(LogLevel.Info, $"Request finished. Url = {request.httpRequest.Uri} Status = {request.httpRequest.Response.StatusCode} ({GetTimingsString(request)})");

                    // HandleResponse returns true when it has queued a forced transition; then the
                    // caller gets no Done report, only completion.
                    if (!HandleResponse(request.httpRequest.Response))
                    {
                        // In streaming mode a final Fragment report goes out before Done.
                        if (request.httpRequest.UseStreaming)
                        {
                            request.observer.OnNext(new RequestProgressReport() { type = ReportTypes.Fragment, request = request.httpRequest });
                        }
                        request.observer.OnNext(new RequestProgressReport() { type = ReportTypes.Done, progress = 1F, request = request.httpRequest });
                    }
                    request.observer.OnCompleted();
                    return true;
                case HTTPRequestStates.Error:
                    if (request.httpRequest.Exception != null)
                    {
                        // Only socket and IO failures are retried; any other exception is treated
                        // as a server error.
                        if (request.httpRequest.Exception is SocketException || request.httpRequest.Exception is System.IO.IOException)
                        {
                            Log(LogLevel.Error, $"Error type: {request.httpRequest.Exception.GetType()}");
                            var retry = SetupRetry(request);
                            if (!retry)
                            {
                                // Retries are exhausted or not allowed, so a network-error
                                // transition is queued and the caller gets Failed and then
                                // completion.
                                forceTitleTransition.OnNext(TitleTransitionReason.NetworkError);
                                request.finishedAt = Time.realtimeSinceStartup;
                                Log(LogLevel.Error, $"Request failed. Url = {request.httpRequest.Uri}");
                                request.observer.OnNext(new RequestProgressReport() { type = ReportTypes.Failed, request = request.httpRequest });
                                request.observer.OnCompleted();
                                return true;
                            }

                            return false;
                        }

                        Log(LogLevel.Error, $"Request failed. Url = {request.httpRequest.Uri} Exception = {request.httpRequest.Exception.Message}");
                    }

                    // Also reached when the Error state has no exception, in which case OnError
                    // receives null.
                    forceTitleTransition.OnNext(TitleTransitionReason.ServerError);
                    request.observer.OnError(request.httpRequest.Exception);
                    request.observer.OnCompleted();
                    return true;
                // Aborted requests, such as ones disposed through MakeRequest's disposable,
                // complete quietly with no report.
                case HTTPRequestStates.Aborted:
                    request.observer.OnCompleted();
                    return true;
                case HTTPRequestStates.TimedOut:
                case HTTPRequestStates.ConnectionTimedOut:
                    var result = SetupRetry(request);
                    if (!result)
                    {
                        forceTitleTransition.OnNext(TitleTransitionReason.NetworkError);
                        request.observer.OnCompleted();
                        return true;
                    }

                    return false;
                // Updated on each frame the request is seen processing, so startedAt ends at the
                // last such frame.
                case HTTPRequestStates.Processing:
                    request.startedAt = Time.realtimeSinceStartup;
                    break;
            }
            return false;
        }
#pragma warning restore CS0219
        /// <summary>
        /// Returns true if the request was switched to Retry with a one-second delay and a Retry
        /// report was sent; false means the caller must finish it.
        /// </summary>
        private bool SetupRetry(Request request)
        {
            if (request.allowRetry)
            {
                request.retryCount++;
                if (request.retryCount < MaxRetryCount)
                {
                    request.retryAfter = DateTime.UtcNow.AddSeconds(1);
                    request.state = RequestStates.Retry;
                    request.hasConnectivityIssues = true;
                    request.observer.OnNext(new RequestProgressReport() { type = ReportTypes.Retry, request = request.httpRequest });
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// GET with no body; it forwards to the general overload.
        /// </summary>
        public IObservable<RequestProgressReport> MakeRequest(string url, RequestParameters parameters = null, RequestOptions options = RequestOptions.None)
        {
            return MakeRequest(url, HTTPMethods.Get, null, parameters, options);
        }

        public IObservable<RequestProgressReport> MakeRequest(string url, HTTPMethods method, byte[] payload, RequestParameters parameters = null, RequestOptions options = RequestOptions.None)
        {
            // A cold observable: each subscription builds and registers its own HTTP request, and
            // nothing is sent until Update sees it.
            return Observable.Create<RequestProgressReport>(observer =>
            {
                var httpRequest = new HTTPRequest(new Uri(url), method);
                httpRequest.IsKeepAlive = true;

                // The cache is used only when UseCache is requested; Streaming below turns it off
                // again.
                httpRequest.DisableCache = !options.HasFlag(RequestOptions.UseCache);

                if (parameters != null)
                {
                    if (!string.IsNullOrWhiteSpace(parameters.AuthToken))
                    {
                        httpRequest.SetHeader("token", parameters.AuthToken);
                    }

                    if (parameters.CustomHeaders != null)
                    {
                        foreach (var customHeader in parameters.CustomHeaders)
                        {
                            httpRequest.SetHeader(customHeader.Key, customHeader.Value);
                        }
                    }
                }

                httpRequest.SetHeader("Accept", "application/Json");
                // The X-Client-Name header is set for two platform values only; other platforms
                // send none.
                switch (EnvironmentManager.Instance.Platform)
                {
                    case Constant.OtogiPlatform.TorvatraAndroid:
                        httpRequest.SetHeader("X-Client-Name", "SP");
                        break;
                    case Constant.OtogiPlatform.TorvatraEmulator:
                        httpRequest.SetHeader("X-Client-Name", "Emulator");
                        break;
                }

                if (EnvironmentManager.Instance.IsDebugModeOn)
                {
                    httpRequest.SetHeader("X-DebugPassword", "DEBUG_PASSWORD_PLACEHOLDER");
                }

                // A body and JSON content type are attached only for POST or PUT with a non-null
                // payload; other methods ignore the payload.
                if (method == HTTPMethods.Post || method == HTTPMethods.Put)
                {
                    if (payload != null)
                    {
                        httpRequest.SetHeader("Content-Type", "application/Json");
                        httpRequest.RawData = payload;
                    }
                }

                DownloadProgress progress = null;

                if (options.HasFlag(RequestOptions.ShowProgress))
                {
                    progress = new DownloadProgress();
                    // ApproximateSize seeds the total so the bar can show a size before the first
                    // progress callback arrives.
                    if (parameters != null)
                    {
                        if (parameters.ApproximateSize != null)
                        {
                            progress.total = parameters.ApproximateSize.Value;
                        }
                    }

                    lock (locker)
                    {
                        displayProgressDownloads.Add(progress);
                    }

                    httpRequest.OnProgress = ProgressHandler;
                }

                if (options.HasFlag(RequestOptions.Streaming))
                {
                    httpRequest.DisableCache = true;
                    httpRequest.UseStreaming = true;
                    // Streamed data is delivered to StreamingHandler in fragments of 1 MiB.
                    httpRequest.StreamFragmentSize = 1 * 1024 * 1024;
                    httpRequest.Callback = StreamingHandler;
                }

                RegisterNewRequest(httpRequest, observer, progress, options);

                // Disposing the subscription aborts a request that has not reached Finished or a
                // later state; Update then sees Aborted and completes the observer.
                return Disposable.Create(() =>
                {
                    if (httpRequest.State < HTTPRequestStates.Finished)
                    {
                        httpRequest.Abort();
                    }
                });
            });
        }

        private void StreamingHandler(HTTPRequest originalRequest, HTTPResponse response)
        {
            // Requests without a registered Request in Tag are ignored.
            var request = originalRequest.Tag as Request;
            if (request == null)
            {
                return;
            }

            if (response == null)
            {
                return;
            }

            request.observer.OnNext(new RequestProgressReport() { type = ReportTypes.Fragment, request = originalRequest });
        }

        private void ProgressHandler(HTTPRequest request, long downloaded, long total)
        {
            var r = request.Tag as Request;
            if (r == null)
            {
                return;
            }

            r.progress.downloaded = downloaded;
            r.progress.total = total;

            // Clamps downloaded to total, so the reported ratio never goes above 1; for example,
            // 120 of 100 is reported as 100 of 100.
            if (downloaded > total)
            {
                r.progress.downloaded = total;
            }

            r.observer.OnNext(new RequestProgressReport() { type = ReportTypes.Progress, request = request, progress = r.progress.downloaded / (float) r.progress.total, downloaded = r.progress.downloaded, total = r.progress.total });
        }

        /// <summary>
        /// Every new request starts in New with retries allowed; the mini progress bar is used when
        /// ShowProgress is set and NoAutomaticMiniProgress is not.
        /// </summary>
        private void RegisterNewRequest(HTTPRequest httpRequest, IObserver<RequestProgressReport> observer, DownloadProgress progress, RequestOptions options)
        {
            requestsLock.EnterWriteLock();
            try
            {
                var request = new Request()
                {
                    state = RequestStates.New,
                    httpRequest = httpRequest,
                    observer = observer,
                    progress = progress,
                    allowRetry = true,
                    showMiniProgress = options.HasFlag(RequestOptions.ShowProgress) && (!options.HasFlag(RequestOptions.NoAutomaticMiniProgress))
                };
                // The Tag link is how ProgressHandler and StreamingHandler find this entry.
                httpRequest.Tag = request;
                requests.Add(request);
            }
            finally
            {
                requestsLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Ignored while a delay is already active; otherwise the delay lasts until the disposer is
        /// destroyed or disposed, or until RunForcedTransitions is called.
        /// </summary>
        public Unit DelayForcedTransitions(GameObject disposer)
        {
            if (delayDisposable != null)
            {
                return Unit.Default;
            }

            SetupDelayForcedTransitions().AddTo(disposer);

            return Unit.Default;
        }

        public Unit DelayForcedTransitions(Component disposer)
        {
            if (delayDisposable != null)
            {
                return Unit.Default;
            }

            SetupDelayForcedTransitions().AddTo(disposer);

            return Unit.Default;
        }

        public Unit DelayForcedTransitions(ICollection<IDisposable> disposer)
        {
            if (delayDisposable != null)
            {
                return Unit.Default;
            }

            SetupDelayForcedTransitions().AddTo(disposer);

            return Unit.Default;
        }

        /// <summary>
        /// Swaps in a replay subject so reasons raised meanwhile are buffered instead of reaching
        /// the Start pipeline, which stays subscribed to the original subject. On dispose the
        /// original is restored and the buffered reasons are replayed into it, still passing
        /// through its ten-second throttle.
        /// </summary>
        private IDisposable SetupDelayForcedTransitions()
        {
            delayedTitleTransition = forceTitleTransition;
            forceTitleTransition = new ReplaySubject<TitleTransitionReason>();
            delayDisposable =  Disposable.Create(() =>
            {
                var replay = forceTitleTransition;
                forceTitleTransition = delayedTitleTransition;
                delayDisposable = null;
                delayedTitleTransition = null;
                replay.Subscribe(forceTitleTransition);
            });

            return delayDisposable;
        }

        /// <summary>
        /// Ends an active delay at once, releasing any buffered transitions; without an active
        /// delay it does nothing.
        /// </summary>
        public Unit RunForcedTransitions()
        {
            if (delayDisposable == null)
            {
                return Unit.Default;
            }

            delayDisposable.Dispose();
            return Unit.Default;
        }

        private bool HandleResponse(HTTPResponse response)
        {
            // The server asset version is recorded from every response that carries the header,
            // before any status or scene check.
            if (response.HasHeader(ServerAssetBundleVersionHeaderName))
            {
                GlobalDataManager.Instance.ServerAssetBundleVersion = int.Parse(response.GetFirstHeaderValue(ServerAssetBundleVersionHeaderName));
            }

            // Status checks come first, so 401, 503 and 500 force a transition even in the battle
            // scene.
            if (response.StatusCode == UnauthorizedHttpStatusCode)
            {
                forceTitleTransition.OnNext(TitleTransitionReason.BadToken);
                return true;
            }

            if (response.StatusCode == ServiceUnavailableHttpStatusCode)
            {
                forceTitleTransition.OnNext(TitleTransitionReason.Maintenance);
                return true;
            }

            if (response.StatusCode == InternalServerErrorHttpStatusCode)
            {
                forceTitleTransition.OnNext(TitleTransitionReason.ServerError);
                return true;
            }

            var activeScene = SceneManager.GetActiveScene();
            // In the battle scene, asset, client version and date checks are skipped, so those
            // transitions wait for a response outside battle.
            if (activeScene.name == UnityConstants.UnitySceneNames.Battle)
            {
                return false;
            }

            // Requires the check to be enabled; TransitionToTitle turns it off before leaving for
            // the title screen.
            if (response.HasHeader(ServerAssetBundleVersionHeaderName) &&
                assetBundleVersionCheckEnabled &&
                GlobalDataManager.Instance.LocalAssetBundleVersion <
                GlobalDataManager.Instance.ServerAssetBundleVersion)
            {
                forceTitleTransition.OnNext(TitleTransitionReason.NewAssets);
                return true;
            }

            if (response.HasHeader(ClientVersionHeaderName))
            {
                int serverVersion = int.Parse(response.GetFirstHeaderValue(ClientVersionHeaderName));
                if (clientVersion < serverVersion)
                {
                    forceTitleTransition.OnNext(TitleTransitionReason.NewVersion);
                    return true;
                }
            }

            DateTimeOffset dateTimeOffset;
            // The Date header is shifted by nine hours and its date part is compared with the
            // stored day. The first parsed date only sets today, including its time of day, so a
            // later response forces NewDay once its shifted date is a later calendar day.
            if (DateTimeOffset.TryParse(response.GetFirstHeaderValue("Date"), out dateTimeOffset))
            {
                var correctDateTime = dateTimeOffset.Add(timezoneOffset);
                if (today == null)
                {
                    today = correctDateTime;
                }

                if ((DateTimeOffset) correctDateTime.Date > today)
                {
                    today = (DateTimeOffset) correctDateTime.Date;
                    forceTitleTransition.OnNext(TitleTransitionReason.NewDay);
                    return true;
                }
            }

            return false;
        }

        private IObservable<Unit> TransitionToTitle(TitleTransitionReason reason)
        {
            IObservable<Unit> transition;
            switch (reason)
            {
                case TitleTransitionReason.BadToken:
                    transition = Dialog.ShowOk("有別的裝置登入，將回到標題畫面。");
                    break;
                case TitleTransitionReason.Maintenance:
                    transition = Dialog.ShowMaintenanceOk("目前維護中。");
                    break;
                case TitleTransitionReason.NewDay:
                    transition = Dialog.ShowOk("日期已變更。");
                    break;
                case TitleTransitionReason.ServerError:
                    transition = Dialog.ShowOk("發生錯誤。將回到標題畫面。");
                    break;
                case TitleTransitionReason.NetworkError:
                    transition = Dialog.ShowOk("請確認通訊狀態後，\n稍後再嘗試。");
                    break;
                case TitleTransitionReason.NewVersion:
                    transition = Observable.Create<Unit>(observer =>
                    {
                        if (EnvironmentManager.Instance.Platform == Constant.OtogiPlatform.TorvatraAndroid)
                        {
                            Dialog.Show<NewVersionDialog>(new NewVersionDialog.Arguments(
                    "確認",
                                "有新版本。\n請前往DMM GAMES商店更新。",
                                result =>
                                {
                                    observer.OnNext(Unit.Default);
                                    observer.OnCompleted();
                                },
                                () =>
                                { }));
                        }
                        
                        if (EnvironmentManager.Instance.Platform == Constant.OtogiPlatform.TorvatraEmulator)
                        {
                            Dialog.ShowOk("確認", "有新版本。\n請前往DMM GAME PLAYER進行更新。")
                            .Subscribe(_ =>
                                        {
                                            observer.OnNext(Unit.Default);
                                            observer.OnCompleted();
                                        });
                        }

                        return Disposable.Empty;
                    });
                    break;
                case TitleTransitionReason.NewAssets:
                    transition = Dialog.ShowOk("有新的更新檔。將回到標題畫面。");
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(reason));
            }

            // The scene change runs only once the dialog observable emits; the asset check is
            // turned off first.
            return transition.Select(_ =>
            {
                DisableAssetBundleVersionCheck();
                SceneChanger.Instance.ToTitle(new FadeTransition(FadeTransition.Control.Auto));
                return Unit.Default;
            });
        }

        private void Log(LogLevel level, string message)
        {
            if (level < logLevel)
            {
                return;
            }

            if (level == LogLevel.Error)
            {
                Debug.LogError($"[NCM] {message}");
            }
            else
            {
                Debug.Log($"[NCM] {message}");
            }
        }
    }
}
