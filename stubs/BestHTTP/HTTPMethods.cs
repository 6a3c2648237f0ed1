// Stand-in for BestHTTP's HTTPMethods (not the real library): the request methods the game sends.
namespace BestHTTP
{
    /// <summary>
    /// Post is 1 here; in BestHTTP, which also has Head, it is 2.
    /// </summary>
    public enum HTTPMethods
    {
        Get,
        Post,
        Put,
    }
}
