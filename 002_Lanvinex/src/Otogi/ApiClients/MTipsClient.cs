namespace Otogi.ApiClients
{
    using System = global::System;
    using UniRx;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "11.17.19.0 (NJsonSchema v9.10.62.0 (Newtonsoft.Json v11.0.0.0))")]
    public class MTipsClient : OtogiApiClientBase
    {
        /// <summary>ローディング画面のヒント一覧</summary>
        public async System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<MTipsViewModel>>> GetMTipsAsync()
        {
            var method_ = BestHTTP.HTTPMethods.Get;
            var requestState_ = new RequestState { RequestStartedAt = System.DateTime.UtcNow, Method = method_, Url = (BaseUrl != null ? BaseUrl.TrimEnd('/') : "") + "/api/MTips" };
            var parameters_ = new RequestParameters { ApproximateSize = null, AuthToken = Token };

            RaiseOnRequest();
            var report_ = await NetworkConnectionManager.MakeRequest(requestState_.Url, method_, null, parameters_, RequestOptions.None).ToTask();
            var response_ = report_.request.Response;
            RaiseOnResponse(report_.request, requestState_, response_);

            var result_ = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.List<MTipsViewModel>>(response_.DataAsText);
            return new SwaggerResponse<System.Collections.Generic.List<MTipsViewModel>>(response_.StatusCode.ToString(), response_.Headers, result_);
        }
    }
}
