/*
 * Implements ITorvatraSdk on Android by forwarding to the static SdkPlugin, its native bridge and
 * settings, and to the game's REST and UPayments API clients. Settings, login state and user id
 * are read synchronously. Posts, profile lookups and payments are returned as observables. A
 * payment runs as one chain: it creates the payment, registers it with the backend, opens the
 * payment web view, then finalizes it on success, with each step starting only after the previous
 * one emits.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Johren.Unity;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Otogi.ApiClients;
using UniRx;
using UnityEngine;

namespace Otogi.TorvatraIntegration
{
    public class TorvatraAndroidSdk : ITorvatraSdk
    {

        /// <summary>
        /// Default payload for the URL-only MakePostRequest overload, so that call still sends a
        /// non-empty body.
        /// </summary>
        private static Dictionary<string, string> FakePayloadToForcePost = new Dictionary<string, string>()
        {
            {"neko" ,"kawaii"}
        };

        public void Initialize()
        {
            // Plugin setup must run first, since the settings and nativeBridge reads elsewhere in
            // this class depend on it.
            SdkPlugin.Initialize();
            _ = SdkPlugin.settings.appId;
        }

        /// <summary>
        /// Login state is probed by reading loginInfo rather than by a flag. Only
        /// InitializationException is treated as logged out; any other exception reaches the
        /// caller.
        /// </summary>
        public bool IsLoggedIn()
        {
            try
            {
                _ = SdkPlugin.nativeBridge.loginInfo;
                return true;
            }
            catch (InitializationException)
            {
                return false;
            }
        }

        public TorvatraSdkSettings GetSettings()
        {
            return new TorvatraSdkSettings()
            {
                AppId = SdkPlugin.settings.appId,
                ConsumerKey = SdkPlugin.settings.consumerKey,
                ConsumerSecret = SdkPlugin.settings.consumerSecret,
                Environment = SdkPlugin.settings.environment,
                GameName = SdkPlugin.settings.gameName,
            };
        }

        public IObservable<T> MakePostRequest<T>(string url)
        {
            return MakePostRequest<T>(url, FakePayloadToForcePost);
        }

        /// <summary>
        /// Each key/value pair is posted as a request field, and the response body is deserialized
        /// from JSON into T. Deserialization errors surface as OnError on the returned stream.
        /// </summary>
        public IObservable<T> MakePostRequest<T>(string url, Dictionary<string, string> payload)
        {
            return RestApiHelper.Batch.PostMakeRequest(url, payload.AsEnumerable())
                .Select((response) => JsonConvert.DeserializeObject<T>(response.body));
        }

        /// <summary>
        /// The inner chain is subscribed here, so the payment starts at once, whether or not the
        /// caller subscribes. Its single result, or its error, is relayed through paymentSubject.
        /// </summary>
        public IObservable<MakePaymentResult> MakePayment(PaymentRequest requestData)
        {
            var paymentSubject = new Subject<MakePaymentResult>();

            // Both backend callbacks are built from the first configured backend URL.
            var payment = new Payment() { 
                callbackUrl = EnvironmentManager.Instance.BackendUrls[0] + "/UPayments/process",
                finishPageUrl = EnvironmentManager.Instance.BackendUrls[0] + "/api/UPayments/finalize",
                message = string.Empty};
            // Each request buys exactly one unit of one item, and the numeric item id is sent as
            // text.
            payment.paymentItems.Add(new PaymentItem() { itemId = requestData.ItemId.ToString(), itemName = requestData.ItemName, description = requestData.ItemDescription, quantity = 1, unitPrice = requestData.Price, imageUrl = requestData.ImageUrl });

            RestApiHelper.Request.PostPayment((payment), null)
             .ObserveOnMainThread()
            .SelectMany((r) =>
            {
                // The payment created by the server, which carries the paymentId needed for
                // registration.
                var paymentUnderRequest = r.GetFirstEntry();
                return RegisterPayment(requestData, paymentUnderRequest);
            })
            .SelectMany((registeredPayment) =>
            {
                return SdkPlugin.OpenPaymentViewAsObservable(registeredPayment);
            })
            .ObserveOnMainThread()
            .SelectMany((webviewResult) => {
                switch (webviewResult.kind)
                {
                    case WebViewEventKind.Succeeded:
                        return OtogiApiClientCreator.Instance.GetApiClient<UPaymentsClient>().FinalizePaymentsAsync().ToObservable().ObserveOnMainThread().Select((response) =>
                         {
                             // After the web view succeeds, the outcome depends on finalization. A
                             // non-null Result gives Success, and a null one gives
                             // Undefined_Error.
                             return response.Result != null ? MakePaymentResult.Success : MakePaymentResult.Undefined_Error;
                         });
                    case WebViewEventKind.Cancelled:
                        return Observable.Return(MakePaymentResult.Cancelled);
                    case WebViewEventKind.Failed:
                    // Failed and any unlisted event kind are both reported as Undefined_Error.
                    default:
                        return Observable.Return(MakePaymentResult.Undefined_Error);
                }
            }).Subscribe((result) => {
                paymentSubject.OnNext(result);
                paymentSubject.OnCompleted();
            }, (error) => paymentSubject.OnError(error));

            return paymentSubject.AsObservable();
        }

        /// <summary>
        /// Registers the created payment with the backend under this app id and platform. The same
        /// Payment is emitted only when the response code is "ok".
        /// </summary>
        private IObservable<Payment> RegisterPayment(PaymentRequest requestData, Payment payment)
        {
            var subect = new Subject<Payment>();

            OtogiApiClientCreator.Instance.GetApiClient<UPaymentsClient>().RegisterPaymentAsync(
               SdkPlugin.settings.appId,
                Constant.OtogiPlatform.TorvatraAndroid,
                new PaymentRegistrationRequest() { 
                    PaymentId = payment.paymentId, 
                    Count = 1, 
                    Price = requestData.Price, 
                    SkuId = requestData.ItemId.ToString()}).
                    ToObservable()
                    .Subscribe((response) =>
                    {
                        if (response.Result.Response_code == "ok")
                        {
                            subect.OnNext(payment);
                            subect.OnCompleted();
                        }
                    }, (error) => subect.OnError(error));

            return subect.AsObservable();
        }

        private class PaymentResponse
        {
            [JsonProperty(PropertyName = "response_code")]
            public string ResponseCode { get; set; }
        }
        public IObservable<string> GetDisplayName()
        {
            return RestApiHelper.Request.GetMyProfile()
                .ObserveOnMainThread().Select(r =>
                {
                    // A null response or any status other than 200 yields a null display name
                    // instead of an error.
                    if (r == null || r.statusCode != 200) return null;
                    return r.GetFirstEntry().displayName;
                });
        }

        public string GetUserId()
        {
            // Checking login first keeps loginInfo from being read when it would throw. Callers
            // get an empty string when there is no login.
            if (IsLoggedIn())
            {
                return SdkPlugin.nativeBridge.loginInfo.userId;
            }
            return String.Empty;
        }
    }
}
