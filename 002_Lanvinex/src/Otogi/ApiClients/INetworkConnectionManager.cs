/*
 * Declares the request entry point with its inputs and outputs. A call takes a URL, an optional
 * method and payload, per-request parameters and option flags. It answers with a stream of
 * progress reports.
 */
using System;
using System.Collections.Generic;
using BestHTTP;

namespace Otogi
{
    /// <summary>
    /// 通信の窓口（実装は NetworkConnectionManager）
    /// </summary>
    public interface INetworkConnectionManager
    {
        IObservable<RequestProgressReport> MakeRequest(string url, RequestParameters parameters = null, RequestOptions options = RequestOptions.None);

        IObservable<RequestProgressReport> MakeRequest(string url, HTTPMethods method, byte[] payload, RequestParameters parameters = null, RequestOptions options = RequestOptions.None);
    }

    /// <summary>
    /// Single bits, so options combine with |; for example, UseCache | ShowProgress = 3.
    /// EnableCache and ReportProgress share the values of UseCache and ShowProgress.
    /// </summary>
    [Flags]
    public enum RequestOptions
    {
        None = 0,
        UseCache = 1 << 0,
        ShowProgress = 1 << 1,
        Streaming = 1 << 2,
        NoAutomaticMiniProgress = 1 << 3,
        EnableCache = UseCache,
        ReportProgress = ShowProgress,
    }

    public enum ReportTypes
    {
        Queued,
        Progress,
        Fragment,
        Retry,
        Done,
        Failed,
        /// <summary>
        /// Completed is another name for Done, not a separate stage.
        /// </summary>
        Completed = Done,
    }

    public class RequestParameters
    {
        public string AuthToken { get; set; }
        public Dictionary<string, string> CustomHeaders { get; set; }
        public long? ApproximateSize { get; set; }
    }

    public class RequestProgressReport
    {
        public ReportTypes type;
        public float progress;
        public long downloaded;
        public long total;
        public HTTPRequest request;
    }
}
