/*
 * When monsters share one HP pool, a change to the pool redraws the gauge of every monster listed
 * in the change. All redraws from all queued changes run together, and the context passes on after
 * the last one.
 */
using System;
using System.Collections.Generic;
using UniRx;

namespace Otogi.Battle.EventHandles
{
	using Lanvinex = global::Lanvinex.BattleEngine;

	/// <summary>
	/// HPを共有するモンスターのHPが変わった：全員のHPゲージを動かす
	/// </summary>
	public class BattleSharedHPMonsterHpChangedEvent
	{
		private readonly BattleClientApi api;

		public BattleSharedHPMonsterHpChangedEvent(BattleClientApi battleClientApi)
		{
			api = battleClientApi;
		}

		public Model CreateContextArguments(Lanvinex.Events.SharedHpMonsterHpChangedEventArgs eventArguments)
		{
			return new Model { Monsters = eventArguments.Monsters };
		}

		public IObservable<EventContext> Execute(EventContext context)
		{
			var draws = new List<IObservable<Unit>>();
			// The queue is drained, so a monster listed in two changes gets two separate redraws
			// rather than one merged redraw.
			while (context.SharedHPArgs.Count > 0)
			{
				foreach (var monster in context.SharedHPArgs.Dequeue().Monsters)
				{
					draws.Add(api.BattleMonsterStatusManager.DrawStatus(monster));
				}
			}
			return draws.WhenAll().Select(_ => context);
		}

		public class Model
		{
			public Lanvinex.Models.MonsterState[] Monsters { get; set; }
		}
	}
}
