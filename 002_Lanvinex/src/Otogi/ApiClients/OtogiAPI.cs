using Newtonsoft.Json;
using Otogi.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using BestHTTP;
using UniRx;
using UnityEngine;
using UnityEngine.Networking;

namespace Otogi.ApiClients
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "11.17.19.0 (NJsonSchema v9.10.62.0 (Newtonsoft.Json v11.0.0.0))")]
	public class UPaymentsClient : OtogiApiClientBase
	{
	    private System.Lazy<Newtonsoft.Json.JsonSerializerSettings> jsonSerializerSettings;
	
	    public UPaymentsClient()
	    {
	        jsonSerializerSettings = new System.Lazy<Newtonsoft.Json.JsonSerializerSettings>(() => 
	        {
	            return new Newtonsoft.Json.JsonSerializerSettings();
	        });
	    }
	
	    /// <param name="opensocialAppId">(optional)</param>
	    /// <param name="platform">(optional)</param>
	    /// <returns>Success</returns>
		public Task<SwaggerResponse<PaymentResponse>> RegisterPaymentAsync(string opensocialAppId, Constant.OtogiPlatform platform, PaymentRegistrationRequest request)
	    {
	        return RegisterPaymentAsync(opensocialAppId, platform, request, CancellationToken.None);
	    }
	
	    /// <param name="opensocialAppId">(optional)</param>
	    /// <param name="platform">(optional)</param>
	    /// <returns>Success</returns>
		public async Task<SwaggerResponse<PaymentResponse>> RegisterPaymentAsync(string opensocialAppId, Constant.OtogiPlatform platform, PaymentRegistrationRequest request, CancellationToken cancellationToken)
	    {
	        var urlBuilder_ = new System.Text.StringBuilder();
	        urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/UPayments/register?");
	        urlBuilder_.Append("opensocialAppId=").Append(System.Uri.EscapeDataString(opensocialAppId != null ? ConvertToString(opensocialAppId, System.Globalization.CultureInfo.InvariantCulture) : "")).Append("&");
	        urlBuilder_.Append("platform=").Append(System.Uri.EscapeDataString(ConvertToString(platform, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
	        urlBuilder_.Length--;
	
	        var method = BestHTTP.HTTPMethods.Post;
		    var requestState = new RequestState
		    {
		        RequestStartedAt = DateTime.UtcNow,
		        Method = method,
		        Url = urlBuilder_.ToString()
		    };
		    var requestPrms = new RequestParameters
		    {
		        ApproximateSize = null,
		        AuthToken = Token
		    };
		    
			byte[] bodyRaw = null;
			var content_ = new System.Text.StringBuilder();
			content_.Append(Newtonsoft.Json.JsonConvert.SerializeObject(request, jsonSerializerSettings.Value));
			bodyRaw = Encoding.UTF8.GetBytes(content_.ToString());
			
		    RaiseOnRequest();
		    var progress = await NetworkConnectionManager.MakeRequest(requestState.Url, method, bodyRaw, requestPrms).ToTask();

		    var httpResponse = progress.request.Response;
		    RaiseOnResponse(progress.request, requestState, httpResponse);

            var result = Newtonsoft.Json.JsonConvert.DeserializeObject<PaymentResponse>(httpResponse.DataAsText);
            var status_ = (int) httpResponse.StatusCode;
            return new SwaggerResponse<PaymentResponse>(status_.ToString(), httpResponse.Headers, result);
	    }
	
	    /// <returns>Success</returns>
		public Task<SwaggerResponse<FinalizePaymentsViewModel>> FinalizePaymentsAsync()
	    {
	        return FinalizePaymentsAsync(CancellationToken.None);
	    }
	
	    /// <returns>Success</returns>
		public async Task<SwaggerResponse<FinalizePaymentsViewModel>> FinalizePaymentsAsync(CancellationToken cancellationToken)
	    {
	        var urlBuilder_ = new System.Text.StringBuilder();
	        urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/UPayments/finalize");
	
	        var method = BestHTTP.HTTPMethods.Post;
		    var requestState = new RequestState
		    {
		        RequestStartedAt = DateTime.UtcNow,
		        Method = method,
		        Url = urlBuilder_.ToString()
		    };
		    var requestPrms = new RequestParameters
		    {
		        ApproximateSize = null,
		        AuthToken = Token
		    };
		    
			byte[] bodyRaw = null;
			
		    RaiseOnRequest();
		    var progress = await NetworkConnectionManager.MakeRequest(requestState.Url, method, bodyRaw, requestPrms).ToTask();

		    var httpResponse = progress.request.Response;
		    RaiseOnResponse(progress.request, requestState, httpResponse);

            var result = Newtonsoft.Json.JsonConvert.DeserializeObject<FinalizePaymentsViewModel>(httpResponse.DataAsText);
            return new SwaggerResponse<FinalizePaymentsViewModel>(httpResponse.StatusCode.ToString(), httpResponse.Headers, result);
	    }
	
	    private string ConvertToString(object value, System.Globalization.CultureInfo cultureInfo)
	    {
	        if (value is System.Enum)
	        {
	            var name = System.Enum.GetName(value.GetType(), value);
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
	           return System.Convert.ToBase64String((byte[]) value);
	        }
	        else if (value.GetType().IsArray)
	        {
	            var array = System.Linq.Enumerable.OfType<object>((System.Array) value);
	            return string.Join(",", System.Linq.Enumerable.Select(array, o => ConvertToString(o, cultureInfo)));
	        }
	
	        return System.Convert.ToString(value, cultureInfo);
	    }
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "11.17.19.0 (NJsonSchema v9.10.62.0 (Newtonsoft.Json v11.0.0.0))")]
	public class USkillsClient : OtogiApiClientBase
	{
	    private System.Lazy<Newtonsoft.Json.JsonSerializerSettings> jsonSerializerSettings;
	
	    public USkillsClient()
	    {
	        jsonSerializerSettings = new System.Lazy<Newtonsoft.Json.JsonSerializerSettings>(() => 
	        {
	            return new Newtonsoft.Json.JsonSerializerSettings();
	        });
	    }
	
	    /// <returns>成功</returns>
		public Task<SwaggerResponse<System.Collections.Generic.List<USkillViewModel>>> GetAllUSkillsAsync()
	    {
	        return GetAllUSkillsAsync(CancellationToken.None);
	    }
	
	    /// <returns>成功</returns>
		public async Task<SwaggerResponse<System.Collections.Generic.List<USkillViewModel>>> GetAllUSkillsAsync(CancellationToken cancellationToken)
	    {
	        var urlBuilder_ = new System.Text.StringBuilder();
	        urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/USkills");
	
	        var method = BestHTTP.HTTPMethods.Get;
		    var requestState = new RequestState
		    {
		        RequestStartedAt = DateTime.UtcNow,
		        Method = method,
		        Url = urlBuilder_.ToString()
		    };
		    var requestPrms = new RequestParameters
		    {
		        ApproximateSize = null,
		        AuthToken = Token
		    };
		    
			byte[] bodyRaw = null;
			
		    RaiseOnRequest();
		    var progress = await NetworkConnectionManager.MakeRequest(requestState.Url, method, bodyRaw, requestPrms).ToTask();

		    var httpResponse = progress.request.Response;
		    RaiseOnResponse(progress.request, requestState, httpResponse);

            var result = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.List<USkillViewModel>>(httpResponse.DataAsText);
            return new SwaggerResponse<System.Collections.Generic.List<USkillViewModel>>(httpResponse.StatusCode.ToString(), httpResponse.Headers, result);
	    }
	
	    /// <param name="uSkillId">ユーザスキルID</param>
	    /// <returns>成功</returns>
		public Task<SwaggerResponse<SkillEnhanceResultViewModel>> EnhanceSkillAsync(int uSkillId, EnhanceModel2 enhanceModel)
	    {
	        return EnhanceSkillAsync(uSkillId, enhanceModel, CancellationToken.None);
	    }
	
	    /// <param name="uSkillId">ユーザスキルID</param>
	    /// <returns>成功</returns>
		public async Task<SwaggerResponse<SkillEnhanceResultViewModel>> EnhanceSkillAsync(int uSkillId, EnhanceModel2 enhanceModel, CancellationToken cancellationToken)
	    {
	        var urlBuilder_ = new System.Text.StringBuilder();
	        urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/USkills/{uSkillId}/enhance");
	        urlBuilder_.Replace("{uSkillId}", System.Uri.EscapeDataString(ConvertToString(uSkillId, System.Globalization.CultureInfo.InvariantCulture)));
	
	        var method = BestHTTP.HTTPMethods.Post;
		    var requestState = new RequestState
		    {
		        RequestStartedAt = DateTime.UtcNow,
		        Method = method,
		        Url = urlBuilder_.ToString()
		    };
		    var requestPrms = new RequestParameters
		    {
		        ApproximateSize = null,
		        AuthToken = Token
		    };
		    
			byte[] bodyRaw = null;
			var content_ = new System.Text.StringBuilder();
			content_.Append(Newtonsoft.Json.JsonConvert.SerializeObject(enhanceModel, jsonSerializerSettings.Value));
			bodyRaw = Encoding.UTF8.GetBytes(content_.ToString());
		    
		    RaiseOnRequest();
		    var progress = await NetworkConnectionManager.MakeRequest(requestState.Url, method, bodyRaw, requestPrms).ToTask();

		    var httpResponse = progress.request.Response;
		    RaiseOnResponse(progress.request, requestState, httpResponse);

            var result = Newtonsoft.Json.JsonConvert.DeserializeObject<SkillEnhanceResultViewModel>(httpResponse.DataAsText);
            return new SwaggerResponse<SkillEnhanceResultViewModel>(httpResponse.StatusCode.ToString(), httpResponse.Headers, result);
	    }
	
	    /// <param name="uMonsterId">ユーザモンスターID</param>
	    /// <param name="uSkillId">ユーザスキルID</param>
	    /// <param name="slotNo">装着スロット</param>
	    /// <returns>成功</returns>
		public Task<SwaggerResponse<UMonsterDetailViewModel>> PostEquipmentAsync(int uMonsterId, int uSkillId, int slotNo)
	    {
	        return PostEquipmentAsync(uMonsterId, uSkillId, slotNo, CancellationToken.None);
	    }
	
	    /// <param name="uMonsterId">ユーザモンスターID</param>
	    /// <param name="uSkillId">ユーザスキルID</param>
	    /// <param name="slotNo">装着スロット</param>
	    /// <returns>成功</returns>
		public async Task<SwaggerResponse<UMonsterDetailViewModel>> PostEquipmentAsync(int uMonsterId, int uSkillId, int slotNo, CancellationToken cancellationToken)
	    {
	        var urlBuilder_ = new System.Text.StringBuilder();
	        urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/USkill/Equipment/{uMonsterId}/{uSkillId}/{slotNo}");
	        urlBuilder_.Replace("{uMonsterId}", System.Uri.EscapeDataString(ConvertToString(uMonsterId, System.Globalization.CultureInfo.InvariantCulture)));
	        urlBuilder_.Replace("{uSkillId}", System.Uri.EscapeDataString(ConvertToString(uSkillId, System.Globalization.CultureInfo.InvariantCulture)));
	        urlBuilder_.Replace("{slotNo}", System.Uri.EscapeDataString(ConvertToString(slotNo, System.Globalization.CultureInfo.InvariantCulture)));
	
	        var method = BestHTTP.HTTPMethods.Post;
		    var requestState = new RequestState
		    {
		        RequestStartedAt = DateTime.UtcNow,
		        Method = method,
		        Url = urlBuilder_.ToString()
		    };
		    var requestPrms = new RequestParameters
		    {
		        ApproximateSize = null,
		        AuthToken = Token
		    };
		    
			byte[] bodyRaw = null;
			
		    RaiseOnRequest();
		    var progress = await NetworkConnectionManager.MakeRequest(requestState.Url, method, bodyRaw, requestPrms).ToTask();

		    var httpResponse = progress.request.Response;
		    RaiseOnResponse(progress.request, requestState, httpResponse);

            var result = Newtonsoft.Json.JsonConvert.DeserializeObject<UMonsterDetailViewModel>(httpResponse.DataAsText);
            return new SwaggerResponse<UMonsterDetailViewModel>(httpResponse.StatusCode.ToString(), httpResponse.Headers, result);
	    }
	
	    /// <param name="uMonsterId">ユーザモンスターID</param>
	    /// <param name="slotNo">排出スロット</param>
	    /// <returns>成功</returns>
		public Task<SwaggerResponse<UMonsterDetailViewModel>> PostBindCastOffAsync(int uMonsterId, int slotNo)
	    {
	        return PostBindCastOffAsync(uMonsterId, slotNo, CancellationToken.None);
	    }
	
	    /// <param name="uMonsterId">ユーザモンスターID</param>
	    /// <param name="slotNo">排出スロット</param>
	    /// <returns>成功</returns>
		public async Task<SwaggerResponse<UMonsterDetailViewModel>> PostBindCastOffAsync(int uMonsterId, int slotNo, CancellationToken cancellationToken)
	    {
	        var urlBuilder_ = new System.Text.StringBuilder();
	        urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/USkill/BindCastOff/{uMonsterId}/{slotNo}");
	        urlBuilder_.Replace("{uMonsterId}", System.Uri.EscapeDataString(ConvertToString(uMonsterId, System.Globalization.CultureInfo.InvariantCulture)));
	        urlBuilder_.Replace("{slotNo}", System.Uri.EscapeDataString(ConvertToString(slotNo, System.Globalization.CultureInfo.InvariantCulture)));
	
	        var method = BestHTTP.HTTPMethods.Post;
		    var requestState = new RequestState
		    {
		        RequestStartedAt = DateTime.UtcNow,
		        Method = method,
		        Url = urlBuilder_.ToString()
		    };
		    var requestPrms = new RequestParameters
		    {
		        ApproximateSize = null,
		        AuthToken = Token
		    };
		    
			byte[] bodyRaw = null;
			
		    RaiseOnRequest();
		    var progress = await NetworkConnectionManager.MakeRequest(requestState.Url, method, bodyRaw, requestPrms).ToTask();

		    var httpResponse = progress.request.Response;
		    RaiseOnResponse(progress.request, requestState, httpResponse);

            var result = Newtonsoft.Json.JsonConvert.DeserializeObject<UMonsterDetailViewModel>(httpResponse.DataAsText);
            return new SwaggerResponse<UMonsterDetailViewModel>(httpResponse.StatusCode.ToString(), httpResponse.Headers, result);
	    }
	
	    /// <returns>成功</returns>
		public Task<SwaggerResponse<bool>> PostUpdateFavAsync(int uSkillId)
	    {
	        return PostUpdateFavAsync(uSkillId, CancellationToken.None);
	    }
	
	    /// <returns>成功</returns>
		public async Task<SwaggerResponse<bool>> PostUpdateFavAsync(int uSkillId, CancellationToken cancellationToken)
	    {
	        var urlBuilder_ = new System.Text.StringBuilder();
	        urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/USkill/ChangeFav/{uSkillId}");
	        urlBuilder_.Replace("{uSkillId}", System.Uri.EscapeDataString(ConvertToString(uSkillId, System.Globalization.CultureInfo.InvariantCulture)));
	
	        var method = BestHTTP.HTTPMethods.Post;
		    var requestState = new RequestState
		    {
		        RequestStartedAt = DateTime.UtcNow,
		        Method = method,
		        Url = urlBuilder_.ToString()
		    };
		    var requestPrms = new RequestParameters
		    {
		        ApproximateSize = null,
		        AuthToken = Token
		    };
		    
			byte[] bodyRaw = null;
			
		    RaiseOnRequest();
		    var progress = await NetworkConnectionManager.MakeRequest(requestState.Url, method, bodyRaw, requestPrms).ToTask();

		    var httpResponse = progress.request.Response;
		    RaiseOnResponse(progress.request, requestState, httpResponse);

            var result = Newtonsoft.Json.JsonConvert.DeserializeObject<bool>(httpResponse.DataAsText);
            return new SwaggerResponse<bool>(httpResponse.StatusCode.ToString(), httpResponse.Headers, result);
	    }
	
	    /// <returns>成功</returns>
		public Task<SwaggerResponse<System.Collections.Generic.List<MSkillEnhanceRateViewModel>>> GetMSkillEnhanceRatesAsync()
	    {
	        return GetMSkillEnhanceRatesAsync(CancellationToken.None);
	    }
	
	    /// <returns>成功</returns>
		public async Task<SwaggerResponse<System.Collections.Generic.List<MSkillEnhanceRateViewModel>>> GetMSkillEnhanceRatesAsync(CancellationToken cancellationToken)
	    {
	        var urlBuilder_ = new System.Text.StringBuilder();
	        urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/USkills/enhanceRates");
	
	        var method = BestHTTP.HTTPMethods.Get;
		    var requestState = new RequestState
		    {
		        RequestStartedAt = DateTime.UtcNow,
		        Method = method,
		        Url = urlBuilder_.ToString()
		    };
		    var requestPrms = new RequestParameters
		    {
		        ApproximateSize = null,
		        AuthToken = Token
		    };
		    
			byte[] bodyRaw = null;
			
		    RaiseOnRequest();
		    var progress = await NetworkConnectionManager.MakeRequest(requestState.Url, method, bodyRaw, requestPrms).ToTask();

		    var httpResponse = progress.request.Response;
		    RaiseOnResponse(progress.request, requestState, httpResponse);

            var result = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.List<MSkillEnhanceRateViewModel>>(httpResponse.DataAsText);
            return new SwaggerResponse<System.Collections.Generic.List<MSkillEnhanceRateViewModel>>(httpResponse.StatusCode.ToString(), httpResponse.Headers, result);
	    }
	
	    private string ConvertToString(object value, System.Globalization.CultureInfo cultureInfo)
	    {
	        if (value is System.Enum)
	        {
	            var name = System.Enum.GetName(value.GetType(), value);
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
	           return System.Convert.ToBase64String((byte[]) value);
	        }
	        else if (value.GetType().IsArray)
	        {
	            var array = System.Linq.Enumerable.OfType<object>((System.Array) value);
	            return string.Join(",", System.Linq.Enumerable.Select(array, o => ConvertToString(o, cultureInfo)));
	        }
	
	        return System.Convert.ToString(value, cultureInfo);
	    }
	}
}
