/*
 * Turns the engine's delayed damage, healing and cooltime events into Model records and draws them
 * later. Each CreateContextArguments overload fills only the fields its event carries. Execute
 * walks the context's DelayedArgs and starts one draw for each field that is filled. The draws all
 * start together, and the returned stream yields the context only after every draw has finished,
 * so the next drawing step waits for the slowest number or gauge.
 */
using System;
using System.Collections.Generic;
using UniRx;

namespace Otogi.Battle.EventHandles
{
	using Lanvinex = global::Lanvinex.BattleEngine;

	/// <summary>
	/// 遅れて効くダメージ・回復・クールタイム変化：数字とHPゲージ
	/// </summary>
	public class BattleDelayedEvent
	{
		private readonly BattleClientApi api;

		public BattleDelayedEvent(BattleClientApi battleClientApi)
		{
			api = battleClientApi;
		}

		public Model CreateContextArguments(Lanvinex.Events.MonsterDelayedDamageEventArgs eventArguments)
		{
			return new Model { Monster = eventArguments.Monster, Damage = eventArguments.Damage, Flags = eventArguments.Flags };
		}

		public Model CreateContextArguments(Lanvinex.Events.MonsterDelayedHealingEventArgs eventArguments)
		{
			return new Model { Monster = eventArguments.Monster, Healing = eventArguments.Healing, Flags = eventArguments.Flags };
		}

		public Model CreateContextArguments(Lanvinex.Events.MonsterDelayedCooltimeModifiedEventArgs eventArguments)
		{
			return new Model { MonsterEffects = eventArguments.MonsterEffects };
		}

		public IObservable<EventContext> Execute(EventContext context)
		{
			var draws = new List<IObservable<Unit>>();
			// A damage or healing model also has Monster set, so it gives two draws (the number
			// and the gauge). A cooltime model carries only MonsterEffects, so it gives one.
			foreach (var args in context.DelayedArgs)
			{
				if (args.Damage.HasValue)
				{
					draws.Add(api.BattleDamageManager.DrawDamage(args.Monster, args.Damage.Value, args.Flags));
				}
				if (args.Healing.HasValue)
				{
					draws.Add(api.BattleDamageManager.DrawHealing(args.Monster, args.Healing.Value));
				}
				// The gauge is redrawn from the monster's own state rather than from the Damage or
				// Healing value, so it runs whenever Monster is set.
				if (args.Monster != null)
				{
					draws.Add(api.BattleMonsterStatusManager.DrawStatus(args.Monster));
				}
				if (args.MonsterEffects != null)
				{
					draws.Add(api.BattleDamageManager.DrawSkillEffects(args.MonsterEffects));
				}
			}
			return draws.WhenAll().Select(_ => context);
		}

		public class Model
		{
			public Lanvinex.Models.MonsterState Monster { get; set; }
			public long? Damage { get; set; }
			public long? Healing { get; set; }
			public Lanvinex.Models.CalculationResultFlag Flags { get; set; }
			public Dictionary<Lanvinex.Models.MonsterState, Lanvinex.Models.SkillEffectResult[]> MonsterEffects { get; set; }
		}
	}
}
