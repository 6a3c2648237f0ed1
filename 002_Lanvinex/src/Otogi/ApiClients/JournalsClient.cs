#pragma warning disable // Disable all warnings

namespace Otogi.ApiClients
{
    using System = global::System;
    using UniRx;

    /// <summary>マスタ図鑑系</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "11.17.19.0 (NJsonSchema v9.10.62.0 (Newtonsoft.Json v11.0.0.0))")]
    public class JournalsClient : OtogiApiClientBase
    {
        private System.Lazy<Newtonsoft.Json.JsonSerializerSettings> jsonSerializerSettings;

        public JournalsClient()
        {
            jsonSerializerSettings = new System.Lazy<Newtonsoft.Json.JsonSerializerSettings>(() =>
            {
                return new Newtonsoft.Json.JsonSerializerSettings();
            });
        }
        /// <summary>ユーザーが持っている武器図鑑情報を取得する</summary>
        /// <returns>OK</returns>
        public System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<JournalViewModelOfMWeapon>>> GetUWeaponsAsync()
        {
            return GetUWeaponsAsync(System.Threading.CancellationToken.None);
        }

        /// <summary>ユーザーが持っている武器図鑑情報を取得する</summary>
        /// <returns>OK</returns>
        public async System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<JournalViewModelOfMWeapon>>> GetUWeaponsAsync(System.Threading.CancellationToken cancellationToken)
        {
            System.Text.StringBuilder urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/Journals/MWeapons");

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
                var objectResponse_ = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.List<JournalViewModelOfMWeapon>>(response__.DataAsText);
                return new SwaggerResponse<System.Collections.Generic.List<JournalViewModelOfMWeapon>>(response__.StatusCode.ToString(), response__.Headers, objectResponse_);
            }
        }

        /// <summary>ユーザーが持っている素材図鑑情報を取得する</summary>
        /// <returns>OK</returns>
        public System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<int>>> GetUMaterialsAsync()
        {
            return GetUMaterialsAsync(System.Threading.CancellationToken.None);
        }

