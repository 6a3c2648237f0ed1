using Albevio.ApiClients;
namespace Otogi.ApiClients
{
	using System = global::System;
	using UniRx;

	#region Battle

	[System.CodeDom.Compiler.GeneratedCode("NSwag", "11.17.19.0 (NJsonSchema v9.10.62.0 (Newtonsoft.Json v11.0.0.0))")]
	public class BattleClient : OtogiApiClientBase
	{
	    private System.Lazy<Newtonsoft.Json.JsonSerializerSettings> jsonSerializerSettings;
	
	    public BattleClient()
	    {
	        jsonSerializerSettings = new System.Lazy<Newtonsoft.Json.JsonSerializerSettings>(() => new Newtonsoft.Json.JsonSerializerSettings());
	    }
	
	    public System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<ActiveBattleViewModel>>> GetUserBattlesAsync()
	    {
	        return GetUserBattlesAsync(System.Threading.CancellationToken.None);
	    }
	
	    public async System.Threading.Tasks.Task<SwaggerResponse<System.Collections.Generic.List<ActiveBattleViewModel>>> GetUserBattlesAsync(System.Threading.CancellationToken cancellationToken)
	    {
	        var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/Battles");
            var method = BestHTTP.HTTPMethods.Get;
            var request = new RequestState { RequestStartedAt = System.DateTime.UtcNow, Method = method, Url = urlBuilder_.ToString() };
            var parameters = new RequestParameters { AuthToken = Token };
            byte[] bodyData = null;

            RaiseOnRequest();
            var responseReport = await NetworkConnectionManager.MakeRequest(request.Url, method, bodyData, parameters, RequestOptions.None).ToTask();

            var response = responseReport.request.Response;
            RaiseOnResponse(responseReport.request, request, response);
            var result = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.List<ActiveBattleViewModel>>(response.DataAsText);
            return new SwaggerResponse<System.Collections.Generic.List<ActiveBattleViewModel>>(response.StatusCode.ToString(), response.Headers, result);
	    }
	
	    public System.Threading.Tasks.Task<SwaggerResponse<BattleInfoViewModel>> GetBattleInfoAsync(int battleId)
	    {
	        return GetBattleInfoAsync(battleId, System.Threading.CancellationToken.None);
	    }
	
	    public async System.Threading.Tasks.Task<SwaggerResponse<BattleInfoViewModel>> GetBattleInfoAsync(int battleId, System.Threading.CancellationToken cancellationToken)
	    {
	        var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/Battles/{battleId}");
            urlBuilder_.Replace("{battleId}", System.Uri.EscapeDataString(ConvertToString(battleId, System.Globalization.CultureInfo.InvariantCulture)));
            var method = BestHTTP.HTTPMethods.Get;
            var request = new RequestState { RequestStartedAt = System.DateTime.UtcNow, Method = method, Url = urlBuilder_.ToString() };
            var parameters = new RequestParameters { AuthToken = Token };
            byte[] bodyData = null;

            RaiseOnRequest();
            var responseReport = await NetworkConnectionManager.MakeRequest(request.Url, method, bodyData, parameters, RequestOptions.None).ToTask();

            var response = responseReport.request.Response;
            RaiseOnResponse(responseReport.request, request, response);
            var result = Newtonsoft.Json.JsonConvert.DeserializeObject<BattleInfoViewModel>(response.DataAsText);
            return new SwaggerResponse<BattleInfoViewModel>(response.StatusCode.ToString(), response.Headers, result);
	    }
	
	    public System.Threading.Tasks.Task<SwaggerResponse<SurrenderViewModel>> SurrenderAsync(int battleId)
	    {
	        return SurrenderAsync(battleId, System.Threading.CancellationToken.None);
	    }
	
