using System;
using UniRx;

namespace Otogi.ApiClients {

	[System.CodeDom.Compiler.GeneratedCode("NSwag", "11.17.19.0 (NJsonSchema v9.10.62.0 (Newtonsoft.Json v11.0.0.0))")]
	public class DungeonClient : OtogiApiClientBase {
		private System.Lazy<Newtonsoft.Json.JsonSerializerSettings> jsonSerializerSettings;

		public DungeonClient() {
			jsonSerializerSettings = new System.Lazy<Newtonsoft.Json.JsonSerializerSettings>(() => {
				return new Newtonsoft.Json.JsonSerializerSettings();
			});
		}

		/// <returns>OK</returns>
		public System.Threading.Tasks.Task<SwaggerResponse<DungeonViewModel>> GetDungeonDetailsAsync(int dungeonId) {
			return GetDungeonDetailsAsync(dungeonId, System.Threading.CancellationToken.None);
		}

		/// <returns>OK</returns>
		public async System.Threading.Tasks.Task<SwaggerResponse<DungeonViewModel>> GetDungeonDetailsAsync(int dungeonId, System.Threading.CancellationToken cancellationToken) {
			var urlBuilder_ = new System.Text.StringBuilder();
			urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/Dungeons/{id}");
			urlBuilder_.Replace("{id}", System.Uri.EscapeDataString(ConvertToString(dungeonId, System.Globalization.CultureInfo.InvariantCulture)));

		    var method_ = BestHTTP.HTTPMethods.Get;
		    
		    var requestState_ = new RequestState()
		    {
		        RequestStartedAt = DateTime.Now,
		        Method = method_,
		        Url = urlBuilder_.ToString()
		    };
		    
		    var parameters_ = new RequestParameters()
		    {
		        ApproximateSize = null,
		        AuthToken = Token
		    };
		    
		    byte[] writeStream_ = null;
		    
		    RaiseOnRequest();
		    var report =
			    await NetworkConnectionManager.MakeRequest(requestState_.Url, method_, writeStream_, parameters_,
				    RequestOptions.None).ToTask();
		    var httpResponse_ = report.request.Response;
		    RaiseOnResponse(report.request, requestState_, httpResponse_);
		 
			var objectResponse_ = Newtonsoft.Json.JsonConvert.DeserializeObject<DungeonViewModel>(httpResponse_.DataAsText);
			return new SwaggerResponse<DungeonViewModel>(httpResponse_.StatusCode.ToString(), httpResponse_.Headers, objectResponse_);
		}

		/// <returns>OK</returns>
		public System.Threading.Tasks.Task<SwaggerResponse<DungeonRestrictedMonsterViewModel[]>> GetRestrictedMonstersAsync(int dungeonId) {
			return GetRestrictedMonstersAsync(dungeonId, System.Threading.CancellationToken.None);
		}

		/// <returns>OK</returns>
		public async System.Threading.Tasks.Task<SwaggerResponse<DungeonRestrictedMonsterViewModel[]>> GetRestrictedMonstersAsync(int dungeonId, System.Threading.CancellationToken cancellationToken) {
			var urlBuilder_ = new System.Text.StringBuilder();
			urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/Dungeons/{id}/restrictedMonsters");
			urlBuilder_.Replace("{id}", System.Uri.EscapeDataString(ConvertToString(dungeonId, System.Globalization.CultureInfo.InvariantCulture)));

            var method_ = BestHTTP.HTTPMethods.Get;
		    
		    var requestState_ = new RequestState()
		    {
		        RequestStartedAt = DateTime.UtcNow,
		        Method = method_,
		        Url = urlBuilder_.ToString()
		    };
		    
		    var parameters_ = new RequestParameters()
		    {
		        ApproximateSize = null,
		        AuthToken = Token
		    };
		    
		    byte[] writeStream_ = null;
		    
		    RaiseOnRequest();
		    var report =
			    await NetworkConnectionManager.MakeRequest(requestState_.Url, method_, writeStream_, parameters_,
				    RequestOptions.None).ToTask();
		    var httpResponse_ = report.request.Response;
		    RaiseOnResponse(report.request, requestState_, httpResponse_);
		 
			var objectResponse_ = Newtonsoft.Json.JsonConvert.DeserializeObject<DungeonRestrictedMonsterViewModel[]>(httpResponse_.DataAsText);
			return new SwaggerResponse<DungeonRestrictedMonsterViewModel[]>(httpResponse_.StatusCode.ToString(), httpResponse_.Headers, objectResponse_);
        }

