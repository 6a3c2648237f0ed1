/*
 * Shows the player-phase or enemy-phase banner for a phase change and waits PhaseSeconds before
 * hiding both banners. As a result, the drawing pass pauses for one second on each phase change.
 */
using System;
using UniRx;
using UnityEngine;

namespace Otogi.Battle.EventHandles
{
	using Lanvinex = global::Lanvinex.BattleEngine;

	/// <summary>
	/// フェーズ制バトルの手番の交代：「プレイヤーフェーズ」「エネミーフェーズ」の表示を出す
	/// </summary>
	public class BattlePhaseChangedEvent
	{
		private const float PhaseSeconds = 1f;

		private readonly BattleClientApi api;

		public BattlePhaseChangedEvent(BattleClientApi battleClientApi)
		{
			api = battleClientApi;
		}

		public Model CreateContextArguments(Lanvinex.Events.PhaseChangedEventArgs eventArguments)
		{
			return new Model { NewPhase = eventArguments.NewPhase };
		}

		/// <summary>
		/// phase の表示をしばらく出して閉じる、閉じたら流れる
		/// </summary>
		public IObservable<Unit> DrawPhases(Lanvinex.Models.Phases phase)
		{
			var phaseGroup = api.BattleObjectManager.GetPhaseGroup();
			// Only the matching banner is turned on. A phase that is neither Player nor Enemy
			// turns both off but still waits the full second.
			phaseGroup.Player.enabled = phase == Lanvinex.Models.Phases.Player;
			phaseGroup.Enemy.enabled = phase == Lanvinex.Models.Phases.Enemy;
			// Observable.Timer emits once after the delay and then completes, so both banners are
			// hidden at that moment.
			return Observable.Timer(TimeSpan.FromSeconds(PhaseSeconds))
				.Do(_ =>
				{
					phaseGroup.Player.enabled = false;
					phaseGroup.Enemy.enabled = false;
				})
				.AsUnitObservable();
		}

		public IObservable<EventContext> Execute(EventContext context)
		{
			if (context.PhaseChangedArgs == null)
			{
				return Observable.Return(context);
			}
			return DrawPhases(context.PhaseChangedArgs.NewPhase).Select(_ => context);
		}

		public class Model
		{
			public Lanvinex.Models.Phases NewPhase { get; set; }
		}
	}
}
