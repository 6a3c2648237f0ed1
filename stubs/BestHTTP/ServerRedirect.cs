// Part of the BestHTTP and Johren SDK stand-ins (not the real libraries): the setting OTOGI_SERVER
// (e.g. http://127.0.0.1:5080) sends a request for any host to that address, keeping path and query.
using System;

namespace BestHTTP
{
    internal static class ServerRedirect
    {
        public static Uri Apply(Uri uri)
        {
            var server = Environment.GetEnvironmentVariable("OTOGI_SERVER");
            if (string.IsNullOrEmpty(server)) return uri;
            var target = new UriBuilder(server.TrimEnd('/') + uri.PathAndQuery);
            if (uri.Scheme == "ws" || uri.Scheme == "wss") target.Scheme = target.Scheme == "https" ? "wss" : "ws";
            return target.Uri;
        }
    }
}