		/// <returns>OK</returns>
		public System.Threading.Tasks.Task<SwaggerResponse<DungeonMonsterRankingViewModel[]>> GetMonsterRankingsAsync(int id) {
			return GetMonsterRankingsAsync(id, System.Threading.CancellationToken.None);
		}

		/// <returns>OK</returns>
		public async System.Threading.Tasks.Task<SwaggerResponse<DungeonMonsterRankingViewModel[]>> GetMonsterRankingsAsync(int questId, System.Threading.CancellationToken cancellationToken) {
			var urlBuilder_ = new System.Text.StringBuilder();
			urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/Quests/{questId}/ranking");
			urlBuilder_.Replace("{questId}", System.Uri.EscapeDataString(ConvertToString(questId, System.Globalization.CultureInfo.InvariantCulture)));
            
		    var method_ = BestHTTP.HTTPMethods.Get;
		    
		    var requestState_ = new RequestState()
		    {
		        RequestStartedAt = DateTime.UtcNow,
		        Method = method_,
		        Url = urlBuilder_.ToString()
		    };
		    
		    var parameters_ = new RequestParameters()
		    {
		        ApproximateSize = null,
		        AuthToken = Token
		    };
		    
		    byte[] writeStream_ = null;
		    
		    RaiseOnRequest();
		    var report =
			    await NetworkConnectionManager.MakeRequest(requestState_.Url, method_, writeStream_, parameters_,
				    RequestOptions.None).ToTask();
		    var httpResponse_ = report.request.Response;
		    RaiseOnResponse(report.request, requestState_, httpResponse_);
		 
			var objectResponse_ = Newtonsoft.Json.JsonConvert.DeserializeObject<DungeonMonsterRankingViewModel[]>(httpResponse_.DataAsText);
			return new SwaggerResponse<DungeonMonsterRankingViewModel[]>(httpResponse_.StatusCode.ToString(), httpResponse_.Headers, objectResponse_);
		}

		private string ConvertToString(object value, System.Globalization.CultureInfo cultureInfo) {
			if (value is System.Enum) {
				var name = System.Enum.GetName(value.GetType(), value);
				if (name != null) {
					var field = System.Reflection.IntrospectionExtensions.GetTypeInfo(value.GetType()).GetDeclaredField(name);
					if (field != null) {
						var attribute = System.Reflection.CustomAttributeExtensions.GetCustomAttribute(field, typeof(System.Runtime.Serialization.EnumMemberAttribute)) as System.Runtime.Serialization.EnumMemberAttribute;
						if (attribute != null) {
							return attribute.Value;
						}
					}
				}
			} else if (value is byte[]) {
			   return System.Convert.ToBase64String((byte[]) value);
		   } else if (value.GetType().IsArray) {
				var array = System.Linq.Enumerable.OfType<object>((System.Array) value);
				return string.Join(",", System.Linq.Enumerable.Select(array, o => ConvertToString(o, cultureInfo)));
		   }

			return System.Convert.ToString(value, cultureInfo);
		}
	}

	[System.CodeDom.Compiler.GeneratedCode("NSwag", "11.17.19.0 (NJsonSchema v9.10.62.0 (Newtonsoft.Json v11.0.0.0))")]
	public class StadiumRankingClient : OtogiApiClientBase {
		private System.Lazy<Newtonsoft.Json.JsonSerializerSettings> jsonSerializerSettings;

		public StadiumRankingClient() {
			jsonSerializerSettings = new System.Lazy<Newtonsoft.Json.JsonSerializerSettings>(() => {
				return new Newtonsoft.Json.JsonSerializerSettings();
			});
		}

		/// <returns>OK</returns>
		public System.Threading.Tasks.Task<SwaggerResponse<StadiumRankingViewModel>> GetStadiumRankingAsync(int eventId) {
			return GetStadiumRankingAsync(eventId, System.Threading.CancellationToken.None);
		}

