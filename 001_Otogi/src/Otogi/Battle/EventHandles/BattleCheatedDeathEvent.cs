/*
 * Redraws the status gauge of each monster that escaped death and passes the context on once every
 * redraw finishes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UniRx;

namespace Otogi.Battle.EventHandles
{
	using Lanvinex = global::Lanvinex.BattleEngine;

	/// <summary>
	/// 死を免れた：そのモンスターのHPゲージを描き直す
	/// </summary>
	public class BattleCheatedDeathEvent
	{
		private readonly BattleClientApi api;

		public BattleCheatedDeathEvent(BattleClientApi battleClientApi)
		{
			api = battleClientApi;
		}

		public Model CreateContextArguments(Lanvinex.Events.MonsterCheatedDeathEventArgs eventArguments)
		{
			return new Model { Monster = eventArguments.Monster, CheatDeathEffect = eventArguments.CheatDeathEffect };
		}

		public IObservable<EventContext> Execute(EventContext context)
		{
			// Monsters from the queued events and from the monster manager are combined, and
			// Distinct draws a monster found in both only once.
			var monsters = context.CheatedDeathArgs.Select(args => args.Monster)
				.Concat(api.BattleMonsterManager.TakeCheatedMonsters())
				.Distinct();
			return monsters.Select(monster => api.BattleMonsterStatusManager.DrawStatus(monster))
				.WhenAll()
				.Select(_ => context);
		}

		public class Model
		{
			public Lanvinex.Models.MonsterState Monster { get; set; }
			public Lanvinex.Models.SkillEffect CheatDeathEffect { get; set; }
		}
	}
}
