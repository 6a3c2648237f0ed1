// Stand-in for UnityEngine.WWW (not Unity): a real HTTP GET, waited for in a coroutine.
using System;
using System.Net.Http;
using System.Text;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction
    {
        private static readonly HttpClient client = new HttpClient();
        private volatile bool finished;

        public WWW(string url)
        {
            client.GetAsync(url).ContinueWith(t =>
            {
                try
                {
                    var response = t.Result;
                    bytes = response.Content.ReadAsByteArrayAsync().Result;
                    if (!response.IsSuccessStatusCode) error = $"{(int)response.StatusCode} {response.ReasonPhrase}";
                }
                catch (Exception e) { error = e.GetBaseException().Message; }
                finished = true;
            });
        }

        public string error { get; private set; }
        public byte[] bytes { get; private set; } = new byte[0];
        public override bool keepWaiting => !finished;

        public Texture2D texture
        {
            get
            {
                var t = new Texture2D(0, 0);
                t.LoadImage(bytes);
                return t;
            }
        }

        public void LoadImageIntoTexture(Texture2D tex) => tex.LoadImage(bytes);
    }
}

// The game names UnityEngine.Networking and uses nothing from it; an empty namespace is not kept in the assembly.
namespace UnityEngine.Networking
{
    internal static class NamespaceMarker { }
}
