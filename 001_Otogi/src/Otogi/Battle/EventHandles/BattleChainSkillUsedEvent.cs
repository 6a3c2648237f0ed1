/*
 * Draws a chain skill's name and its effects together, then passes the context on; without
 * arguments, the context passes on unchanged.
 */
using System;
using System.Collections.Generic;
using UniRx;

namespace Otogi.Battle.EventHandles
{
	using Lanvinex = global::Lanvinex.BattleEngine;

	/// <summary>
	/// チェインスキル：スキル名と効果の数字・HPゲージ
	/// </summary>
	public class BattleChainSkillUsedEvent
	{
		private readonly BattleClientApi api;

		public BattleChainSkillUsedEvent(BattleClientApi battleClientApi)
		{
			api = battleClientApi;
		}

		public Model CreateContextArguments(Lanvinex.Events.ChainUsedEventArgs eventArguments)
		{
			return new Model
			{
				Level = eventArguments.Level,
				Monster = eventArguments.Monster,
				Skill = eventArguments.SkillRef ?? eventArguments.Skill.SkillRef,
				MonsterEffects = eventArguments.MonsterEffects,
			};
		}

		public IObservable<EventContext> Execute(EventContext context)
		{
			var args = context.ChainSkillUsedArgs;
			if (args == null)
			{
				return Observable.Return(context);
			}
			var draws = new List<IObservable<Unit>>();
			// The name is drawn only when both the monster and the skill are known, while the
			// effects are always drawn.
			if (args.Monster != null && args.Skill != null)
			{
				draws.Add(api.BattleSkillNameManager.Draw(args.Monster, args.Skill));
			}
			draws.Add(api.BattleDamageManager.DrawSkillEffects(args.MonsterEffects));
			return draws.WhenAll().Select(_ => context);
		}

		public class Model
		{
			public int Level { get; set; }
			public Lanvinex.Models.MonsterState Monster { get; set; }
			public Lanvinex.Models.Skill Skill { get; set; }
			public Dictionary<Lanvinex.Models.MonsterState, Lanvinex.Models.SkillEffectResult[]> MonsterEffects { get; set; }
		}
	}
}
