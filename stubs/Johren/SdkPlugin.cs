// Stand-in for the Johren (Torvatra) platform SDK, namespace Johren.Unity (not the real SDK): settings, sign-in,
// requests made through the platform and the payment view. Requests go for real to the platform's host, which
// OTOGI_SERVER redirects: POST /johren/login (sign-in), POST /johren/payment, GET /johren/profile, and any
// makeRequest URL. The app id comes from OTOGI_APP_ID (default "unused1"); the sign-in answer
// {"loginInfo": {...}, "settings": {...}} gives the login info and the other settings.
// The payment view answers Cancelled; only a test may set PaymentViewAnswer to make it answer otherwise.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Text;
using BestHTTP;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Johren.Unity
{
    public class InitializationException : Exception
    {
        public InitializationException(string message) : base(message) { }
    }

    public class SdkSettings
    {
        public string appId;
        public string consumerKey;
        public string consumerSecret;
        public string environment;
        public string gameName;
    }

    public class LoginInfo
    {
        public string userId;
        public string accessToken;
    }

    public class NativeBridge
    {
        internal LoginInfo signedIn;

        public LoginInfo loginInfo => signedIn ?? throw new InitializationException("The SDK has not signed in.");
    }

    public enum WebViewEventKind
    {
        Succeeded,
        Cancelled,
        Failed,
    }

    public class WebViewEvent
    {
        public WebViewEventKind kind;
    }

    public static class SdkPlugin
    {
        internal const string PlatformUrl = "https://api.johren.example/johren";

        public static SdkSettings settings { get; } = new SdkSettings { appId = Environment.GetEnvironmentVariable("OTOGI_APP_ID") ?? "unused1" };
        public static NativeBridge nativeBridge { get; } = new NativeBridge();

        /// <summary>What the payment view answers. Cancelled unless a test sets it.</summary>
        public static WebViewEventKind PaymentViewAnswer { get; set; } = WebViewEventKind.Cancelled;

        /// <summary>Signs in to the platform (waits for the answer); the login info stays unset when it fails.</summary>
        public static void Initialize()
        {
            try
            {
                var message = new HttpRequestMessage(HttpMethod.Post, ServerRedirect.Apply(new Uri(PlatformUrl + "/login")))
                {
                    Content = new FormUrlEncodedContent(new[] { KeyValuePair.Create("appId", settings.appId) })
                };
                using var answer = new HttpClient().Send(message);
                var body = new StreamReader(answer.Content.ReadAsStream()).ReadToEnd();
                if (!answer.IsSuccessStatusCode) throw new HttpRequestException($"{(int)answer.StatusCode} {body}");
                var signIn = JObject.Parse(body);
                if (signIn["settings"] is JObject given) JsonConvert.PopulateObject(given.ToString(), settings);
                nativeBridge.signedIn = signIn["loginInfo"]?.ToObject<LoginInfo>();
            }
            catch (Exception e)
            {
                Console.Error.WriteLine($"Johren SDK sign-in failed: {e.Message}");
            }
        }

        public static IObservable<WebViewEvent> OpenPaymentViewAsObservable(Payment payment)
        {
            Console.WriteLine($"Johren payment view: payment {payment.paymentId} answers {PaymentViewAnswer}");
            return Observable.Return(new WebViewEvent { kind = PaymentViewAnswer });
        }
    }

    public class Payment
    {
        public string paymentId;
        public string callbackUrl;
        public string finishPageUrl;
        public string message;
        public List<PaymentItem> paymentItems = new List<PaymentItem>();
    }

    public class PaymentItem
    {
        public string itemId;
        public string itemName;
        public string description;
        public int quantity;
        public int unitPrice;
        public string imageUrl;
    }

    public class Profile
    {
        public string displayName;
    }

    public class RestApiResponse
    {
        public int statusCode;
        public string body;
    }

    /// <summary>An answer of the platform's REST API: {"entry": [...]} or {"entry": {...}}.</summary>
    public class RestApiResponse<T> : RestApiResponse
    {
        public T GetFirstEntry()
        {
            var entry = JObject.Parse(body)["entry"];
            return (entry is JArray list ? list.First() : entry).ToObject<T>();
        }
    }

    public static class RestApiHelper
    {
        public static class Batch
        {
            /// <summary>makeRequest: the platform posts the form payload to the URL for the signed-in user.</summary>
            public static IObservable<RestApiResponse> PostMakeRequest(string url, IEnumerable<KeyValuePair<string, string>> payload) =>
                Send<RestApiResponse>(url, HTTPMethods.Post, new FormUrlEncodedContent(payload));
        }

        public static class Request
        {
            public static IObservable<RestApiResponse<Payment>> PostPayment(Payment payment, IDictionary<string, string> headers) =>
                Send<RestApiResponse<Payment>>(SdkPlugin.PlatformUrl + "/payment", HTTPMethods.Post,
                    new StringContent(JsonConvert.SerializeObject(payment), Encoding.UTF8, "application/json"), headers);

            public static IObservable<RestApiResponse<Profile>> GetMyProfile() =>
                Send<RestApiResponse<Profile>>(SdkPlugin.PlatformUrl + "/profile", HTTPMethods.Get, null);
        }

        // Sends through the BestHTTP stand-in, so the answer comes on the main loop.
        private static IObservable<T> Send<T>(string url, HTTPMethods method, HttpContent content, IDictionary<string, string> headers = null)
            where T : RestApiResponse, new()
        {
            var answer = new AsyncSubject<T>();
            var request = new HTTPRequest(new Uri(url), method, true, true, (sent, response) =>
            {
                if (response == null)
                {
                    answer.OnError(sent.Exception ?? new HttpRequestException($"{url}: {sent.State}"));
                    return;
                }
                answer.OnNext(new T { statusCode = response.StatusCode, body = response.DataAsText });
                answer.OnCompleted();
            });
            if (content != null)
            {
                request.RawData = content.ReadAsByteArrayAsync().Result;
                request.SetHeader("Content-Type", content.Headers.ContentType.ToString());
            }
            if (SdkPlugin.nativeBridge.signedIn != null)
                request.SetHeader("Authorization", "Bearer " + SdkPlugin.nativeBridge.signedIn.accessToken);
            foreach (var header in headers ?? new Dictionary<string, string>()) request.SetHeader(header.Key, header.Value);
            request.Send();
            return answer;
        }
    }
}
