using static Constant;
using static Global;
using Albevio.ApiClients;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Otogi.Models;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;
using UnityEngine;
using UniRx;

#pragma warning disable 108 // Disable "CS0108 '{derivedDto}.ToJson()' hides inherited member '{dtoBase}.ToJson()'. Use the new keyword if hiding was intended."
#pragma warning disable 114 // Disable "CS0114 '{derivedDto}.RaisePropertyChanged(String)' hides inherited member 'dtoBase.RaisePropertyChanged(String)'. To make the current member override that implementation, add the override keyword. Otherwise add the new keyword."

namespace Otogi.ApiClients
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class QuestViewModel
	{
		[JsonProperty("Id", Required = Required.Always)]
		public int Id { get; set; }

		[JsonProperty("Name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string Name { get; set; }

		[JsonProperty("ApCost", Required = Required.Always)]
		public int ApCost { get; set; }

		[JsonProperty("BpCost", Required = Required.Always)]
		public int BpCost { get; set; }

		[JsonProperty("DpCost", Required = Required.Always)]
		public int DpCost { get; set; }

		[JsonProperty("RequiredItemId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public int? RequiredItemId { get; set; }

		[JsonProperty("RequiredItemQuantity", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public int? RequiredItemQuantity { get; set; }

		[JsonProperty("ThumbnailMonsterId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public int? ThumbnailMonsterId { get; set; }

		[JsonProperty("ThumbnailMonsterAttribute", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public Constant.Attribute? ThumbnailMonsterAttribute { get; set; }

		[JsonProperty("HasBoss", Required = Required.Always)]
		public bool HasBoss { get; set; }

		[JsonProperty("CompleteCount", Required = Required.Always)]
		public int CompleteCount { get; set; }

		[JsonProperty("Difficulty", Required = Required.Always)]
		public int Difficulty { get; set; }

		[JsonProperty("FirstClearReward", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public System.Collections.Generic.List<ItemViewModel> FirstClearReward { get; set; }

		[JsonProperty("MissionCompleteStatus", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public System.Collections.Generic.List<bool> MissionCompleteStatus { get; set; }

		[JsonProperty("CanParticipate", Required = Required.Always)]
		public bool CanParticipate { get; set; }

		[JsonProperty("MinRarity", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public int? MinRarity { get; set; }

		[JsonProperty("MaxRarity", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public int? MaxRarity { get; set; }

		[JsonProperty("IsHelperAllowed", Required = Required.Always)]
		public bool IsHelperAllowed { get; set; }

		[JsonProperty("IsHidden", Required = Required.Always)]
		public bool IsHidden { get; set; }

		[JsonProperty("Type", Required = Required.Always)]
		public QuestType Type { get; set; }

		[JsonProperty("ThumbnailMonsterCustomAttributeResourceName", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string ThumbnailMonsterCustomAttributeResourceName { get; set; }
		

		public string ToJson() 
		{
			return Newtonsoft.Json.JsonConvert.SerializeObject(this);
		}

		public static QuestViewModel FromJson(string data) 
		{
			return Newtonsoft.Json.JsonConvert.DeserializeObject<QuestViewModel>(data);
		}
}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class WorldMap 
    {
		[JsonProperty("Worlds", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public System.Collections.Generic.List<WorldMapWorld> Worlds { get; set; }

		[JsonProperty("NoLocationWorlds", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public System.Collections.Generic.List<WorldMapWorld> NoLocationWorlds { get; set; }

		[JsonProperty("Towers", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public System.Collections.Generic.List<int> Towers { get; set; }
		

		public string ToJson() 
		{
			return Newtonsoft.Json.JsonConvert.SerializeObject(this);
		}

		public static WorldMap FromJson(string data) 
		{
			return Newtonsoft.Json.JsonConvert.DeserializeObject<WorldMap>(data);
		}
}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class WorldMapWorld 
    {
		[JsonProperty("Id", Required = Required.Always)]
		public int Id { get; set; }

		[JsonProperty("Name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string Name { get; set; }

		[JsonProperty("DisplayPattern", Required = Required.Always)]
		public WorldDisplayPatterns DisplayPattern { get; set; }

		[JsonProperty("Event", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public WorlMapEvent Event { get; set; }

		[JsonProperty("BackgroundMusicUri", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string BackgroundMusicUri { get; set; }

		[JsonProperty("MainLocationId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public int? MainLocationId { get; set; }

		[JsonProperty("RequiredItemsStock", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public int? RequiredItemsStock { get; set; }
		

		public string ToJson() 
		{
			return Newtonsoft.Json.JsonConvert.SerializeObject(this);
		}

		public static WorldMapWorld FromJson(string data) 
		{
			return Newtonsoft.Json.JsonConvert.DeserializeObject<WorldMapWorld>(data);
		}
}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class WorlMapEvent 
    {
		[JsonProperty("Id", Required = Required.Always)]
		public int Id { get; set; }

		[JsonProperty("EventType", Required = Required.Always)]
		public EventTypes EventType { get; set; }

		[JsonProperty("Order", Required = Required.Always)]
		public int Order { get; set; }

		[JsonProperty("ShowLandingPage", Required = Required.Always)]
		public bool ShowLandingPage { get; set; }

		[JsonProperty("EndDate", Required = Required.Always)]
		public DateTime EndDate { get; set; }

		[JsonProperty("BannerResourceUri", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string BannerResourceUri { get; set; }
		

		public string ToJson() 
		{
			return Newtonsoft.Json.JsonConvert.SerializeObject(this);
		}

		public static WorlMapEvent FromJson(string data) 
		{
			return Newtonsoft.Json.JsonConvert.DeserializeObject<WorlMapEvent>(data);
		}
}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class MiniGameRankViewModel 
    {
		/// <summary>
		/// 順位
		/// </summary>
		[JsonProperty("Rank", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public int Rank { get; set; }

		/// <summary>
		/// スコア
		/// </summary>
		[JsonProperty("Score", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public int Score { get; set; }

		/// <summary>
		/// ユーザ名
		/// </summary>
		[JsonProperty("DisplayName", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string DisplayName { get; set; }

		/// <summary>
		/// プレイヤーであるかどうかを表す
		/// </summary>
		[JsonProperty("IsPlayer", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public bool IsPlayer { get; set; }

		/// <summary>
		/// プレイヤーが使用したコセットのID
		/// </summary>
		[JsonProperty("CharacterId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public MiniGameCosetteCharacter CharacterId { get; set; }
		

		public string ToJson() 
		{
			return Newtonsoft.Json.JsonConvert.SerializeObject(this);
		}

		public static MiniGameRankViewModel FromJson(string data) 
		{
			return Newtonsoft.Json.JsonConvert.DeserializeObject<MiniGameRankViewModel>(data);
		}
}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class MiniGamePlayResultViewModel 
    {
		/// <summary>
		/// 今回のプレイで獲得したスコア
		/// </summary>
		[JsonProperty("Score", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public int Score { get; set; }

		/// <summary>
		/// プレイして獲得したハートの数
		/// </summary>
		[JsonProperty("ReceivedPoints", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public int ReceivedPoints { get; set; }

		/// <summary>
		/// コセットが取得したフレーズの希少度
		/// </summary>
		[JsonProperty("PhraseRarity", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public Constant.Rarity PhraseRarity { get; set; }

		/// <summary>
		/// コセットが取得したフレーズ
		/// </summary>
		[JsonProperty("Phrase", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string Phrase { get; set; }		

		public string ToJson() 
		{
			return Newtonsoft.Json.JsonConvert.SerializeObject(this);
		}

		public static MiniGameRankViewModel FromJson(string data) 
		{
			return Newtonsoft.Json.JsonConvert.DeserializeObject<MiniGameRankViewModel>(data);
		}
}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class CosetteModel 
    {
		/// <summary>
		/// 今回のプレイで獲得したスコア
		/// </summary>
		[JsonProperty("Score", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public int Score { get; set; }

		/// <summary>
		/// プレイヤーが使用したコセットのID
		/// </summary>
		[JsonProperty("CharacterId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public MiniGameCosetteCharacter CharacterId { get; set; }

		/// <summary>
		/// コセットが獲得した寿司のペット通常時、回収時
		/// </summary>
		[JsonProperty("Sushi", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public Dictionary<int, string> Signatures { get; set; }

		public string ToJson() 
		{
			return Newtonsoft.Json.JsonConvert.SerializeObject(this);
		}

		public static MiniGameRankViewModel FromJson(string data) 
		{
			return Newtonsoft.Json.JsonConvert.DeserializeObject<MiniGameRankViewModel>(data);
		}		
	}

	public class DungeonViewModel
	{

        public int Id { get; set; }

        public int MEventId { get; set; }

        public DateTime PhaseStartDate { get; set; }

        public DateTime PhaseEndDate { get; set; }

        public int[] Currency { get; set; }

        public int? MSceneId { get; set; }

        public DungeonQuestViewModel[] Quests { get; set; }

        public DungeonRewardViewModel[] Rewards { get; set; }
		
	}

	public class DungeonQuestViewModel
	{

        public int Id { get; set; }

        public bool[] MissionCompleteStatus { get; set; }
		
	}

	public class DungeonRewardViewModel
	{

        public int Order { get; set; }

        public bool IsReceived { get; set; }

        public int StarsRequired { get; set; }

        public int ItemId { get; set; }

        public Constant.ItemType ItemType { get; set; }

        public int Quantity { get; set; }        
    }

	public class DungeonRestrictedMonsterViewModel
	{

        public int RootMMonsterId { get; set; }

	}

	public class DungeonMonsterRankingViewModel
	{

        public int RootMMonsterId { get; set; }

        public float UsePercent { get; set; }

	}

	public class StadiumViewModel
	{

        public DateTime StartDate { get; set; }

        public DateTime EndDate { get; set; }

        public StadiumRewardViewModel[] Rewards { get; set; }

        public long CurrentAchievement { get; set; }

        public int MQuestId { get; set; }
		
	}

	public class StadiumRewardViewModel
	{

        public Constant.StadiumRewardTypes RewardType { get; set; }

        public int ItemId { get; set; }

        public Constant.ItemType ItemType { get; set; }

        public int Quantity { get; set; }

    }

	public class StadiumRankingEntryViewModel
	{

        public int UUserId { get; set; }

        public int Rank { get; set; }

        public long Score { get; set; }

        public int Level { get; set; }

        public int? MTrophyId { get; set; }

        public string Name { get; set; }

        public string Introduction { get; set; }

        public bool IsFriend { get; set; }

        public int MMonsterId { get; set; }

        public StadiumRankingPartyViewModel[] Party { get; set; }		
	}

	public class StadiumRankingPartyViewModel
	{
        public int Position { get; set; }

        public int MMonsterId { get; set; }

        public int? MWeaponId { get; set; }

        public int? MAccessoryId { get; set; }

	}

	public class StadiumRankingViewModel
	{
		public string ThisWeekQuestName { get; set; }

		public string PreviousWeekQuestName { get; set; }

		public StadiumRankingEntryViewModel[] ThisWeekTopPlayers { get; set; }

		public StadiumRankingEntryViewModel[] PreviousWeekTopPlayers { get; set; }

		public StadiumRankingEntryViewModel[] ThisWeekUserBracketPlayers { get; set; }

		public StadiumRankingEntryViewModel[] PreviousWeekUserBracketPlayers { get; set; }
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
	public class PingViewModel
    {
		[JsonProperty("Key", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public int Key { get; set; }

		[JsonProperty("Value", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string Value { get; set; }
		

		public string ToJson() 
		{
			return Newtonsoft.Json.JsonConvert.SerializeObject(this);
		}

		public static MiniGameRankViewModel FromJson(string data) 
		{
			return Newtonsoft.Json.JsonConvert.DeserializeObject<MiniGameRankViewModel>(data);
		}
}

    public class FileResponse : System.IDisposable
    {
        private System.IDisposable _client;
        private System.IDisposable _response;

        public string StatusCode { get; private set; }

        public System.Collections.Generic.Dictionary<string, System.Collections.Generic.IEnumerable<string>> Headers { get; private set; }

        public System.IO.Stream Stream { get; private set; }

        public bool IsPartial
        {
            get { return StatusCode == "206"; }
        }

        public FileResponse(string statusCode, System.Collections.Generic.Dictionary<string, System.Collections.Generic.IEnumerable<string>> headers, System.IO.Stream stream, System.IDisposable client, System.IDisposable response)
        {
            StatusCode = statusCode;
            Headers = headers;
            Stream = stream;
            _client = client;
            _response = response;
        }

        public void Dispose()
        {
            if (Stream != null)
                Stream.Dispose();
            if (_response != null)
                _response.Dispose();
            if (_client != null)
                _client.Dispose();
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "11.17.19.0 (NJsonSchema v9.10.62.0 (Newtonsoft.Json v11.0.0.0))")]
    public class SwaggerResponse
    {
        public string StatusCode { get; private set; }

        public System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>> Headers { get; private set; }

        public SwaggerResponse(string statusCode, System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>> headers)
        {
            StatusCode = statusCode;
            Headers = headers;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "11.17.19.0 (NJsonSchema v9.10.62.0 (Newtonsoft.Json v11.0.0.0))")]
    public class SwaggerResponse<TResult> : SwaggerResponse
    {
        public TResult Result { get; private set; }

        public SwaggerResponse(string statusCode, System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>> headers, TResult result)
            : base(statusCode, headers)
        {
            Result = result;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "11.17.19.0 (NJsonSchema v9.10.62.0 (Newtonsoft.Json v11.0.0.0))")]
    public class SwaggerException : System.Exception
    {
        public string StatusCode { get; private set; }

        public string Response { get; private set; }

        public System.Collections.Generic.Dictionary<string, System.Collections.Generic.IEnumerable<string>> Headers { get; private set; }

        public SwaggerException(string message, string statusCode, string response, System.Collections.Generic.Dictionary<string, System.Collections.Generic.IEnumerable<string>> headers, System.Exception innerException)
            : base(message, innerException)
        {
            StatusCode = statusCode;
            Response = response;
            Headers = headers;
        }

        public override string ToString()
        {
            return string.Format("HTTP Response: \n\n{0}\n\n{1}", Response, base.ToString());
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "11.17.19.0 (NJsonSchema v9.10.62.0 (Newtonsoft.Json v11.0.0.0))")]
    public class SwaggerException<TResult> : SwaggerException
    {
        public TResult Result { get; private set; }

        public SwaggerException(string message, string statusCode, string response, System.Collections.Generic.Dictionary<string, System.Collections.Generic.IEnumerable<string>> headers, TResult result, System.Exception innerException)
            : base(message, statusCode, response, headers, innerException)
        {
            Result = result;
        }
    }
    public class RequestState
	{
		/// <summary>
		/// Wether request is completed or not
		/// </summary>
		public bool IsRequestCompleted { get; set; }

		/// <summary>
		/// The started time of API request
		/// </summary>
		public DateTime RequestStartedAt { get; set; }

		/// <summary>
		/// HTTP method
		/// </summary>
		public BestHTTP.HTTPMethods Method { get; set; }

		/// <summary>
		/// Requested URI
		/// </summary>
		public string Url { get; set; }
	}

	/// <summary>
	/// Waitable swagger request
	/// </summary>
	public class WatableSwaggerRequest<T> : CustomYieldInstruction
	{
		/// <summary>
		/// Request task
		/// </summary>
		private Task<SwaggerResponse<T>> task;

		/// <summary>
		/// Response
		/// </summary>
		public SwaggerResponse<T> Response { get; set; }

		/// <summary>
		/// Implementaion of CustomYieldInstruction 
		/// </summary>
		public override bool keepWaiting
		{
			get { return this.Response == null && !this.task.IsFaulted && !this.task.IsCanceled; }
		}

		/// <summary>
		/// Initialize
		/// </summary>
		/// <param name="task"></param>
		public WatableSwaggerRequest(Task<SwaggerResponse<T>> task)
		{
			this.task = task;
			this.Start();
		}

		/// <summary>
		/// Start task, and receive response asynchronously
		/// </summary>
		private void Start()
		{
			this.task.ToObservable().Subscribe(r => this.Response = r, e => Debug.LogException(e)); // Keep subscription until completing request
		}
	}

	/// <summary>
	/// Extension methods for swagger request
	/// Mainly supports method chaining
	/// </summary>
	public static class SwaggerRequestExtension
	{
		/// <summary>
		/// Convert to WaitableObject
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="task"></param>
		/// <returns></returns>
		public static WatableSwaggerRequest<T> ToWaitableRequest<T>(this Task<SwaggerResponse<T>> task)
		{
			return new WatableSwaggerRequest<T>(task);
		}

		#region Do Request
		/// <summary>
		/// Request
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="task"></param>
		/// <returns></returns>
		public static IObservable<SwaggerResponse<T>> Request<T>(this Task<SwaggerResponse<T>> task)
		{
			return task.ToObservable().ObserveOnMainThread();
		}

		/// <summary>
		/// Request
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="task"></param>
		/// <param name="onNext"></param>
		/// <returns></returns>
		public static IDisposable Request<T>(this Task<SwaggerResponse<T>> task, Action<SwaggerResponse<T>> onNext)
		{
			return task.ToObservable().ObserveOnMainThread().Subscribe(onNext);
		}

		/// <summary>
		/// Request
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="task"></param>
		/// <param name="onNext"></param>
		/// <param name="onError"></param>
		/// <returns></returns>
		public static IDisposable Request<T>(this Task<SwaggerResponse<T>> task, Action<SwaggerResponse<T>> onNext, Action<System.Exception> onError)
		{
			return task.ToObservable().ObserveOnMainThread().Subscribe(onNext, onError);
		}

		/// <summary>
		/// Request
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="task"></param>
		/// <param name="onNext"></param>
		/// <param name="onComplete"></param>
		/// <returns></returns>
		public static IDisposable Request<T>(this Task<SwaggerResponse<T>> task, Action<SwaggerResponse<T>> onNext, Action onComplete)
		{
			return task.ToObservable().ObserveOnMainThread().Subscribe(onNext, onComplete);
		}

		/// <summary>
		/// Request
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="task"></param>
		/// <param name="onNext"></param>
		/// <param name="onError"></param>
		/// <param name="onComplete"></param>
		/// <returns></returns>
		public static IDisposable Request<T>(this Task<SwaggerResponse<T>> task, Action<SwaggerResponse<T>> onNext, Action<Exception> onError, Action onComplete)
		{
			return task.ToObservable().ObserveOnMainThread().Subscribe(onNext, onError, onComplete);
		}

		#endregion
	}
}