		/// <returns>OK</returns>
		public async System.Threading.Tasks.Task<SwaggerResponse<StadiumRankingViewModel>> GetStadiumRankingAsync(int eventId, System.Threading.CancellationToken cancellationToken) {
			var urlBuilder_ = new System.Text.StringBuilder();
			urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/api/Events/{eventId}/ranking");
			urlBuilder_.Replace("{eventId}", System.Uri.EscapeDataString(ConvertToString(eventId, System.Globalization.CultureInfo.InvariantCulture)));

            var method_ = BestHTTP.HTTPMethods.Get;
		    
		    var requestState_ = new RequestState()
		    {
		        RequestStartedAt = DateTime.UtcNow,
		        Method = method_,
		        Url = urlBuilder_.ToString()
		    };
		    
		    var parameters_ = new RequestParameters()
		    {
		        ApproximateSize = null,
		        AuthToken = Token
		    };
		    
		    byte[] writeStream_ = null;
		    
		    RaiseOnRequest();
		    var report =
			    await NetworkConnectionManager.MakeRequest(requestState_.Url, method_, writeStream_, parameters_,
				    RequestOptions.None).ToTask();
		    var httpResponse_ = report.request.Response;
		    RaiseOnResponse(report.request, requestState_, httpResponse_);
		 
			var objectResponse_ = Newtonsoft.Json.JsonConvert.DeserializeObject<StadiumRankingViewModel>(httpResponse_.DataAsText);
			return new SwaggerResponse<StadiumRankingViewModel>(httpResponse_.StatusCode.ToString(), httpResponse_.Headers, objectResponse_);
		}
		
