/*
 * Wraps battle, quest, raid, stamp, item and preference server calls as observables. Most calls
 * take a typed client from OtogiApiClientCreator, turn its task into an observable and project the
 * response to its Result. Stamp, item search and AP item calls instead wrap Global.DataMng HTTP
 * callbacks in Observable.Create, so each request starts only when subscribed. Victory, surrender,
 * trace log and preference results are delivered on the main thread.
 */
using System;
using System.Linq;
using Albevio.ApiClients;
using UnityEngine;
using UniRx;
using Otogi.ApiClients;

namespace Otogi.Battle.Managements
{
	using ApiClients = Otogi.ApiClients;
	using BattleClient = Otogi.ApiClients.BattleClient;
	
	//APIリクエスト管理クラス
	public class BattleApiManager
	{
        public class PreferenceBody
        {
            public string Value;
        }
		//カットイン　バトル情報
		public IObservable<BattleInfoViewModel> BattleInfoViewRequest(int battleId)
        {
			return OtogiApiClientCreator.Instance.GetApiClient<BattleClient>()
				.GetBattleInfoAsync(battleId)
				.ToObservable()
				.Select(response => response.Result);
		}

		//クエストリクエスト
		public IObservable<QuestDetailsViewModel> QuestRequest(int mQuestId)
        {
			return OtogiApiClientCreator.Instance.GetApiClient<QuestClient>()
				.GetQuestDetailsAsync(mQuestId)
				.ToObservable()
				.Select(response => response.Result);
        }
		
		//ユーザーのスタンプ一覧
		public IObservable<UserStampViewModel[]> UserStampRequest()
        {
            // The callback emits the response data once and then completes; returning
            // Disposable.Empty means unsubscribing does not stop a request already sent.
            return Observable.Create<UserStampViewModel[]>(observer =>
			{
				Global.DataMng.HttpGetRequest<UserStampViewModel[]>("api/UStamps?inUseOnly=true", response =>
				{
					observer.OnNext(response.Data);
					observer.OnCompleted();
				});
				return Disposable.Empty;
			});
        }

		//勝利リクエスト
		public IObservable<VictoryViewModel> VictoryRequest(int battleId)
        {
			// ObserveOnMainThread moves the result onto Unity's main thread so subscribers can
			// touch scene objects, and Take(1) ends the stream after the first value.
			return OtogiApiClientCreator.Instance.GetApiClient<BattleClient>()
				.VictoryAsync(battleId, new VictoryAdditionalDataModel())
				.ToObservable()
				.ObserveOnMainThread()
				.Take(1)
				.Select(response => response.Result);
		}

		//降参リクエスト
		public IObservable<SurrenderViewModel> SurrenderRequest(int battleId)
        {
			return OtogiApiClientCreator.Instance.GetApiClient<BattleClient>()
				.SurrenderAsync(battleId)
				.ToObservable()
				.ObserveOnMainThread()
				.Take(1)
				.Select(response => response.Result);
		}
		
		//トレースログリクエスト
		public IObservable<bool> TraceLogRequest(int battleId, TraceLogModel model)
        {
			return OtogiApiClientCreator.Instance.GetApiClient<BattleClient>()
				.UploadTraceLogAsync(battleId, model)
				.ToObservable()
				.ObserveOnMainThread()
				.Take(1)
				.Select(response => response.Result);
        }


		public IObservable<UItemViewModel[]> UItemSearchRequest()
        {
			return Observable.Create<UItemViewModel[]>(observer =>
			{
				Global.DataMng.HttpGetRequest<UItemViewModel[]>("api/UItems/search/?mItemId=8001", response =>
					{
						// A failed response is only logged; its Data is still emitted and the
						// stream still completes, so subscribers get whatever Data holds for a
						// failure.
						if (!response.IsSuccess)
						{
							Debug.Log("api/UItems/search/?mItemId=8001: NotResponse");
						}
						
						observer.OnNext(response.Data);
						observer.OnCompleted();
					}
				);
				return Disposable.Empty;
			});
        }
		
		public IObservable<UseItemResult> UseAPItemRequest(int battleId)
        {
			return Observable.Create<UseItemResult>(observer =>
			{
				// For example, battleId 42 gives "api/Battles/42/useAPItem/", and the same string
				// is used in the failure log.
				string url = $"api/Battles/{battleId}/useAPItem/";
				Global.DataMng.HttpPostRequest<UseItemResult>(url, response =>
					{
						if (!response.IsSuccess)
						{
							Debug.Log($"{url}: NotResponse");
						}
						
						observer.OnNext(response.Data);
						observer.OnCompleted();
					}
				);
				return Disposable.Empty;
			});
        }
		
		//レイド参加モード更新リクエスト
		public IObservable<RaidParticipationModes?> UpdateRaidParticipationModeRequest(Int32? uRaidId, UpdateRaidParticipationModeModel model)
        {
			// Reading uRaidId.Value throws InvalidOperationException when the id is null, so
			// callers must pass a value.
			return OtogiApiClientCreator.Instance.GetApiClient<RaidsClient>()
				.UpdateRaidParticipationModeAsync(uRaidId.Value, model)
				.ToObservable()
				.Select(response => response.Result);
        }

		//ユーザー設定更新リクエスト
		public IObservable<bool> PreferenceRequest(ValueModel body,string key)
        {
			string url = $"api/UUser/Preference/{key}";
			UUsersClient client = OtogiApiClientCreator.Instance.GetApiClient<UUsersClient>();

			//バックアップ
			if (GlobalDataManager.Instance.UserPreference.Value != null)
			{
				// The cached preference's Battle field is set to body.Value whatever the key is,
				// and this happens when the method is called, before the request is sent or its
				// result is known.
				GlobalDataManager.Instance.UserPreference.Value.Battle = body.Value;
			}

			return client.SetPreferenceAsync(key, body).ToObservable().ObserveOnMainThread().Select(a => a.Result);
        }
	}
}