        /// <summary>ユーザーが持っている素材図鑑情報を取得する</summary>
        /// <returns>OK</returns>
        public async System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<int>>> GetUMaterialsAsync(System.Threading.CancellationToken cancellationToken)
        {
            System.Text.StringBuilder urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/Journals/MMaterials");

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
                var objectResponse_ = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.List<int>>(response__.DataAsText);
                return new SwaggerResponse<System.Collections.Generic.List<int>>(response__.StatusCode.ToString(), response__.Headers, objectResponse_);
            }
        }

        /// <summary>ユーザーが持っているモンスター図鑑情報を取得する</summary>
        /// <returns>OK</returns>
        public System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<int>>> GetUMonstersAsync()
        {
            return GetUMonstersAsync(System.Threading.CancellationToken.None);
        }

        /// <summary>ユーザーが持っているモンスター図鑑情報を取得する</summary>
        /// <returns>OK</returns>
        public async System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<int>>> GetUMonstersAsync(System.Threading.CancellationToken cancellationToken)
        {
            System.Text.StringBuilder urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/Journals/MMonsters");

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
                var objectResponse_ = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.List<int>>(response__.DataAsText);
                return new SwaggerResponse<System.Collections.Generic.List<int>>(response__.StatusCode.ToString(), response__.Headers, objectResponse_);
            }
        }

        /// <summary>ユーザーが持っている精霊図鑑情報を取得する</summary>
        /// <returns>OK</returns>
        public System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<int>>> GetUSpiritsAsync()
        {
            return GetUSpiritsAsync(System.Threading.CancellationToken.None);
        }

        /// <summary>ユーザーが持っている精霊図鑑情報を取得する</summary>
        /// <returns>OK</returns>
        public async System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<int>>> GetUSpiritsAsync(System.Threading.CancellationToken cancellationToken)
        {
            System.Text.StringBuilder urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/Journals/MSpirits");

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
                var objectResponse_ = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.List<int>>(response__.DataAsText);
                return new SwaggerResponse<System.Collections.Generic.List<int>>(response__.StatusCode.ToString(), response__.Headers, objectResponse_);
            }
        }

        /// <summary>ユーザーが持っているアイテム図鑑情報を取得する</summary>
        /// <returns>OK</returns>
        public System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<int>>> GetUItemsAsync()
        {
            return GetUItemsAsync(System.Threading.CancellationToken.None);
        }

        /// <summary>ユーザーが持っているアイテム図鑑情報を取得する</summary>
        /// <returns>OK</returns>
        public async System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<int>>> GetUItemsAsync(System.Threading.CancellationToken cancellationToken)
        {
            System.Text.StringBuilder urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/Journals/MItems");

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
                var objectResponse_ = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.List<int>>(response__.DataAsText);
                return new SwaggerResponse<System.Collections.Generic.List<int>>(response__.StatusCode.ToString(), response__.Headers, objectResponse_);
            }
        }

        /// <summary>ユーザーが持っている食事図鑑情報を取得する</summary>
        /// <returns>OK</returns>
        public System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<int>>> GetUFoodsAsync()
        {
            return GetUFoodsAsync(System.Threading.CancellationToken.None);
        }

        /// <summary>ユーザーが持っている食事図鑑情報を取得する</summary>
        /// <returns>OK</returns>
        public async System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<int>>> GetUFoodsAsync(System.Threading.CancellationToken cancellationToken)
        {
            System.Text.StringBuilder urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/Journals/MFoods");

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
                var objectResponse_ = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.List<int>>(response__.DataAsText);
                return new SwaggerResponse<System.Collections.Generic.List<int>>(response__.StatusCode.ToString(), response__.Headers, objectResponse_);
            }
        }

        /// <summary>ユーザーが持っているアクセサリー図鑑情報を取得する</summary>
        /// <returns>OK</returns>
        public System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<JournalViewModelOfMAccessory>>> GetUAccessorysAsync()
        {
            return GetUAccessorysAsync(System.Threading.CancellationToken.None);
        }

        /// <summary>ユーザーが持っているアクセサリー図鑑情報を取得する</summary>
        /// <returns>OK</returns>
        public async System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<JournalViewModelOfMAccessory>>> GetUAccessorysAsync(System.Threading.CancellationToken cancellationToken)
        {
            System.Text.StringBuilder urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/Journals/MAccessories");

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
                var objectResponse_ = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.List<JournalViewModelOfMAccessory>>(response__.DataAsText);
                return new SwaggerResponse<System.Collections.Generic.List<JournalViewModelOfMAccessory>>(response__.StatusCode.ToString(), response__.Headers, objectResponse_);
            }
        }

        /// <summary>ユーザーが食事のレシピデータを持っているか確認する</summary>
        /// <returns>OK</returns>
        public System.Threading.Tasks.Task<SwaggerResponse<bool>> IsAlreadyHaveRecipeAsync(int recipeId)
        {
            return IsAlreadyHaveRecipeAsync(recipeId, System.Threading.CancellationToken.None);
        }

        /// <summary>ユーザーが食事のレシピデータを持っているか確認する</summary>
        /// <returns>OK</returns>
        public async System.Threading.Tasks.Task<SwaggerResponse<bool>> IsAlreadyHaveRecipeAsync(int recipeId, System.Threading.CancellationToken cancellationToken)
        {
            System.Text.StringBuilder urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/Journals/MRecipes/{id}");
            urlBuilder_.Replace("{id}", System.Uri.EscapeDataString(ConvertToString(recipeId, System.Globalization.CultureInfo.InvariantCulture)));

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
                var objectResponse_ = Newtonsoft.Json.JsonConvert.DeserializeObject<bool>(response__.DataAsText);
                return new SwaggerResponse<bool>(response__.StatusCode.ToString(), response__.Headers, objectResponse_);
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
