/*
 * Acts as the game's lazily created, scene-persistent hub for talking to the backend. It loads and
 * defaults the player's stored preferences, sends JSON HTTP requests, and fetches static images.
 * Every HTTP overload funnels into one of two Download coroutines. Each coroutine builds the
 * absolute URL, attaches the token header and an optional JSON body, and wraps the caller's
 * callback so completion is timed and counted. ActiveRequestsCount and IsLoadingShown are shared
 * by WrapCallback and SlowRequest. Any request still pending after two seconds raises one shared
 * loading indicator, which is hidden once the counter returns to zero.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BestHTTP;
using Newtonsoft.Json;
using Otogi;
using Otogi.ApiClients;
using UniRx;
using UnityEngine;

public class DataManager : MonoBehaviour
{
    #region
    // 싱글톤
    private static DataManager instance;

    public string Data { get; set; }
    public string Url { get; set; }
    
    /// <summary>
    /// Raised in HttpRequest before the coroutine starts and lowered in WrapCallback's finally
    /// block, so it counts requests that have been issued but whose callback has not yet finished.
    /// </summary>
    private int ActiveRequestsCount { get; set; } = 0;

    /// <summary>
    /// True while this manager has asked NowLoading to show the ApiRequest indicator; one flag
    /// covers all requests in flight.
    /// </summary>
    private bool IsLoadingShown { get; set; } = false;

    public static DataManager Instance
    {
        get
        {
            if (instance == null)
            {
                GameObject container = new GameObject("DataManager");
                instance = container.AddComponent<DataManager>();
            }

            return instance;
        }
    }

    void Awake()
    {
        // Keeps the created container, and with it the coroutines running on it, alive across
        // scene loads.
        DontDestroyOnLoad(gameObject);
    }

    #endregion

    #region PlayerPrefs_Data
    /// <summary>
    /// The member names, not their numeric values, become server keys through GetSaveModelKeyName.
    /// For example, AdvSkip becomes the path segment "AdvSkip".
    /// </summary>
    public enum SaveModelKey
    {
        Monster = 0,
        Weapon = 1,
        Accessory = 2,
        Skill = 3,
        Battle = 4,
        SelectedPartyIndex = 5, // 최근에 사용한 파티 인덱스 저장용
        AdvSkip = 6,            // ADV 스킵 여부
        Friend = 7,             // 프랜드 뽑기 확률 저장용
        HasViewedParty = 8,     // 한 번이라도 파티 화면 들어갔는지 체크하는 bool
        HasViewedStory = 9,     // 한 번이라도 스토리 화면 들어갔는지 체크하는 bool
        HasViewedCharacterList = 10, // 한 번이라도 캐릭터 리스트 화면 들어갔는지 체크하는 bool
        HasViewedSkill = 11,    // 한 번이라도 스킬 화면 들어갔는지 체크하는 bool
        HasViewedWorkshop = 12, // 한 번이라도 워크숍 화면 들어갔는지 체크하는 bool      
        HasViewedMission = 13,  // 한 번이라도 미션 화면 들어갔는지 체크하는 bool
        HasViewedAcademy = 14,  // 한 번이라도 학원 화면 들어갔는지 체크하는 bool
        HasViewedBattle = 15,   // 한 번이라도 배틀 화면 들어갔는지 체크하는 bool
        HasViewedPVP = 16,   		// 한 번이라도 PVP 화면 들어갔는지 체크하는 bool     
    }

    /// <summary>
    /// Holds the last preferences read by GetSaveValue; before that read, or after a failed one,
    /// every field is null.
    /// </summary>
    public SaveModel SaveModels = new SaveModel();

    //서버 통신 
    //PlayerPrefs 서버에 데이터 저장
    public void PutSaveValue(string key, string value)
    {
        // Sends the value wrapped as a JSON object with a single Value property; the empty
        // callback means the outcome of the PUT is ignored.
        Global.DataMng.HttpPutRequest<SaveValueModel, string>($"api/UUser/Preference/{key}", new SaveValueModel(value), response =>
        {
            
        });
    }

    
    // 튜토리얼 구현으로 인해 예외처리 후 저장된 값이 없을 때 값 추가
    // 예외처리 최적화로 인해 예외처리 -> 기본 값으로 교체 후 즉시 새로 추가 
    // get 동시 put
    public void GetSaveValue(System.Action endCallBack)
    {
        // A failed request, a non-JSON reply, or a null body all leave response.Data null. In that
        // case SaveModels keeps its previous contents and the caller is still notified.
        Global.DataMng.HttpGetRequest<SaveModel>("api/UUser/Preferences", response =>
        {
            if (response.Data == null)
            {
                endCallBack();
                return;
            }

            // The server object replaces the local one wholesale, so any field the server omits
            // arrives as null and is defaulted below.
            SaveModels = response.Data;

            // Each missing preference is defaulted locally and written back at once. The writes
            // are fire-and-forget, so endCallBack can run before any of them completes.
            if (SaveModels.Monster == null)
            {
                SaveModels.Monster = "0";
                Global.DataMng.PutSaveValue(GetSaveModelKeyName(SaveModelKey.Monster), "0");
            }

            if (SaveModels.Weapon == null)
            {
                SaveModels.Weapon = "0";
                Global.DataMng.PutSaveValue(GetSaveModelKeyName(SaveModelKey.Weapon), "0");
            }

            if (SaveModels.Accessory == null)
            {
                SaveModels.Accessory = "0";
                Global.DataMng.PutSaveValue(GetSaveModelKeyName(SaveModelKey.Accessory), "0");
            }

            if (SaveModels.Skill == null)
            {
                SaveModels.Skill = "0";
                Global.DataMng.PutSaveValue(GetSaveModelKeyName(SaveModelKey.Skill), "0");
            }

            if (SaveModels.SelectedPartyIndex == null)
            {
                SaveModels.SelectedPartyIndex = "0";
                Global.DataMng.PutSaveValue(GetSaveModelKeyName(SaveModelKey.SelectedPartyIndex), "0");
            }

            if (SaveModels.AdvSkip == null)
            {
                // AdvSkip is stored as the text "false" rather than "0", unlike the other
                // defaulted fields.
                SaveModels.AdvSkip = "false";
                Global.DataMng.PutSaveValue(GetSaveModelKeyName(SaveModelKey.AdvSkip), "false");
            }

            if (SaveModels.Friend == null)
            {
                SaveModels.Friend = "0";
                Global.DataMng.PutSaveValue(GetSaveModelKeyName(SaveModelKey.Friend), "0");
            }

            // Keys such as Battle and the HasViewed flags have no field in SaveModel, so they are
            // neither read into it nor defaulted here.
            endCallBack();
        });
    }

    public string GetSaveModelKeyName(SaveModelKey saveModelKey)
    {
        // Returns the enum member's name, for example "SelectedPartyIndex" for value 5, which
        // PutSaveValue uses as the last URL segment.
        return Enum.GetName(typeof(SaveModelKey), saveModelKey);
    }

    /// <summary>
    /// Every preference is kept as a string, so numbers and booleans must be parsed by whoever
    /// reads them.
    /// </summary>
    public class SaveModel
    {
        public string Monster { get; set; }
        public string Weapon { get; set; }
        public string Accessory { get; set; }
        public string Skill { get; set; }
        public string SelectedPartyIndex { get; set; }
        public string AdvSkip { get; set; }
        public string Friend { get; set; }
    }

	/// <summary>
	/// Serialized by JsonConvert in Download as the PUT body, giving an object with one Value
	/// property.
	/// </summary>
	public class SaveValueModel
    {		
		public string Value { get; set; }

        public SaveValueModel(string value)
        {
			Value = value;
		}
	}

    #endregion PlayerPrefs_Data

    // Request
    public string ResolveStaticImageUrl(string urlPart)
    {
        // Plain concatenation with no version query, unlike the URIs built by the image
        // downloaders below.
        return Global.Environment.StaticContentUrl + urlPart;
    }

    public void HttpGetRequest<TResponse>(string url, Action<ApiResponse<TResponse>> callback)
    {
        // The (object)null argument fixes TBody to object and means no body is sent; the typed
        // callback sends this to the deserializing Download.
        HttpRequest(url, HTTPMethods.Get, (object)null, callback);
    }

    public void HttpGetRequest(string url, Action<ApiResponse<string>> callback)
    {
        // A string callback matches the non-generic-response HttpRequest overload, so the body is
        // delivered as raw text without JSON parsing.
        HttpRequest(url, HTTPMethods.Get, (object)null, callback);
    }

    public void HttpPostRequest<TBody, TResponse>(string url, TBody data, Action<ApiResponse<TResponse>> callback)
    {
        HttpRequest<TBody,TResponse>(url, HTTPMethods.Post, data, callback);
    }
    
    public void HttpPostRequest<TResponse>(string url, Action<ApiResponse<TResponse>> endCall)
    {
        HttpRequest(url, HTTPMethods.Post, (object)null, endCall);
    }

    public void HttpPostRequest (string url, Action<ApiResponse<string>> endCall)
    {
        HttpRequest(url, HTTPMethods.Post, (object)null, endCall);
    }

    public void HttpPutRequest<TBody, TResponse>(string url, TBody data, Action<ApiResponse<TResponse>> callback)
    {
        HttpRequest<TBody, TResponse>(url, HTTPMethods.Put, data, callback);
    }
    
    public void HttpPutRequest<TResponse>(string url, Action<ApiResponse<TResponse>> endCall)
    {
        HttpRequest(url, HTTPMethods.Put, (object)null, endCall);
    }

    public void HttpPutRequest (string url, Action<ApiResponse<string>> endCall)
    {
        HttpRequest(url, HTTPMethods.Put, (object)null, endCall);
    }

    public void HttpRequest<TResponse>(string url, HTTPMethods type, Action<ApiResponse<TResponse>> callback)
    {
        HttpRequest(url, type, (object)null, callback);
    }

    public void HttpRequest(string url, HTTPMethods type, Action<ApiResponse<string>> callback)
    {
        HttpRequest(url, type, (object)null, callback);
    }

    public void HttpRequest<TBody, TResponse>(string url, HTTPMethods type, TBody data, Action<ApiResponse<TResponse>> callback)
    {
        // The count goes up before the coroutine begins, so the "+ HTTP" log in Download already
        // includes this request.
        ActiveRequestsCount++;
        StartCoroutine(Download(url, type, data, callback));
    }

    public void HttpRequest<TBody>(string url, HTTPMethods type, TBody data, Action<ApiResponse<string>> callback)
    {   
        ActiveRequestsCount++;
        // Ends in Download<TBody>, which copies the response text into Data instead of
        // deserializing it.
        StartCoroutine(Download(url, type, data, callback));
    }

    public void GetStaticImage(string url, Action<Texture> callback)
    {
        // Image downloads bypass ActiveRequestsCount and the loading indicator, and send no token
        // header.
        StartCoroutine(DownloadStaticImage(url, callback));
    }

    public void GetStaticImageAsSprite(string url, Action<Sprite> callback)
    {
        StartCoroutine(DownloadStaticImageAsSprite(url, callback));
    }

    private IEnumerator DownloadStaticImageAsSprite(string url, Action<Sprite> callback)
    {
        // Appending the client version as the query string changes the URI whenever that version
        // changes.
        var uri = $"{Global.Environment.StaticContentUrl}{url}?{Global.OriginClientVersion}";
        WWW www = new WWW(uri);
        yield return www;

        // Created at zero size; LoadImageIntoTexture resizes it to the downloaded image's
        // dimensions.
        Texture2D texture2D = new Texture2D(0, 0, TextureFormat.RGBA4444, false);
        www.LoadImageIntoTexture(texture2D);

        // Covers the whole texture with the pivot at its centre.
        Sprite sprite = Sprite.Create(texture2D, new Rect(0, 0, texture2D.width, texture2D.height),
            new Vector2(0.5f, 0.5f));

        callback(sprite);
    }

    public IEnumerator GetStaticImageSync(string url, Action<Texture> callback)
    {
        // Returns the enumerator without starting it, so the caller must yield it from its own
        // coroutine for the download to happen.
        return DownloadStaticImage(url, callback);
    }

    public IObservable<Unit> GetStaticImageObservable(string url, Action<Texture> callback)
    {
        // FromCoroutine defers the download until the observable is subscribed.
        return Observable.FromCoroutine(() => DownloadStaticImage(url, callback));
    }

    private IEnumerator DownloadStaticImage(string url, Action<Texture> callback)
    {
        var uri = $"{Global.Environment.StaticContentUrl}{url}?{Global.OriginClientVersion}";

        WWW www = new WWW(uri);
        yield return www;

        callback(www.texture);
    }

    private Action<T> WrapCallback<T>(Action<T> callback, RequestState requestState)
    {
        // The returned action is what both Download coroutines call exactly once per request, on
        // every outcome path.
        return result =>
        {   
            double duration = (DateTime.UtcNow - requestState.RequestStartedAt).TotalMilliseconds;
            // Marking completion before the callback runs stops a pending SlowRequest from raising
            // the indicator afterwards.
            requestState.IsRequestCompleted = true;

            try
            {                
                callback(result);
            }
            finally
            {
                // Done in finally so a throwing callback still releases its slot. Otherwise the
                // count would never reach zero and the indicator would stay up.
                ActiveRequestsCount--;
                
                Debug.Log($"- HTTP {requestState.Method} {requestState.Url} took {duration}ms\n{ActiveRequestsCount} Active requests");

                // For example, with three requests in flight and the indicator raised by one slow
                // request, it is hidden only after the third callback returns and the count
                // reaches 0.
                if (IsLoadingShown && ActiveRequestsCount == 0)
                {
                    IsLoadingShown = false;
                    if (Global.NowLoading != null)
                        Global.NowLoading.Hide(Otogi.NowLoadingManager.Priority.ApiRequest);
                }
            }
        };
    }

    private IEnumerator SlowRequest(RequestState state)
    {
        // Started alongside each request, so every request gets its own two-second timer.
        yield return new WaitForSeconds(2f);
        // Only the first slow request raises the indicator; later ones find IsLoadingShown already
        // set and just skip.
        if (!IsLoadingShown && !state.IsRequestCompleted)
        {
            IsLoadingShown = true;
            if (Global.NowLoading != null)
                Global.NowLoading.Show(Otogi.NowLoadingManager.Priority.ApiRequest).Subscribe(_ => {}).AddTo(this);   
            Debug.Log("Very slow request!");
        }
    }

    private IEnumerator Download<TBody>(string url, HTTPMethods method, TBody data, Action<ApiResponse<string>> callback)
    {
        Debug.Log($"+ HTTP {method} {url}\n{ActiveRequestsCount} Active requests");

        var requestState = new RequestState() { RequestStartedAt = DateTime.UtcNow, Method = method, Url = url };
        var onComplete = this.WrapCallback(callback, requestState);

        // An empty URL completes immediately as a failure; no timer is started and nothing is
        // sent.
        if (String.IsNullOrEmpty(url))
        {
            onComplete(new ApiResponse<string>() { IsSuccess = false});
            yield break;
        }
         
        StartCoroutine(SlowRequest(requestState));

        // Trimming both sides joins with exactly one slash. For example, base "root/" and url
        // "/api/UUser/Preferences" give "root/api/UUser/Preferences".
        var request = new HTTPRequest(new Uri(EnvironmentManager.Instance.GetApiBaseUrl().TrimEnd('/') + "/" + url.TrimStart('/')), method, isKeepAlive: true, disableCache: false, callback: (request, response) =>
        {
            // A null response is reported as a failure with StatusCode left at 0 and no RawData.
            if (response == null)
            {
                onComplete(new ApiResponse<string>() { IsSuccess = false });
                return;
            }

            // Starts optimistic; each failure branch below clears IsSuccess before handing the
            // wrapper on.
            var wrappedResponse = new ApiResponse<string>()
            {
                RawData = response.DataAsText,
                IsSuccess = true,
                StatusCode = response.StatusCode
            };

            var date = response.GetHeaderValues("Date").FirstOrDefault();

            if (!response.IsSuccess)
            {
                if (response.StatusCode == 404)
                {
                    wrappedResponse.IsSuccess = false;
                    onComplete(wrappedResponse);
                }
                else if (response.StatusCode == 401)
                {
                    // Clears the popup's button actions, then runs the caller's callback before
                    // opening the "Error" popup.
                    Global.PopMng.btnAction = new Action[0];
                    onComplete(wrappedResponse);
                    Global.PopMng.PopOpen("Error");

                    //컨펌이 호출된 시점에서 콜백이 바로 오면 부모 함수의 바운더리 밖이라 오류 
                }
                else
		        {
                    ApiError apiError = null;

                    // The error body is parsed into ApiError only when the reply declares a JSON
                    // content type; otherwise ApiError stays null.
                    if (this.TryDeserializeObject(response, out apiError))
                    {
                        wrappedResponse.ApiError = apiError;
                    }

                    wrappedResponse.IsSuccess = false;
                    
                    onComplete( wrappedResponse );
                }
                
                return;
            }        

            try
            {
                // On this raw-text path, Data and RawData hold the same text on success.
                wrappedResponse.Data = response.DataAsText;
            }
            catch (Exception exception)
            {
                wrappedResponse.Exception = exception;
                wrappedResponse.IsSuccess = false;
            }
            
            onComplete( wrappedResponse ); 
        });
        
        // Every API request carries the current access token, read at send time, in a header named
        // "token".
        request.SetHeader("token", OtogiApiClientCreator.Instance.AccessToken);
        request.SetHeader("Accept", "application/Json");

        // The null-body overloads pass (object)null, so they send neither a Content-Type header
        // nor a body.
        if (data != null)
        {
            request.SetHeader("Content-Type", "application/Json");
            request.RawData = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(data));
        }

        // Yielding the BestHTTP request suspends this coroutine until the request finishes; the
        // outcome is delivered only through the callback above.
        yield return request.Send();
    }

    private IEnumerator Download<TBody, TResponse>(string url, HTTPMethods method, TBody data, Action<ApiResponse<TResponse>> callback)
    {   
        Debug.Log($"+ HTTP {method} {url}\n{ActiveRequestsCount} Active requests");

        var requestState = new RequestState() { RequestStartedAt = DateTime.UtcNow, Method = method, Url = url };
        var onComplete = this.WrapCallback(callback, requestState);

        if (String.IsNullOrEmpty(url))
        {
            onComplete(new ApiResponse<TResponse>() { IsSuccess = false });
            yield break;
        }

        StartCoroutine(SlowRequest(requestState));

        var request = new HTTPRequest(new Uri(EnvironmentManager.Instance.GetApiBaseUrl().TrimEnd('/') + "/" + url.TrimStart('/')), method, isKeepAlive: true, disableCache: false, callback: (request, response) =>
        {
            if (response == null)
            {
                onComplete(new ApiResponse<TResponse>() { IsSuccess = false });
                return;
            }

            var wrappedResponse = new ApiResponse<TResponse>()
            {
                RawData = response.DataAsText,
                IsSuccess = true,
                StatusCode = response.StatusCode
            };

            var date = response.GetHeaderValues("Date").FirstOrDefault();

            if (!response.IsSuccess)
            {
                if (response.StatusCode == 404)
                {
                    wrappedResponse.IsSuccess = false;
                    onComplete(wrappedResponse);
                }
                else if (response.StatusCode == 401)
                {
                    Global.PopMng.btnAction = new Action[0];          
                    onComplete(wrappedResponse);
                    Global.PopMng.PopOpen("Error");
                    
                    //컨펌이 호출된 시점에서 콜백이 바로 오면 부모 함수의 바운더리 밖이라 오류 
                }
                else
                {
                    ApiError apiError = null;

                    if (this.TryDeserializeObject(response, out apiError))
                    {
                        wrappedResponse.ApiError = apiError;
                    }

                    wrappedResponse.IsSuccess = false;
                    
                    onComplete( wrappedResponse );
                }

                return;
            }

            try
            {
                TResponse payload;
                // If the reply lacks a JSON content type, Data stays default(TResponse) while
                // IsSuccess remains true, so callers cannot rely on IsSuccess alone to mean Data
                // is set.
                if (this.TryDeserializeObject<TResponse>(response, out payload))
                {
                    wrappedResponse.Data = payload;
                }
            }
            catch (Exception exception)
            {
                wrappedResponse.Exception = exception;
                wrappedResponse.IsSuccess = false;
            }

            onComplete(wrappedResponse);
        });

        // Same headers and body rules as the raw-text Download above.
        request.SetHeader("token", OtogiApiClientCreator.Instance.AccessToken);
        request.SetHeader("Accept", "application/Json");
        if (data != null)
        {
            request.SetHeader("Content-Type", "application/Json");
            request.RawData = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(data));
        }

        yield return request.Send();
    }

    /// <summary>
    /// Returns false with result at default when the content-type header is absent, when no value
    /// contains "application/json", or when parsing throws; parse errors are logged, not rethrown.
    /// </summary>
    private bool TryDeserializeObject<T>(HTTPResponse response, out T result)
    {
        result = default(T);

        if (response.HasHeader("content-type"))
        {
            var contentType = response.Headers["content-type"];

            // The match is a case-sensitive substring test, so a value such as "application/json;
            // charset=utf-8" still passes.
            if (!contentType.Exists(m => m.Contains("application/json")))
            {
                return false;
            }

            try
            {
                result = JsonConvert.DeserializeObject<T>(response.DataAsText);
                return true;
            }
            catch(Exception ex)
            {
                Debug.LogError(ex);
            }
        }

        return false;
    }

    /// <summary>
    /// Should be an object used internally for tracking a request's state.
    /// Not the best place to stick this but the nested classes seem to break the inspector auto-generation which I find useful.
    /// </summary>
    private class RequestState
    {
        /// <summary>
        /// Set by WrapCallback and read by SlowRequest, which share this one object per request.
        /// </summary>
        public bool IsRequestCompleted { get; set; }
        /// <summary>
        /// Taken in UTC when Download starts, and used for the millisecond duration logged on
        /// completion.
        /// </summary>
        public DateTime RequestStartedAt { get; set; }
        public HTTPMethods Method { get; set; }
        public string Url { get; set; }
    }

    /// <summary>
    /// A class that wraps a response from the server. Every response should be wrapped in some way and result in this being passed as an argument to callbacks
    /// </summary>
    public class ApiResponse<TData>
    {
        /// <summary>
        /// Did the response return a successful HTTP status code?
        /// </summary>
        public bool IsSuccess { get; set; }

        /// <summary>
        /// The raw text of the response
        /// </summary>
        public string RawData { get; set; }

        /// <summary>
        /// The data portion of the response
        /// </summary>
        public TData Data { get; set; }

        /// <summary>
        /// Should this response fail for any reason this will be populated
        /// </summary>
        public Exception Exception { get; set; }

        /// <summary>
        /// Should this response fail for any reason this will be populated
        /// </summary>
        public ApiError ApiError { get; set; }

        /// <summary>
        /// The HTTP status code of this result
        /// </summary>
        public int StatusCode { get; set; }
    }

    /// <summary>
    /// Has no members, so deserializing an error body into it keeps none of the server's fields.
    /// </summary>
    public class ApiError
    {
    }
}
