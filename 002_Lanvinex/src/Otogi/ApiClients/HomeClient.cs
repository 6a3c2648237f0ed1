#pragma warning disable // Disable all warnings

namespace Otogi.ApiClients
{
    using System = global::System;
    using UniRx;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "11.17.19.0 (NJsonSchema v9.10.62.0 (Newtonsoft.Json v11.0.0.0))")]
    public class HomeClient : OtogiApiClientBase
    {
        private System.Lazy<Newtonsoft.Json.JsonSerializerSettings> jsonSerializerSettings;

        public HomeClient()
        {
            jsonSerializerSettings = new System.Lazy<Newtonsoft.Json.JsonSerializerSettings>(() =>
            {
                return new Newtonsoft.Json.JsonSerializerSettings();
            });
        }
        /// <summary>ホームを表示する</summary>
        /// <returns>OK</returns>
        public System.Threading.Tasks.Task<SwaggerResponse<HomeViewModel>> GetHomeAsync(int? favoriteMonsterId = null)
        {
            return GetHomeAsync(favoriteMonsterId, System.Threading.CancellationToken.None);
        }

        /// <summary>ホームを表示する</summary>
        /// <returns>OK</returns>
        public async System.Threading.Tasks.Task<SwaggerResponse<HomeViewModel>> GetHomeAsync(int? favoriteMonsterId, System.Threading.CancellationToken cancellationToken)
        {
            System.Text.StringBuilder urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/Home");
            if (favoriteMonsterId.HasValue)
            {
                urlBuilder_.AppendFormat("?favoriteMonsterId={0}", favoriteMonsterId.Value);
            }

            var method_ = BestHTTP.HTTPMethods.Get;
            var request_state_ = new RequestState
            {
                RequestStartedAt = System.DateTime.UtcNow,
                Method = method_,
                Url = urlBuilder_.ToString(),
            };

            var request_parameters_ = new RequestParameters
            {
                ApproximateSize = null,
                AuthToken = Token
            };
            byte[] raw_data_ = null;

            {
                RaiseOnRequest();

                var response_ = await NetworkConnectionManager.MakeRequest(request_state_.Url, method_, raw_data_, request_parameters_, RequestOptions.None).ToTask();
                var response__ = response_.request.Response;
                RaiseOnResponse(response_.request, request_state_, response__);
                var objectResponse_ = Newtonsoft.Json.JsonConvert.DeserializeObject<HomeViewModel>(response__.DataAsText);
                return new SwaggerResponse<HomeViewModel>(response__.StatusCode.ToString(), response__.Headers, objectResponse_);
            }
        }

        /// <summary>ホーム（ボタン下の数字情報のみ）を表示する</summary>
        /// <returns>OK</returns>
        public System.Threading.Tasks.Task<SwaggerResponse<HomeButtonCountersViewModel>> GetHomeButtonCountersAsync()
        {
            return GetHomeButtonCountersAsync(System.Threading.CancellationToken.None);
        }

        /// <summary>ホーム（ボタン下の数字情報のみ）を表示する</summary>
        /// <returns>OK</returns>
        public async System.Threading.Tasks.Task<SwaggerResponse<HomeButtonCountersViewModel>> GetHomeButtonCountersAsync(System.Threading.CancellationToken cancellationToken)
        {
            System.Text.StringBuilder urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/Home/ButtonCounters");

            var method_ = BestHTTP.HTTPMethods.Get;
            var request_state_ = new RequestState
            {
                RequestStartedAt = System.DateTime.UtcNow,
                Method = method_,
                Url = urlBuilder_.ToString(),
            };

            var request_parameters_ = new RequestParameters
            {
                ApproximateSize = null,
                AuthToken = Token
            };
            byte[] raw_data_ = null;

            {
                RaiseOnRequest();

                var response_ = await NetworkConnectionManager.MakeRequest(request_state_.Url, method_, raw_data_, request_parameters_, RequestOptions.None).ToTask();
                var response__ = response_.request.Response;
                RaiseOnResponse(response_.request, request_state_, response__);
                var objectResponse_ = Newtonsoft.Json.JsonConvert.DeserializeObject<HomeButtonCountersViewModel>(response__.DataAsText);
                return new SwaggerResponse<HomeButtonCountersViewModel>(response__.StatusCode.ToString(), response__.Headers, objectResponse_);
            }
        }

        public System.Threading.Tasks.Task<SwaggerResponse<string>> IndexAsync()
        {
            return IndexAsync(System.Threading.CancellationToken.None);
        }

        public async System.Threading.Tasks.Task<SwaggerResponse<string>> IndexAsync(System.Threading.CancellationToken cancellationToken)
        {
            System.Text.StringBuilder urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/");

            var method_ = BestHTTP.HTTPMethods.Get;
            var request_state_ = new RequestState
            {
                RequestStartedAt = System.DateTime.UtcNow,
                Method = method_,
                Url = urlBuilder_.ToString(),
            };

            var request_parameters_ = new RequestParameters
            {
                ApproximateSize = null,
                AuthToken = Token
            };
            byte[] raw_data_ = null;

            {
                RaiseOnRequest();

                var response_ = await NetworkConnectionManager.MakeRequest(request_state_.Url, method_, raw_data_, request_parameters_, RequestOptions.None).ToTask();
                var response__ = response_.request.Response;
                RaiseOnResponse(response_.request, request_state_, response__);
                var objectResponse_ = Newtonsoft.Json.JsonConvert.DeserializeObject<string>(response__.DataAsText);
                return new SwaggerResponse<string>(response__.StatusCode.ToString(), response__.Headers, objectResponse_);
            }
        }

        public System.Threading.Tasks.Task<SwaggerResponse<string>> Index2Async()
        {
            return Index2Async(System.Threading.CancellationToken.None);
        }

        public async System.Threading.Tasks.Task<SwaggerResponse<string>> Index2Async(System.Threading.CancellationToken cancellationToken)
        {
            System.Text.StringBuilder urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/Home/Index");

            var method_ = BestHTTP.HTTPMethods.Get;
            var request_state_ = new RequestState
            {
                RequestStartedAt = System.DateTime.UtcNow,
                Method = method_,
                Url = urlBuilder_.ToString(),
            };

            var request_parameters_ = new RequestParameters
            {
                ApproximateSize = null,
                AuthToken = Token
            };
            byte[] raw_data_ = null;

            {
                RaiseOnRequest();

                var response_ = await NetworkConnectionManager.MakeRequest(request_state_.Url, method_, raw_data_, request_parameters_, RequestOptions.None).ToTask();
                var response__ = response_.request.Response;
                RaiseOnResponse(response_.request, request_state_, response__);
                var objectResponse_ = Newtonsoft.Json.JsonConvert.DeserializeObject<string>(response__.DataAsText);
                return new SwaggerResponse<string>(response__.StatusCode.ToString(), response__.Headers, objectResponse_);
            }
        }

        private string ConvertToString(object value, System.Globalization.CultureInfo cultureInfo)
        {
            if (value is System.Enum)
            {
                string name = System.Enum.GetName(value.GetType(), value);
                if (name != null)
                {
                    var field = System.Reflection.IntrospectionExtensions.GetTypeInfo(value.GetType()).GetDeclaredField(name);
                    if (field != null)
                    {
                        var attribute = System.Reflection.CustomAttributeExtensions.GetCustomAttribute(field, typeof(System.Runtime.Serialization.EnumMemberAttribute))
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
                var valueArray = System.Linq.Enumerable.OfType<object>((System.Array)value);
                return string.Join(",", System.Linq.Enumerable.Select(valueArray, o => ConvertToString(o, cultureInfo)));
            }

            return System.Convert.ToString(value, cultureInfo);
        }
    }

}

#pragma warning restore  // Enable all warnings
