/*
 * Turns three kinds of engine events into one list of hits: normal attacks, failed attacks and
 * raid damage from other participants. Execute empties the queue of these models, so each one is
 * drawn once. For each hit it draws the damage number and the status gauge, plus any skill
 * effects. All the drawings run together, and the context passes on only when every one has
 * finished.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UniRx;

namespace Otogi.Battle.EventHandles
{
	using Lanvinex = global::Lanvinex.BattleEngine;

	/// <summary>
	/// 通常攻撃（と、レイドの他の参加者が与えたダメージ）：ダメージの数字とHPゲージ
	/// </summary>
	public class BattleAttackEvent
	{
		private readonly BattleClientApi api;

		public BattleAttackEvent(BattleClientApi battleClientApi)
		{
			api = battleClientApi;
		}

		public Model CreateContextArguments(Lanvinex.Events.MonsterAttackEventArgs eventArguments)
		{
			return new Model
			{
				Attacker = eventArguments.Attacker,
				Hits = eventArguments.MonsterEffects
					.SelectMany(pair => pair.Value.Select(effect => new Hit
					{
						Target = effect.Monster ?? pair.Key,
						Damage = effect.Damage,
						Flags = effect.IsMiss ? effect.Flags | Lanvinex.Models.CalculationResultFlag.Miss : effect.Flags,
					}))
					.ToList(),
				SkillEffects = eventArguments.SkillEffects,
			};
		}

		public Model CreateContextArguments(Lanvinex.Events.MonsterAttackFailedEventArgs eventArguments)
		{
			return new Model
			{
				Attacker = eventArguments.Attacker,
				Hits = new List<Hit>
				{
					new Hit { Target = eventArguments.Attackee, Flags = Lanvinex.Models.CalculationResultFlag.Miss },
				},
			};
		}

		public Model CreateContextArguments(Lanvinex.Events.SynchronizedEventArgs eventArguments)
		{
			return new Model
			{
				Hits = eventArguments.ParticipantsDamage
					.Select(pair => new Hit { Target = pair.Key, Damage = pair.Value.Sum(damage => damage.Damage) })
					.Where(hit => hit.Damage > 0)
					.ToList(),
			};
		}

		public IObservable<EventContext> Execute(EventContext context)
		{
			var draws = new List<IObservable<Unit>>();
			// Dequeuing empties the queue, so a later run does not draw these hits again.
			while (context.AttackArgs.Count > 0)
			{
				var args = context.AttackArgs.Dequeue();
				foreach (var hit in args.Hits)
				{
					draws.Add(api.BattleDamageManager.DrawDamage(hit.Target, hit.Damage, hit.Flags));
					draws.Add(api.BattleMonsterStatusManager.DrawStatus(hit.Target));
				}
				if (args.SkillEffects != null)
				{
					draws.Add(api.BattleDamageManager.DrawSkillEffects(args.SkillEffects));
				}
			}
			return draws.WhenAll().Select(_ => context);
		}

		public class Hit
		{
			public Lanvinex.Models.MonsterState Target { get; set; }
			public long Damage { get; set; }
			public Lanvinex.Models.CalculationResultFlag Flags { get; set; }
		}

		public class Model
		{
			public Lanvinex.Models.MonsterState Attacker { get; set; }
			public List<Hit> Hits { get; set; }
			public Dictionary<Lanvinex.Models.MonsterState, Lanvinex.Models.SkillEffectResult[]> SkillEffects { get; set; }
		}
	}
}
