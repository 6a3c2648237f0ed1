/*
 * Keeps the mission panel in step with mission state. Each recorded MissionState is pushed to the
 * panel in the order the changes were recorded, and the context passes on immediately.
 */
using System;
using UniRx;

namespace Otogi.Battle.EventHandles
{
	using Lanvinex = global::Lanvinex.BattleEngine;

	/// <summary>
	/// ミッションの達成・失敗：ミッションの表示を変える
	/// </summary>
	public class BattleMissionStateChangedEvent
	{
		private readonly BattleClientApi api;

		public BattleMissionStateChangedEvent(BattleClientApi battleClientApi)
		{
			api = battleClientApi;
		}

		public static Model CreateContextArguments(Lanvinex.Events.MissionEventArgs eventArguments)
		{
			return new Model { Mission = eventArguments.Mission };
		}

		public IObservable<EventContext> Execute(EventContext context)
		{
			var panel = api.BattleObjectManager.MissionStatusPanel;
			// When the scene has no panel, the recorded changes are skipped rather than kept for
			// later.
			if (panel != null)
			{
				foreach (var args in context.MissionStateChanged)
				{
					panel.SetMissionState(args.Mission);
				}
			}
			return Observable.Return(context);
		}

		public class Model
		{
			public Lanvinex.Models.MissionState Mission { get; set; }
		}
	}
}
