/*
 * Delegate signatures for reporting that an authentication provider succeeded, or failed with a
 * reason string.
 */
namespace BestHTTP.SignalR.Authentication
{
    public delegate void OnAuthenticationSuccededDelegate(IAuthenticationProvider provider);
    public delegate void OnAuthenticationFailedDelegate(IAuthenticationProvider provider, string reason);
}
