namespace Otogi.ApiClients
{
    using System = global::System;
    using UniRx;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "11.17.19.0 (NJsonSchema v9.10.62.0 (Newtonsoft.Json v11.0.0.0))")]
    public class USpiritSlotsClient : OtogiApiClientBase
    {
        /// <summary>属性ごとの精霊スロット一覧</summary>
        public System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<USpiritSlotViewModel>>> GetUSpiritSlotsAsync()
        {
            return SendAsync(BestHTTP.HTTPMethods.Get, "/api/USpiritSlots", null);
        }

        /// <summary>属性のスロットに精霊を設定する</summary>
        public System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<USpiritSlotViewModel>>> SetupUSpiritSlotAsync(Constant.Attribute attribute, UpdateUSpiritSlotModel model)
        {
            return SendAsync(BestHTTP.HTTPMethods.Post, "/api/USpiritSlots/Setup/" + System.Uri.EscapeDataString(attribute.ToString()), model);
        }

        /// <summary>属性のスロットの装備枠（1つ目・2つ目）の精霊を付け替える（USpiritId が null なら外す）</summary>
        public System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<USpiritSlotViewModel>>> ChangeEquipmentAsync(Constant.Attribute attribute, SpiritEquipmentSlots slot, ChangeEquipmentModel model)
        {
            return SendAsync(BestHTTP.HTTPMethods.Post, "/api/USpiritSlots/ChangeEquipment/" + System.Uri.EscapeDataString(attribute.ToString()) + "/" + System.Uri.EscapeDataString(slot.ToString()), model);
        }

        private async System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<USpiritSlotViewModel>>> SendAsync(BestHTTP.HTTPMethods method_, string path_, object model_)
        {
            var requestState_ = new RequestState { RequestStartedAt = System.DateTime.UtcNow, Method = method_, Url = (BaseUrl != null ? BaseUrl.TrimEnd('/') : "") + path_ };
            var parameters_ = new RequestParameters { ApproximateSize = null, AuthToken = Token };
            var content_ = model_ == null ? null : System.Text.Encoding.UTF8.GetBytes(Newtonsoft.Json.JsonConvert.SerializeObject(model_));

            RaiseOnRequest();
            var report_ = await NetworkConnectionManager.MakeRequest(requestState_.Url, method_, content_, parameters_, RequestOptions.None).ToTask();
            var response_ = report_.request.Response;
            RaiseOnResponse(report_.request, requestState_, response_);

            var result_ = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.List<USpiritSlotViewModel>>(response_.DataAsText);
            return new SwaggerResponse<System.Collections.Generic.List<USpiritSlotViewModel>>(response_.StatusCode.ToString(), response_.Headers, result_);
        }
    }
}