		private string ConvertToString(object value, System.Globalization.CultureInfo cultureInfo) {
			if (value is System.Enum) {
				var name = System.Enum.GetName(value.GetType(), value);
				if (name != null) {
					var field = System.Reflection.IntrospectionExtensions.GetTypeInfo(value.GetType()).GetDeclaredField(name);
					if (field != null) {
						var attribute = System.Reflection.CustomAttributeExtensions.GetCustomAttribute(field, typeof(System.Runtime.Serialization.EnumMemberAttribute)) as System.Runtime.Serialization.EnumMemberAttribute;
						if (attribute != null) {
							return attribute.Value;
						}
					}
				}
			} else if (value is byte[]) {
			   return System.Convert.ToBase64String((byte[]) value);
		   } else if (value.GetType().IsArray) {
				var array = System.Linq.Enumerable.OfType<object>((System.Array) value);
				return string.Join(",", System.Linq.Enumerable.Select(array, o => ConvertToString(o, cultureInfo)));
		   }

			return System.Convert.ToString(value, cultureInfo);
		}
	}
	
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class UUserViewModel 
    {
        [Newtonsoft.Json.JsonProperty("UUserId", Required = Newtonsoft.Json.Required.Always)]
        public int UUserId { get; set; }
    
        [Newtonsoft.Json.JsonProperty("TorvatraUserId", Required = Newtonsoft.Json.Required.Always)]
        public string TorvatraUserId { get; set; }
    
        [Newtonsoft.Json.JsonProperty("Name", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Name { get; set; }
    
        [Newtonsoft.Json.JsonProperty("Introduction", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Introduction { get; set; }
    
        [Newtonsoft.Json.JsonProperty("Adult", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Adult { get; set; }
    
        [Newtonsoft.Json.JsonProperty("CurrentActionPoints", Required = Newtonsoft.Json.Required.Always)]
        public int CurrentActionPoints { get; set; }
    
        [Newtonsoft.Json.JsonProperty("ActionPointsRestoredAt", Required = Newtonsoft.Json.Required.Always)]
        public System.DateTime ActionPointsRestoredAt { get; set; }
    
        [Newtonsoft.Json.JsonProperty("Money", Required = Newtonsoft.Json.Required.Always)]
        public long Money { get; set; }
    
        [Newtonsoft.Json.JsonProperty("Gem", Required = Newtonsoft.Json.Required.Always)]
        public int Gem { get; set; }
    
        [Newtonsoft.Json.JsonProperty("FreeGem", Required = Newtonsoft.Json.Required.Always)]
        public int FreeGem { get; set; }
    
        [Newtonsoft.Json.JsonProperty("FreeGemChangedAt", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTime? FreeGemChangedAt { get; set; }
    
        [Newtonsoft.Json.JsonProperty("PossessionWeapon", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public PossessionViewModel PossessionWeapon { get; set; }
    
        [Newtonsoft.Json.JsonProperty("PossessionAccessory", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public PossessionViewModel PossessionAccessory { get; set; }
    
        [Newtonsoft.Json.JsonProperty("PossessionMonster", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public PossessionViewModel PossessionMonster { get; set; }
    
        [Newtonsoft.Json.JsonProperty("PossessionSkill", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public PossessionViewModel PossessionSkill { get; set; }
    
        [Newtonsoft.Json.JsonProperty("PossessionSpirit", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public PossessionViewModel PossessionSpirit { get; set; }
    
        [Newtonsoft.Json.JsonProperty("PossessionReserve", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public PossessionViewModel PossessionReserve { get; set; }
    
        [Newtonsoft.Json.JsonProperty("Level", Required = Newtonsoft.Json.Required.Always)]
        public int Level { get; set; }
    
        [Newtonsoft.Json.JsonProperty("TotalExp", Required = Newtonsoft.Json.Required.Always)]
        public long TotalExp { get; set; }
    
        [Newtonsoft.Json.JsonProperty("TutorialStatus", Required = Newtonsoft.Json.Required.Always)]
        public Tutorialstatus TutorialStatus { get; set; }
    
        [Newtonsoft.Json.JsonProperty("TutorialCompletedDate", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTime? TutorialCompletedDate { get; set; }
    
        [Newtonsoft.Json.JsonProperty("AcademyStatus", Required = Newtonsoft.Json.Required.Always)]
        public AcademyStatus AcademyStatus { get; set; }
    
        [Newtonsoft.Json.JsonProperty("AcademyCompletedDate", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTime? AcademyCompletedDate { get; set; }
    
        [Newtonsoft.Json.JsonProperty("HomeViewMMonsterId", Required = Newtonsoft.Json.Required.Always)]
        public int HomeViewMMonsterId { get; set; }
    
        [Newtonsoft.Json.JsonProperty("ViewLevelStatus", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public CurrentLevelViewModel ViewLevelStatus { get; set; }
    
        [Newtonsoft.Json.JsonProperty("ViewStaminaStatus", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public CurrentActionPointsViewModel ViewStaminaStatus { get; set; }
    
        [Newtonsoft.Json.JsonProperty("ViewBattlePointsStatus", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public CurrentBattlePointsViewModel ViewBattlePointsStatus { get; set; }
    
        [Newtonsoft.Json.JsonProperty("ViewDungeonPointsStatus", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public CurrentDungeonPointsViewModel ViewDungeonPointsStatus { get; set; }
    
        [Newtonsoft.Json.JsonProperty("MasterMute", Required = Newtonsoft.Json.Required.Always)]
        public bool MasterMute { get; set; }
    
        [Newtonsoft.Json.JsonProperty("BGM", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public SoundSetting BGM { get; set; }
    
        [Newtonsoft.Json.JsonProperty("SE", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public SoundSetting SE { get; set; }
    
        [Newtonsoft.Json.JsonProperty("Voice", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public SoundSetting Voice { get; set; }
    
        [Newtonsoft.Json.JsonProperty("MTrophyId", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? MTrophyId { get; set; }
    
        [Newtonsoft.Json.JsonProperty("MonsterAutoLockRarity", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public Rarity? MonsterAutoLockRarity { get; set; }
    
        [Newtonsoft.Json.JsonProperty("ClientVersion", Required = Newtonsoft.Json.Required.Always)]
        public int ClientVersion { get; set; }
    
    
        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
    
        public static UUserViewModel FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<UUserViewModel>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class PossessionViewModel 
    {
        [Newtonsoft.Json.JsonProperty("Max", Required = Newtonsoft.Json.Required.Always)]
        public int Max { get; set; }
    
        [Newtonsoft.Json.JsonProperty("Current", Required = Newtonsoft.Json.Required.Always)]
        public int Current { get; set; }
    
    
        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
    
        public static PossessionViewModel FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<PossessionViewModel>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class CurrentLevelViewModel 
    {
        [Newtonsoft.Json.JsonProperty("CurrentLevel", Required = Newtonsoft.Json.Required.Always)]
        public int CurrentLevel { get; set; }
    
        [Newtonsoft.Json.JsonProperty("CurrentExp", Required = Newtonsoft.Json.Required.Always)]
        public long CurrentExp { get; set; }
    
        [Newtonsoft.Json.JsonProperty("NextExp", Required = Newtonsoft.Json.Required.Always)]
        public long NextExp { get; set; }
    
    
        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
    
        public static CurrentLevelViewModel FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<CurrentLevelViewModel>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class CurrentActionPointsViewModel
    {
        [Newtonsoft.Json.JsonProperty("CurrentStamina", Required = Newtonsoft.Json.Required.Always)]
        public int CurrentStamina { get; set; }
    
        [Newtonsoft.Json.JsonProperty("MaxStamina", Required = Newtonsoft.Json.Required.Always)]
        public int MaxStamina { get; set; }
    
        [Newtonsoft.Json.JsonProperty("OriginRestoredAt", Required = Newtonsoft.Json.Required.Always)]
        public System.DateTime OriginRestoredAt { get; set; }
    
        [Newtonsoft.Json.JsonProperty("ServerTime", Required = Newtonsoft.Json.Required.Always)]
        public System.DateTime ServerTime { get; set; }
    
        [Newtonsoft.Json.JsonProperty("OriginStamina", Required = Newtonsoft.Json.Required.Always)]
        public int OriginStamina { get; set; }
    
    
        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
    
        public static CurrentActionPointsViewModel FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<CurrentActionPointsViewModel>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class CurrentBattlePointsViewModel 
    {
        [Newtonsoft.Json.JsonProperty("CurrentBattlePoints", Required = Newtonsoft.Json.Required.Always)]
        public int CurrentBattlePoints { get; set; }
    
        [Newtonsoft.Json.JsonProperty("MaxBattlePoints", Required = Newtonsoft.Json.Required.Always)]
        public int MaxBattlePoints { get; set; }
    
        [Newtonsoft.Json.JsonProperty("OriginRestoredAt", Required = Newtonsoft.Json.Required.Always)]
        public System.DateTime OriginRestoredAt { get; set; }
    
        [Newtonsoft.Json.JsonProperty("ServerTime", Required = Newtonsoft.Json.Required.Always)]
        public System.DateTime ServerTime { get; set; }
    
        [Newtonsoft.Json.JsonProperty("OriginBattlePoints", Required = Newtonsoft.Json.Required.Always)]
        public int OriginBattlePoints { get; set; }
    
    
        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
    
        public static CurrentBattlePointsViewModel FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<CurrentBattlePointsViewModel>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class CurrentDungeonPointsViewModel 
    {
        [Newtonsoft.Json.JsonProperty("CurrentDungeonPoints", Required = Newtonsoft.Json.Required.Always)]
        public int CurrentDungeonPoints { get; set; }
    
        [Newtonsoft.Json.JsonProperty("MaxDungeonPoints", Required = Newtonsoft.Json.Required.Always)]
        public int MaxDungeonPoints { get; set; }
    
        [Newtonsoft.Json.JsonProperty("OriginRestoredAt", Required = Newtonsoft.Json.Required.Always)]
        public System.DateTime OriginRestoredAt { get; set; }
    
        [Newtonsoft.Json.JsonProperty("ServerTime", Required = Newtonsoft.Json.Required.Always)]
        public System.DateTime ServerTime { get; set; }
    
        [Newtonsoft.Json.JsonProperty("OriginDungeonPoints", Required = Newtonsoft.Json.Required.Always)]
        public int OriginDungeonPoints { get; set; }
    
    
        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
    
        public static CurrentDungeonPointsViewModel FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<CurrentDungeonPointsViewModel>(data);
        }
    }


    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class SoundSetting 
    {
        [Newtonsoft.Json.JsonProperty("Mute", Required = Newtonsoft.Json.Required.Always)]
        public bool Mute { get; set; }
    
        [Newtonsoft.Json.JsonProperty("Volume", Required = Newtonsoft.Json.Required.Always)]
        public double Volume { get; set; }
    
    
        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
    
        public static SoundSetting FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<SoundSetting>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.10.62.0 (Newtonsoft.Json v11.0.0.0)")]
    public class ActiveBattleViewModel 
    {
        [Newtonsoft.Json.JsonProperty("BattleId", Required = Newtonsoft.Json.Required.Always)]
        public int BattleId { get; set; }
    
        [Newtonsoft.Json.JsonProperty("QuestType", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public QuestType? QuestType { get; set; }
    
        [Newtonsoft.Json.JsonProperty("GameVersion", Required = Newtonsoft.Json.Required.Always)]
        public Constant.GameVersion GameVersion { get; set; }
    
    
        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
    
        public static ActiveBattleViewModel FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<ActiveBattleViewModel>(data);
        }
    }
    
}
