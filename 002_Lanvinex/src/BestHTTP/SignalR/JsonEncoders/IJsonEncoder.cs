/*
 * Pluggable JSON codec that encodes any object to text and decodes text into a string-keyed
 * dictionary.
 */
using System.Collections.Generic;

namespace BestHTTP.SignalR.JsonEncoders
{
    public interface IJsonEncoder
    {
        string Encode(object obj);
        IDictionary<string, object> DecodeMessage(string json);
    }
}
