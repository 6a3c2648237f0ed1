namespace Otogi.ApiClients
{
    using System = global::System;
    using UniRx;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "11.17.19.0 (NJsonSchema v9.10.62.0 (Newtonsoft.Json v11.0.0.0))")]
    public class UTrophiesClient : OtogiApiClientBase
    {
        /// <summary>所持している称号の一覧</summary>
        public System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<UTrophyViewModel>>> GetUTrophiesAsync()
        {
            return SendAsync<System.Collections.Generic.List<UTrophyViewModel>>(BestHTTP.HTTPMethods.Get, "/api/UTrophies");
        }

        /// <summary>称号を装備する</summary>
        public System.Threading.Tasks.Task<SwaggerResponse<UTrophyViewModel>> PostEquipAsync(int id)
        {
            return SendAsync<UTrophyViewModel>(BestHTTP.HTTPMethods.Post, "/api/UTrophies/Equip/" + System.Uri.EscapeDataString(id.ToString(System.Globalization.CultureInfo.InvariantCulture)));
        }

        private async System.Threading.Tasks.Task<SwaggerResponse<TResult>> SendAsync<TResult>(BestHTTP.HTTPMethods method_, string path_)
        {
            var requestState_ = new RequestState { RequestStartedAt = System.DateTime.UtcNow, Method = method_, Url = (BaseUrl != null ? BaseUrl.TrimEnd('/') : "") + path_ };
            var parameters_ = new RequestParameters { ApproximateSize = null, AuthToken = Token };

            RaiseOnRequest();
            var report_ = await NetworkConnectionManager.MakeRequest(requestState_.Url, method_, null, parameters_, RequestOptions.None).ToTask();
            var response_ = report_.request.Response;
            RaiseOnResponse(report_.request, requestState_, response_);

            var result_ = Newtonsoft.Json.JsonConvert.DeserializeObject<TResult>(response_.DataAsText);
            return new SwaggerResponse<TResult>(response_.StatusCode.ToString(), response_.Headers, result_);
        }
    }
}
