/*
 * Handles both a cage being applied and a cage breaking, each through its own factory. A new cage
 * gets a status object built from the caged monster's own status. Execute then redraws the cage
 * and every encaged ally together and passes the context on once all redraws finish.
 */
using System;
using System.Collections.Generic;
using Otogi.Battle.Managements;
using UniRx;

namespace Otogi.Battle.EventHandles
{
	using Lanvinex = global::Lanvinex.BattleEngine;

	/// <summary>
	/// 檻（味方を閉じ込めて戦闘不能にする）：檻のHPを出し、閉じ込められた味方と共に描き直す。壊れたら檻を消す。
	/// </summary>
	public class BattleCageEvent
	{
		private readonly BattleClientApi api;

		public BattleCageEvent(BattleClientApi battleClientApi)
		{
			api = battleClientApi;
		}

		public Model CreateContextArguments(Lanvinex.Events.SpecialAction.SpecialActionCageAppliedEventArgs eventArguments)
		{
			return new Model { Monster = eventArguments.Monster, EncagedMonsters = eventArguments.EncagedMonsters };
		}

		public Model CreateContextArguments(Lanvinex.Events.MonsterEventArgs eventArguments)
		{
			// A broken cage lists no encaged monsters, so only the cage's own status is redrawn.
			return new Model { Monster = eventArguments.Monster, EncagedMonsters = new Lanvinex.Models.MonsterState[0], IsBroken = true };
		}

		public IObservable<EventContext> Execute(EventContext context)
		{
			var draws = new List<IObservable<Unit>>();
			foreach (var args in context.CageArgs)
			{
				if (!args.IsBroken)
				{
					// Only an unbroken cage needs a status object; a broken one already has one.
					api.BattleMonsterStatusManager.CreateStatus(args.Monster, args.Monster.Status, BattleMonsterStatusManager.ObjectType.Cage);
				}
				draws.Add(api.BattleMonsterStatusManager.DrawStatus(args.Monster));
				foreach (var monster in args.EncagedMonsters)
				{
					draws.Add(api.BattleMonsterStatusManager.DrawStatus(monster));
				}
			}
			return draws.WhenAll().Select(_ => context);
		}

		public class Model
		{
			public Lanvinex.Models.MonsterState Monster { get; set; }
			public Lanvinex.Models.MonsterState[] EncagedMonsters { get; set; }
			public bool IsBroken { get; set; }
		}
	}
}
