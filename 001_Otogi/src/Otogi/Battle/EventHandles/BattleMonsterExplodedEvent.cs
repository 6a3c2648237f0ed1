/*
 * Draws the aftermath of a self-destruct. For each recorded explosion it redraws the exploding
 * monster's gauge and draws the effects on the monsters caught in the blast. All of these run
 * together, and the context passes on when the last one finishes.
 */
using System;
using System.Collections.Generic;
using UniRx;

namespace Otogi.Battle.EventHandles
{
	using Lanvinex = global::Lanvinex.BattleEngine;

	/// <summary>
	/// 自爆：巻き込まれたモンスターへのダメージの数字とHPゲージ
	/// </summary>
	public class BattleMonsterExplodedEvent
	{
		private readonly BattleClientApi api;

		public BattleMonsterExplodedEvent(BattleClientApi battleClientApi)
		{
			api = battleClientApi;
		}

		public Model CreateContextArguments(Lanvinex.Events.MonsterExplodedEventArgs eventArguments)
		{
			return new Model { Monster = eventArguments.Monster, Effects = eventArguments.Effects };
		}

		public IObservable<EventContext> Execute(EventContext context)
		{
			var draws = new List<IObservable<Unit>>();
			foreach (var args in context.MonsterExplodedArgs)
			{
				// Each explosion gives two draws: the exploding monster's gauge, and the effects
				// dictionary keyed by each affected monster.
				draws.Add(api.BattleMonsterStatusManager.DrawStatus(args.Monster));
				draws.Add(api.BattleDamageManager.DrawSkillEffects(args.Effects));
			}
			return draws.WhenAll().Select(_ => context);
		}

		public class Model
		{
			public Lanvinex.Models.MonsterState Monster { get; set; }
			public Dictionary<Lanvinex.Models.MonsterState, Lanvinex.Models.SkillEffectResult[]> Effects { get; set; }
		}
	}
}
