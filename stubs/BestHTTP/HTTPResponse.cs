// Stand-in for BestHTTP's HTTPResponse (not the real library): the status, headers and body of a finished request.
using System.Collections.Generic;
using System.Text;

namespace BestHTTP
{
    public class HTTPResponse
    {
        public HTTPResponse(int statusCode, Dictionary<string, List<string>> headers, byte[] data)
        {
            StatusCode = statusCode;
            Headers = headers;
            Data = data;
        }

        public int StatusCode { get; }
        public Dictionary<string, List<string>> Headers { get; }
        public byte[] Data { get; }
        public string DataAsText => Data == null ? null : Encoding.UTF8.GetString(Data);
        /// <summary>
        /// A 304 response counts as success in BestHTTP's HTTPResponse, but not in this stub.
        /// </summary>
        public bool IsSuccess => StatusCode >= 200 && StatusCode < 300;

        public bool HasHeader(string name) => Headers.ContainsKey(name);

        /// <summary>
        /// A missing header gives an empty list in this stub, while BestHTTP returns null.
        /// </summary>
        public List<string> GetHeaderValues(string name) => Headers.TryGetValue(name, out var values) ? values : new List<string>();

        public string GetFirstHeaderValue(string name) => Headers.TryGetValue(name, out var values) && values.Count > 0 ? values[0] : null;
    }
}
