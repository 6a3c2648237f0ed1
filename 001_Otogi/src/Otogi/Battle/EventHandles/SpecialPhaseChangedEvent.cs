/*
 * On a special phase change, redraws the status gauge of every monster in the current wave from
 * its present state. The new phase value is recorded but is not read when drawing.
 */
using System;
using System.Linq;
using UniRx;

namespace Otogi.Battle.EventHandles
{
	using Lanvinex = global::Lanvinex.BattleEngine;

	/// <summary>
	/// 特定フェーズ（ステルス・壊れた狂気）の変更：敵のHPゲージを今の状態で描き直す
	/// </summary>
	public class SpecialPhaseChangedEvent
	{
		private readonly BattleClientApi api;

		public SpecialPhaseChangedEvent(BattleClientApi battleClientApi)
		{
			api = battleClientApi;
		}

		public Model CreateContextArguments(Lanvinex.Events.SpecialPhaseChangedEventArgs eventArguments)
		{
			return new Model { NewPhase = eventArguments.NewPhase };
		}

		public IObservable<EventContext> Execute(EventContext context)
		{
			if (context.SpecialPhaseChangedArgs == null)
			{
				return Observable.Return(context);
			}
			// All gauges are redrawn together, and the context moves on after the last one
			// finishes.
			return api.BattleState.CurrentWave.Monsters
				.Select(monster => api.BattleMonsterStatusManager.DrawStatus(monster))
				.WhenAll()
				.Select(_ => context);
		}

		public class Model
		{
			public Lanvinex.Models.SpecialPhases NewPhase { get; set; }
		}
	}
}