	    public async System.Threading.Tasks.Task<SwaggerResponse<SurrenderViewModel>> SurrenderAsync(int battleId, System.Threading.CancellationToken cancellationToken)
	    {
	        var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/Battles/{battleId}/surrender");
            urlBuilder_.Replace("{battleId}", System.Uri.EscapeDataString(ConvertToString(battleId, System.Globalization.CultureInfo.InvariantCulture)));
            var method = BestHTTP.HTTPMethods.Post;
            var request = new RequestState { RequestStartedAt = System.DateTime.UtcNow, Method = method, Url = urlBuilder_.ToString() };
            var parameters = new RequestParameters { AuthToken = Token };
            byte[] bodyData = null;

            RaiseOnRequest();
            var responseReport = await NetworkConnectionManager.MakeRequest(request.Url, method, bodyData, parameters, RequestOptions.None).ToTask();

            var response = responseReport.request.Response;
            RaiseOnResponse(responseReport.request, request, response);
            var result = Newtonsoft.Json.JsonConvert.DeserializeObject<SurrenderViewModel>(response.DataAsText);
            return new SwaggerResponse<SurrenderViewModel>(response.StatusCode.ToString(), response.Headers, result);
	    }
	
	    public System.Threading.Tasks.Task<SwaggerResponse<VictoryViewModel>> VictoryAsync(int battleId, VictoryAdditionalDataModel additionalData)
	    {
	        return VictoryAsync(battleId, additionalData, System.Threading.CancellationToken.None);
	    }
	
	    public async System.Threading.Tasks.Task<SwaggerResponse<VictoryViewModel>> VictoryAsync(int battleId, VictoryAdditionalDataModel additionalData, System.Threading.CancellationToken cancellationToken)
	    {
	        var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/Battles/{battleId}/victory");
            urlBuilder_.Replace("{battleId}", System.Uri.EscapeDataString(ConvertToString(battleId, System.Globalization.CultureInfo.InvariantCulture)));
            var method = BestHTTP.HTTPMethods.Post;
            var request = new RequestState { RequestStartedAt = System.DateTime.UtcNow, Method = method, Url = urlBuilder_.ToString() };
            var parameters = new RequestParameters { AuthToken = Token };
            byte[] bodyData = System.Text.Encoding.UTF8.GetBytes(Newtonsoft.Json.JsonConvert.SerializeObject(additionalData, jsonSerializerSettings.Value));

            RaiseOnRequest();
            var responseReport = await NetworkConnectionManager.MakeRequest(request.Url, method, bodyData, parameters, RequestOptions.None).ToTask();

            var response = responseReport.request.Response;
            RaiseOnResponse(responseReport.request, request, response);
            var result = Newtonsoft.Json.JsonConvert.DeserializeObject<VictoryViewModel>(response.DataAsText);
            return new SwaggerResponse<VictoryViewModel>(response.StatusCode.ToString(), response.Headers, result);
	    }
	
	    public System.Threading.Tasks.Task<SwaggerResponse<bool>> UploadTraceLogAsync(int battleId, TraceLogModel model)
	    {
	        return UploadTraceLogAsync(battleId, model, System.Threading.CancellationToken.None);
	    }
	
	    public async System.Threading.Tasks.Task<SwaggerResponse<bool>> UploadTraceLogAsync(int battleId, TraceLogModel model, System.Threading.CancellationToken cancellationToken)
	    {
	        var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/Battles/{battleId}/traceLog");
            urlBuilder_.Replace("{battleId}", System.Uri.EscapeDataString(ConvertToString(battleId, System.Globalization.CultureInfo.InvariantCulture)));
            var method = BestHTTP.HTTPMethods.Post;
            var request = new RequestState { RequestStartedAt = System.DateTime.UtcNow, Method = method, Url = urlBuilder_.ToString() };
            var parameters = new RequestParameters { AuthToken = Token };
            byte[] bodyData = System.Text.Encoding.UTF8.GetBytes(Newtonsoft.Json.JsonConvert.SerializeObject(model, jsonSerializerSettings.Value));

            RaiseOnRequest();
            var responseReport = await NetworkConnectionManager.MakeRequest(request.Url, method, bodyData, parameters, RequestOptions.None).ToTask();

            var response = responseReport.request.Response;
            RaiseOnResponse(responseReport.request, request, response);
            var result = Newtonsoft.Json.JsonConvert.DeserializeObject<bool>(response.DataAsText);
            return new SwaggerResponse<bool>(response.StatusCode.ToString(), response.Headers, result);
	    }
	
