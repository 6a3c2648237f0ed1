/*
 * Draws a zero-damage miss on each attackee in the queued failed attacks, emptying the queue, and
 * passes the context on once every drawing finishes.
 */
using System;
using System.Collections.Generic;
using UniRx;

namespace Otogi.Battle.EventHandles
{
	using Lanvinex = global::Lanvinex.BattleEngine;

	/// <summary>
	/// 速度差で攻撃が届かなかった：狙われたモンスターに「ミス」
	/// </summary>
	public class BattleAttackFailedEvent
	{
		private readonly BattleClientApi api;

		public BattleAttackFailedEvent(BattleClientApi battleClientApi)
		{
			api = battleClientApi;
		}

		public Model CreateContextArguments(Lanvinex.Events.MonsterAttackFailedEventArgs eventArguments)
		{
			// The attacker is recorded, but Execute draws only on the attackee.
			return new Model { Attacker = eventArguments.Attacker, Attackee = eventArguments.Attackee };
		}

		public IObservable<EventContext> Execute(EventContext context)
		{
			var draws = new List<IObservable<Unit>>();
			while (context.AttackFailedArgs.Count > 0)
			{
				var args = context.AttackFailedArgs.Dequeue();
				draws.Add(api.BattleDamageManager.DrawDamage(args.Attackee, 0, Lanvinex.Models.CalculationResultFlag.Miss));
			}
			return draws.WhenAll().Select(_ => context);
		}

		public class Model
		{
			public Lanvinex.Models.MonsterState Attacker { get; set; }
			public Lanvinex.Models.MonsterState Attackee { get; set; }
		}
	}
}
