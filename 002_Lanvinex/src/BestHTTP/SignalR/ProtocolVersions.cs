namespace BestHTTP.SignalR
{
    /// <summary>
    /// Known Protocol versions.
    /// </summary>
    public enum ProtocolVersions: byte
    {
        Protocol_2_0,
        Protocol_2_1,
        Protocol_2_2
    }
}