	    public System.Threading.Tasks.Task<SwaggerResponse<UseItemResult>> UseApItemAsync(int battleId)
	    {
	        return UseApItemAsync(battleId, System.Threading.CancellationToken.None);
	    }
	
	    public async System.Threading.Tasks.Task<SwaggerResponse<UseItemResult>> UseApItemAsync(int battleId, System.Threading.CancellationToken cancellationToken)
	    {
	        var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/Battles/{battleId}/useAPItem");
            urlBuilder_.Replace("{battleId}", System.Uri.EscapeDataString(ConvertToString(battleId, System.Globalization.CultureInfo.InvariantCulture)));
            var method = BestHTTP.HTTPMethods.Post;
            var request = new RequestState { RequestStartedAt = System.DateTime.UtcNow, Method = method, Url = urlBuilder_.ToString() };
            var parameters = new RequestParameters { AuthToken = Token };
            byte[] bodyData = null;

            RaiseOnRequest();
            var responseReport = await NetworkConnectionManager.MakeRequest(request.Url, method, bodyData, parameters, RequestOptions.None).ToTask();

            var response = responseReport.request.Response;
            RaiseOnResponse(responseReport.request, request, response);
            var result = Newtonsoft.Json.JsonConvert.DeserializeObject<UseItemResult>(response.DataAsText);
            return new SwaggerResponse<UseItemResult>(response.StatusCode.ToString(), response.Headers, result);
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

	
	#endregion

	#region Collaborations

	[System.CodeDom.Compiler.GeneratedCode("NSwag", "11.17.19.0 (NJsonSchema v9.10.62.0 (Newtonsoft.Json v11.0.0.0))")]
	public class CollaborationsClient : OtogiApiClientBase
	{
	    private System.Lazy<Newtonsoft.Json.JsonSerializerSettings> jsonSerializerSettings;
	
	    public CollaborationsClient()
	    {
	        jsonSerializerSettings = new System.Lazy<Newtonsoft.Json.JsonSerializerSettings>(() => new Newtonsoft.Json.JsonSerializerSettings());
	    }
	
	    public System.Threading.Tasks.Task<SwaggerResponse<CollaborationViewModel>> GetCollaborationDetailsAsync(int id)
	    {
	        return GetCollaborationDetailsAsync(id, System.Threading.CancellationToken.None);
	    }
	
	    public async System.Threading.Tasks.Task<SwaggerResponse<CollaborationViewModel>> GetCollaborationDetailsAsync(int id, System.Threading.CancellationToken cancellationToken)
	    {
	        var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/Collaborations/{id}");
            urlBuilder_.Replace("{id}", System.Uri.EscapeDataString(ConvertToString(id, System.Globalization.CultureInfo.InvariantCulture)));
            var method = BestHTTP.HTTPMethods.Get;
            var request = new RequestState { RequestStartedAt = System.DateTime.UtcNow, Method = method, Url = urlBuilder_.ToString() };
            var parameters = new RequestParameters { AuthToken = Token };
            byte[] bodyData = null;

            RaiseOnRequest();
            var responseReport = await NetworkConnectionManager.MakeRequest(request.Url, method, bodyData, parameters, RequestOptions.None).ToTask();

            var response = responseReport.request.Response;
            RaiseOnResponse(responseReport.request, request, response);
            var result = Newtonsoft.Json.JsonConvert.DeserializeObject<CollaborationViewModel>(response.DataAsText);
            return new SwaggerResponse<CollaborationViewModel>(response.StatusCode.ToString(), response.Headers, result);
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

	#endregion

	#region Configuration

	[System.CodeDom.Compiler.GeneratedCode("NSwag", "11.17.19.0 (NJsonSchema v9.10.62.0 (Newtonsoft.Json v11.0.0.0))")]
	public class ConfigurationClient : OtogiApiClientBase
	{
	    private System.Lazy<Newtonsoft.Json.JsonSerializerSettings> jsonSerializerSettings;
	
	    public ConfigurationClient()
	    {
	        jsonSerializerSettings = new System.Lazy<Newtonsoft.Json.JsonSerializerSettings>(() => new Newtonsoft.Json.JsonSerializerSettings());
	    }
	
	    public System.Threading.Tasks.Task<SwaggerResponse<EnvironmentConfigurationViewModel>> GetEnvironemtConfigurationAsync()
	    {
	        return GetEnvironemtConfigurationAsync(System.Threading.CancellationToken.None);
	    }
	
	    public async System.Threading.Tasks.Task<SwaggerResponse<EnvironmentConfigurationViewModel>> GetEnvironemtConfigurationAsync(System.Threading.CancellationToken cancellationToken)
	    {
	        var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/Configuration/Environment");
            var method = BestHTTP.HTTPMethods.Get;
            var request = new RequestState { RequestStartedAt = System.DateTime.UtcNow, Method = method, Url = urlBuilder_.ToString() };
            var parameters = new RequestParameters { AuthToken = Token };
            byte[] bodyData = null;

            RaiseOnRequest();
            var responseReport = await NetworkConnectionManager.MakeRequest(request.Url, method, bodyData, parameters, RequestOptions.None).ToTask();

            var response = responseReport.request.Response;
            RaiseOnResponse(responseReport.request, request, response);
            var result = Newtonsoft.Json.JsonConvert.DeserializeObject<EnvironmentConfigurationViewModel>(response.DataAsText);
            return new SwaggerResponse<EnvironmentConfigurationViewModel>(response.StatusCode.ToString(), response.Headers, result);
	    }

	    public System.Threading.Tasks.Task<SwaggerResponse<EnvironmentConfigurationViewModel>> GetEnvironemtConfigurationTorvatraAsync(string opensocial_app_id, int opensocial_viewer_id)
	    {
	        return GetEnvironemtConfigurationTorvatraAsync(opensocial_app_id, opensocial_viewer_id, System.Threading.CancellationToken.None);
	    }
	
	    public async System.Threading.Tasks.Task<SwaggerResponse<EnvironmentConfigurationViewModel>> GetEnvironemtConfigurationTorvatraAsync(string opensocial_app_id, int opensocial_viewer_id, System.Threading.CancellationToken cancellationToken)
	    {
	        var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/Configuration/Environment?");
            urlBuilder_.Append("opensocial_app_id=").Append(System.Uri.EscapeDataString(opensocial_app_id != null ? ConvertToString(opensocial_app_id, System.Globalization.CultureInfo.InvariantCulture) : "")).Append("&");
            urlBuilder_.Append("opensocial_viewer_id=").Append(System.Uri.EscapeDataString(ConvertToString(opensocial_viewer_id, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
            urlBuilder_.Length--;
            var method = BestHTTP.HTTPMethods.Post;
            var request = new RequestState { RequestStartedAt = System.DateTime.UtcNow, Method = method, Url = urlBuilder_.ToString() };
            var parameters = new RequestParameters { AuthToken = Token };
            byte[] bodyData = null;

            RaiseOnRequest();
            var responseReport = await NetworkConnectionManager.MakeRequest(request.Url, method, bodyData, parameters, RequestOptions.None).ToTask();

            var response = responseReport.request.Response;
            RaiseOnResponse(responseReport.request, request, response);
            var result = Newtonsoft.Json.JsonConvert.DeserializeObject<EnvironmentConfigurationViewModel>(response.DataAsText);
            return new SwaggerResponse<EnvironmentConfigurationViewModel>(response.StatusCode.ToString(), response.Headers, result);
	    }
	
	    public System.Threading.Tasks.Task<SwaggerResponse<GameConfigurationViewModel>> GetGameConfigurationAsync()
	    {
	        return GetGameConfigurationAsync(System.Threading.CancellationToken.None);
	    }
	
	    public async System.Threading.Tasks.Task<SwaggerResponse<GameConfigurationViewModel>> GetGameConfigurationAsync(System.Threading.CancellationToken cancellationToken)
	    {
	        var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/Configuration/Game");
            var method = BestHTTP.HTTPMethods.Get;
            var request = new RequestState { RequestStartedAt = System.DateTime.UtcNow, Method = method, Url = urlBuilder_.ToString() };
            var parameters = new RequestParameters { AuthToken = Token };
            byte[] bodyData = null;

            RaiseOnRequest();
            var responseReport = await NetworkConnectionManager.MakeRequest(request.Url, method, bodyData, parameters, RequestOptions.None).ToTask();

            var response = responseReport.request.Response;
            RaiseOnResponse(responseReport.request, request, response);
            var result = Newtonsoft.Json.JsonConvert.DeserializeObject<GameConfigurationViewModel>(response.DataAsText);
            return new SwaggerResponse<GameConfigurationViewModel>(response.StatusCode.ToString(), response.Headers, result);
	    }
	
	    public System.Threading.Tasks.Task<SwaggerResponse<EndpointConfigurationViewModel>> GetEndpointConfigurationAsync()
	    {
	        return GetEndpointConfigurationAsync(System.Threading.CancellationToken.None);
	    }
	
	    public async System.Threading.Tasks.Task<SwaggerResponse<EndpointConfigurationViewModel>> GetEndpointConfigurationAsync(System.Threading.CancellationToken cancellationToken)
	    {
	        var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/Configuration/Endpoints");
            var method = BestHTTP.HTTPMethods.Get;
            var request = new RequestState { RequestStartedAt = System.DateTime.UtcNow, Method = method, Url = urlBuilder_.ToString() };
            var parameters = new RequestParameters { AuthToken = Token };
            byte[] bodyData = null;

            RaiseOnRequest();
            var responseReport = await NetworkConnectionManager.MakeRequest(request.Url, method, bodyData, parameters, RequestOptions.None).ToTask();

            var response = responseReport.request.Response;
            RaiseOnResponse(responseReport.request, request, response);
            var result = Newtonsoft.Json.JsonConvert.DeserializeObject<EndpointConfigurationViewModel>(response.DataAsText);
            return new SwaggerResponse<EndpointConfigurationViewModel>(response.StatusCode.ToString(), response.Headers, result);
	    }

	    public System.Threading.Tasks.Task<SwaggerResponse<EndpointConfigurationViewModel>> GetEndpointConfiguration2Async()
	    {
	        return GetEndpointConfiguration2Async(System.Threading.CancellationToken.None);
	    }
	
	    public async System.Threading.Tasks.Task<SwaggerResponse<EndpointConfigurationViewModel>> GetEndpointConfiguration2Async(System.Threading.CancellationToken cancellationToken)
	    {
	        var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/Configuration/Endpoints");

            var method = BestHTTP.HTTPMethods.Post;
            var request = new RequestState { RequestStartedAt = System.DateTime.UtcNow, Method = method, Url = urlBuilder_.ToString() };
            var parameters = new RequestParameters { AuthToken = Token };
            byte[] bodyData = null;

            RaiseOnRequest();
            var responseReport = await NetworkConnectionManager.MakeRequest(request.Url, method, bodyData, parameters, RequestOptions.None).ToTask();

            var response = responseReport.request.Response;
            RaiseOnResponse(responseReport.request, request, response);
            var result = Newtonsoft.Json.JsonConvert.DeserializeObject<EndpointConfigurationViewModel>(response.DataAsText);
            return new SwaggerResponse<EndpointConfigurationViewModel>(response.StatusCode.ToString(), response.Headers, result);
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

	#endregion
}
