using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Runtime.Serialization;
using BestHTTP;
using Base;
using NewtownsoftJson = Newtonsoft.Json;
using System.Reflection;
using System.Globalization;
using Newtonsoft.Json;
using UniRx;
using Otogi.ApiClients;

namespace Otogi.ApiClients
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "11.17.19.0 (NJsonSchema v9.10.62.0 (Newtonsoft.Json v11.0.0.0))")]
    public class MiniGamesClient : OtogiApiClientBase
    {
        private System.Lazy<Newtonsoft.Json.JsonSerializerSettings> _settings;

        public MiniGamesClient()
        {
            _settings = new System.Lazy<Newtonsoft.Json.JsonSerializerSettings>(() =>
            {
                return new Newtonsoft.Json.JsonSerializerSettings();
            });
        }

        /// <returns>成功</returns>
        public System.Threading.Tasks.Task<SwaggerResponse<bool>> PlayHanasakaWanWanAsync(int score)
        {
            return PlayHanasakaWanWanAsync(score, System.Threading.CancellationToken.None);
        }

        /// <returns>成功</returns>
        public async System.Threading.Tasks.Task<SwaggerResponse<bool>> PlayHanasakaWanWanAsync(int score, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder = new System.Text.StringBuilder();
            urlBuilder.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/MiniGames/hanasakawanwan/play/{score}");
            urlBuilder.Replace("{score}", System.Uri.EscapeDataString(ConvertToString(score, System.Globalization.CultureInfo.InvariantCulture)));
            var method = HTTPMethods.Post;

            var requestState = new RequestState()
            {
                RequestStartedAt = DateTime.UtcNow,
                Method = method,
                Url = urlBuilder.ToString()
            };

            var requestParameters = new RequestParameters()
            {
                ApproximateSize = null,
                AuthToken = Token
            };

            byte[] payload = null;

            RaiseOnRequest();

            var progress = await NetworkConnectionManager
                .MakeRequest(
                    requestState.Url,
                    method,
                    payload,
                    requestParameters,
                    RequestOptions.None)
                .ToTask();

            var response = progress.request.Response;

            RaiseOnResponse(progress.request, requestState, response);

            var result = Newtonsoft.Json.JsonConvert.DeserializeObject<bool>(response.DataAsText);
            return new SwaggerResponse<bool>(response.StatusCode.ToString(), response.Headers, result);
        }

        /// <returns>成功</returns>
        public System.Threading.Tasks.Task<SwaggerResponse<bool>> PlayMurabitoRunAsync(MurabitoPlayModel model)
        {
            return PlayMurabitoRunAsync(model, System.Threading.CancellationToken.None);
        }

        /// <returns>成功</returns>
        public async System.Threading.Tasks.Task<SwaggerResponse<bool>> PlayMurabitoRunAsync(MurabitoPlayModel model, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder = new System.Text.StringBuilder();
            urlBuilder.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/MiniGames/murabitorun/play");
            var method = HTTPMethods.Post;

            var requestState = new RequestState()
            {
                RequestStartedAt = DateTime.UtcNow,
                Method = method,
                Url = urlBuilder.ToString()
            };

            var requestParameters = new RequestParameters()
            {
                ApproximateSize = null,
                AuthToken = Token
            };

            byte[] payload = Encoding.UTF8.GetBytes(Newtonsoft.Json.JsonConvert.SerializeObject(model, _settings.Value));

            RaiseOnRequest();

            var progress = await NetworkConnectionManager
                .MakeRequest(
                    requestState.Url,
                    method,
                    payload,
                    requestParameters,
                    RequestOptions.None)
                .ToTask();

            var response = progress.request.Response;

            RaiseOnResponse(progress.request, requestState, response);

            var result = Newtonsoft.Json.JsonConvert.DeserializeObject<bool>(response.DataAsText);
            return new SwaggerResponse<bool>(response.StatusCode.ToString(), response.Headers, result);
        }

        private string ConvertToString(object value, System.Globalization.CultureInfo cultureInfo)
        {
            if (value is System.Enum)
            {
                string name = System.Enum.GetName(value.GetType(), value);
                if (name != null)
                {
                    System.Reflection.FieldInfo field = System.Reflection.IntrospectionExtensions.GetTypeInfo(value.GetType()).GetDeclaredField(name);
                    if (field != null)
                    {
                        System.Runtime.Serialization.EnumMemberAttribute attribute = System.Reflection.CustomAttributeExtensions.GetCustomAttribute(field, typeof(System.Runtime.Serialization.EnumMemberAttribute))
                            as System.Runtime.Serialization.EnumMemberAttribute;
                        if (attribute != null)
                        {
                            return attribute.Value;
                        }
                    }
                }
            }
            else if (value is byte[])
            {
                return System.Convert.ToBase64String((byte[])value);
            }
            else if (value.GetType().IsArray)
            {
                var array = System.Linq.Enumerable.OfType<object>((System.Array)value);
                return string.Join(",", System.Linq.Enumerable.Select(array, o => ConvertToString(o, cultureInfo)));
            }
            return System.Convert.ToString(value, cultureInfo);
        }
        /// <returns>成功</returns>
        public System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<MiniGameRankViewModel>>> GetMiniGameRankingAsync()
        {
            return GetMiniGameRankingAsync(System.Threading.CancellationToken.None);
        }

        /// <returns>成功</returns>
        public async System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<MiniGameRankViewModel>>> GetMiniGameRankingAsync(System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder = new System.Text.StringBuilder();
            urlBuilder.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/MiniGames/cosette/ranking");
            var method = HTTPMethods.Get;

            var requestState = new RequestState()
            {
                RequestStartedAt = DateTime.Now,
                Method = method,
                Url = urlBuilder.ToString()
            };

            var requestParameters = new RequestParameters()
            {
                ApproximateSize = null,
                AuthToken = Token
            };

            byte[] payload = null;

            RaiseOnRequest();

            var progress = await NetworkConnectionManager
                .MakeRequest(
                    requestState.Url,
                    method,
                    payload,
                    requestParameters,
                    RequestOptions.None)
                .ToTask();

            var response = progress.request.Response;

            RaiseOnResponse(progress.request, requestState, response);

            var result = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.List<MiniGameRankViewModel>>(response.DataAsText);
            return new SwaggerResponse<System.Collections.Generic.List<MiniGameRankViewModel>>(response.StatusCode.ToString(), response.Headers, result);
        }

        /// <returns>成功</returns>
        public System.Threading.Tasks.Task<SwaggerResponse<MiniGamePlayResultViewModel>> PostCosetteModelAsync(CosetteModel model)
        {
            return PostCosetteModelAsync(model, System.Threading.CancellationToken.None);
        }

        /// <returns>成功</returns>
        public async System.Threading.Tasks.Task<SwaggerResponse<MiniGamePlayResultViewModel>> PostCosetteModelAsync(CosetteModel model, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder = new System.Text.StringBuilder();
            urlBuilder.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/MiniGames/cosette/play");
            var method = HTTPMethods.Post;

            var requestState = new RequestState()
            {
                RequestStartedAt = DateTime.Now,
                Method = method,
                Url = urlBuilder.ToString()
            };

            var requestParameters = new RequestParameters()
            {
                ApproximateSize = null,
                AuthToken = Token
            };

            byte[] payload = Encoding.UTF8.GetBytes(Newtonsoft.Json.JsonConvert.SerializeObject(model, _settings.Value));

            RaiseOnRequest();

            var progress = await NetworkConnectionManager
                .MakeRequest(
                    requestState.Url,
                    method,
                    payload,
                    requestParameters,
                    RequestOptions.None)
                .ToTask();

            var response = progress.request.Response;

            RaiseOnResponse(progress.request, requestState, response);

            var result = Newtonsoft.Json.JsonConvert.DeserializeObject<MiniGamePlayResultViewModel>(response.DataAsText);
            return new SwaggerResponse<MiniGamePlayResultViewModel>(response.StatusCode.ToString(), response.Headers, result);
        }

        /// <returns>成功</returns>
        public System.Threading.Tasks.Task<SwaggerResponse<PingViewModel>> PostPingViewModelAsync()
        {
            return PostPingViewModelAsync(System.Threading.CancellationToken.None);
        }

        /// <returns>成功</returns>
        public async System.Threading.Tasks.Task<SwaggerResponse<PingViewModel>> PostPingViewModelAsync(System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder = new System.Text.StringBuilder();
            urlBuilder.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/MiniGames/ping");
            var method = HTTPMethods.Post;

            var requestState = new RequestState()
            {
                RequestStartedAt = DateTime.Now,
                Method = method,
                Url = urlBuilder.ToString()
            };

            var requestParameters = new RequestParameters()
            {
                ApproximateSize = null,
                AuthToken = Token
            };

            byte[] payload = null;

            RaiseOnRequest();

            var progress = await NetworkConnectionManager
                .MakeRequest(
                    requestState.Url,
                    method,
                    payload,
                    requestParameters,
                    RequestOptions.None)
                .ToTask();

            var response = progress.request.Response;

            RaiseOnResponse(progress.request, requestState, response);

            var result = Newtonsoft.Json.JsonConvert.DeserializeObject<PingViewModel>(response.DataAsText);
            return new SwaggerResponse<PingViewModel>(response.StatusCode.ToString(), response.Headers, result);
        }
    }
}
