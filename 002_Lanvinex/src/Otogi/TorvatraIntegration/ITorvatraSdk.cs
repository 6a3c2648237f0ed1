/*
 * The SDK calls the game needs: setup, a login check, settings, requests posted through the SDK,
 * the display name and payment, each network result returned as an observable.
 */
using System;
using System.Collections.Generic;

namespace Otogi.TorvatraIntegration
{
    /// <summary>
    /// TORVATRA SDKの窓口（ログイン・設定・SDK経由の通信）
    /// </summary>
    public interface ITorvatraSdk
    {
        void Initialize();

        bool IsLoggedIn();

        TorvatraSdkSettings GetSettings();

        IObservable<T> MakePostRequest<T>(string url, Dictionary<string, string> payload);

        IObservable<string> GetDisplayName();
        //! 支払い画面で購入する (GemShopDialog)
        IObservable<MakePaymentResult> MakePayment(PaymentRequest requestData);
    }
}
