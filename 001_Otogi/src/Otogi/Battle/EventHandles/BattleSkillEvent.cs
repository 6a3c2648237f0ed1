/*
 * Turns skill uses, item uses and failed attacks into one Model shape and draws them. Depending on
 * the fields set, it shows a skill-name balloon over the user, effect numbers and gauges, or a
 * Miss on the failed target. Execute drains the queue and starts every draw at once. The context
 * passes on after the last draw finishes.
 */
using System;
using System.Collections.Generic;
using UniRx;

namespace Otogi.Battle.EventHandles
{
	using Lanvinex = global::Lanvinex.BattleEngine;

	/// <summary>
	/// スキル・アイテムの使用：使ったモンスターのスキル名の吹き出しと、効果の数字・HPゲージ
	/// </summary>
	public class BattleSkillEvent
	{
		private readonly BattleClientApi api;

		public BattleSkillEvent(BattleClientApi battleClientApi)
		{
			api = battleClientApi;
		}

		public Model CreateContextArguments(Lanvinex.Events.MonsterSkillUsedEventArgs eventArguments)
		{
			return new Model
			{
				Monster = eventArguments.Monster,
				Skill = eventArguments.SkillRef ?? eventArguments.Skill.SkillRef,
				MonsterEffects = eventArguments.MonsterEffects,
			};
		}

		/// <summary>
		/// Item uses leave Monster null, so they draw no name balloon, only their effects.
		/// </summary>
		public Model CreateContextArguments(Lanvinex.Events.ItemUsedEventArgs eventArguments)
		{
			return new Model
			{
				Skill = eventArguments.SkillRef,
				MonsterEffects = eventArguments.MonsterEffects,
			};
		}

		/// <summary>
		/// A failed attack fills only the attacker and the target. Skill stays null, so no balloon
		/// is drawn for it either.
		/// </summary>
		public Model CreateContextArguments(Lanvinex.Events.MonsterAttackFailedEventArgs eventArguments)
		{
			return new Model
			{
				Monster = eventArguments.Attacker,
				FailedTarget = eventArguments.Attackee,
			};
		}

		public IObservable<EventContext> Execute(EventContext context)
		{
			var draws = new List<IObservable<Unit>>();
			while (context.SkillArgs.Count > 0)
			{
				var args = context.SkillArgs.Dequeue();
				// The balloon is drawn only when both the user and the skill are known.
				if (args.Monster != null && args.Skill != null)
				{
					draws.Add(api.BattleSkillNameManager.Draw(args.Monster, args.Skill));
				}
				if (args.MonsterEffects != null)
				{
					draws.Add(api.BattleDamageManager.DrawSkillEffects(args.MonsterEffects));
				}
				if (args.FailedTarget != null)
				{
					// A miss is drawn as zero damage flagged Miss on the target.
					draws.Add(api.BattleDamageManager.DrawDamage(args.FailedTarget, 0, Lanvinex.Models.CalculationResultFlag.Miss));
				}
			}
			return draws.WhenAll().Select(_ => context);
		}

		public class Model
		{
			public Lanvinex.Models.MonsterState Monster { get; set; }
			public Lanvinex.Models.Skill Skill { get; set; }
			public Dictionary<Lanvinex.Models.MonsterState, Lanvinex.Models.SkillEffectResult[]> MonsterEffects { get; set; }
			public Lanvinex.Models.MonsterState FailedTarget { get; set; }
		}
	}
}
