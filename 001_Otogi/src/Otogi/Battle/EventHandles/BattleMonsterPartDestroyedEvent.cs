/*
 * Redraws a monster's status gauge after one of its parts is destroyed. The destroyed parts are
 * recorded in the model, but the drawing uses only the monster.
 */
using System;
using UniRx;

namespace Otogi.Battle.EventHandles
{
	using Lanvinex = global::Lanvinex.BattleEngine;

	/// <summary>
	/// 部位破壊：壊れた後のHPゲージを描き直す
	/// </summary>
	public class BattleMonsterPartDestroyedEvent
	{
		private readonly BattleClientApi api;

		public BattleMonsterPartDestroyedEvent(BattleClientApi battleClientApi)
		{
			api = battleClientApi;
		}

		public Model CreateContextArguments(Lanvinex.Events.MonsterPartDestroyedEventArgs eventArguments)
		{
			return new Model { Monster = eventArguments.Monster, Parts = eventArguments.Parts };
		}

		public IObservable<EventContext> Execute(EventContext context)
		{
			var args = context.MonsterPartDestroyedArgs;
			if (args == null)
			{
				return Observable.Return(context);
			}
			// The context passes on once the gauge redraw completes. A context without this event
			// passes straight through.
			return api.BattleMonsterStatusManager.DrawStatus(args.Monster).Select(_ => context);
		}

		public class Model
		{
			public Lanvinex.Models.MonsterState Monster { get; set; }
			public Lanvinex.Models.MonsterPart[] Parts { get; set; }
		}
	}
}
