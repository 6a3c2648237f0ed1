/*
 * Handles the end of the battle in two halves that meet through the model's ResultReady replay
 * subject. ProcessBattleResultData sends the victory or surrender request, fills the result data
 * on victory, and then signals ResultReady. Execute waits on that signal before it marks the
 * battle complete and leaves the scene. Because the subject replays, Execute still sees the signal
 * when the request finished before drawing reached this step. ResultReady fires only once the
 * returned request stream has been subscribed and has emitted.
 */
using System;
using UniRx;

namespace Otogi.Battle.EventHandles
{
	using Lanvinex = global::Lanvinex.BattleEngine;

	/// <summary>
	/// バトル終了：勝ったら結果をサーバーから受け取って結果画面へ、負けたら降参を伝えて元の画面へ
	/// </summary>
	public class BattleEndedEvent
	{
		private readonly BattleClientApi api;

		public BattleEndedEvent(BattleClientApi battleClientApi)
		{
			api = battleClientApi;
		}

		public Model CreateContextArguments(Lanvinex.Events.BattleEndedEventArgs eventArguments)
		{
			return new Model { Result = eventArguments.Result };
		}

		/// <summary>
		/// 結果をサーバーに伝え、勝った時の報酬を Global.BattleMng.Result に置く。済んだら model.ResultReady が流れる。
		/// </summary>
		public IObservable<Unit> ProcessBattleResultData(Model model, Lanvinex.Events.BattleEndedEventArgs eventArguments)
		{
			var isVictory = eventArguments.Result == Lanvinex.Models.BattleOutcome.Victory;
			Global.EventMng.IsBattleWin = isVictory;
			var request = isVictory
				? api.BattleApiManager.VictoryRequest(api.BattleId)
					.Do(victory =>
					{
						var parameters = api.BattleClientInterface.SceneStartParameters;
						Global.BattleMng.Result = new BattleManager.ResultData
						{
							VictoryData = victory,
							HelperId = parameters.HelperId,
							IsCanLoop = parameters.CanLoop,
							PartyCategoryId = parameters.PartyCategoryId,
						};
					})
					.AsUnitObservable()
				: api.BattleApiManager.SurrenderRequest(api.BattleId).AsUnitObservable();
			// Signalled only after the request returns, so on victory Global.BattleMng.Result is
			// already set when Execute moves to the result scene.
			return request.Do(_ =>
			{
				model.ResultReady.OnNext(Unit.Default);
				model.ResultReady.OnCompleted();
			});
		}

		public IObservable<EventContext> Execute(EventContext context)
		{
			var args = context.EndedArgs;
			// There is no end event in this context, so it passes through unchanged.
			if (args == null)
			{
				return Observable.Return(context);
			}

			// The scene change waits here for ResultReady. Any outcome other than Victory leaves
			// the battle scene instead of opening the results.
			return args.ResultReady.Do(_ =>
			{
				api.CurrentStatus.IsComplete = true;
				if (args.Result == Lanvinex.Models.BattleOutcome.Victory)
				{
					api.BattleClientInterface.MoveToResultScene();
				}
				else
				{
					api.BattleClientInterface.MoveFromBattleScene();
				}
			}).Select(_ => context);
		}

		public class Model
		{
			public Lanvinex.Models.BattleOutcome Result { get; set; }
			public ReplaySubject<Unit> ResultReady { get; } = new ReplaySubject<Unit>();
		}
	}
}
