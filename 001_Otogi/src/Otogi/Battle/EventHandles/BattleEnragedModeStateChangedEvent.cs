/*
 * Drains the context's queue of enraged-mode changes in arrival order. On entry it creates and
 * draws the boss's enraged stage counter, and on exit it closes the counter. All of the work is
 * synchronous, so the context passes on at once.
 */
using System;
using Otogi.Battle.Managements;
using UniRx;

namespace Otogi.Battle.EventHandles
{
	using Lanvinex = global::Lanvinex.BattleEngine;

	/// <summary>
	/// ボスの狂乱：入ったら狂乱の残りのゲージを出し、終わったら閉じる
	/// </summary>
	public class BattleEnragedModeStateChangedEvent
	{
		private readonly BattleClientApi api;

		public BattleEnragedModeStateChangedEvent(BattleClientApi battleClientApi)
		{
			api = battleClientApi;
		}

		public Model CreateContextArguments(Lanvinex.Events.SpecialAction.SpecialActionEnragedModeEventArgs eventArguments)
		{
			return new Model { Monster = eventArguments.Monster, EventType = eventArguments.EventType };
		}

		public IObservable<EventContext> Execute(EventContext context)
		{
			// Dequeuing empties the queue, so a queue holding an enter followed by an end leaves
			// the counter closed. Event types other than these two fall through the switch and do
			// nothing.
			while (context.EnragedModeStateChangedArgs.Count > 0)
			{
				var args = context.EnragedModeStateChangedArgs.Dequeue();
				switch (args.EventType)
				{
					case Lanvinex.Models.EnragedModeEventType.EnragedModeEntered:
						// The counter is created before DrawStageCount is called, so the draw
						// works on the counter just built for this monster.
						api.BattleMonsterStatusManager.CreateStageCount(args.Monster, BattleMonsterStatusManager.StageType.Enraged);
						api.BattleMonsterStatusManager.DrawStageCount(args.Monster);
						break;
					case Lanvinex.Models.EnragedModeEventType.EnragedModeEnded:
						api.BattleMonsterStatusManager.CloseStageCount();
						break;
				}
			}
			return Observable.Return(context);
		}

		public class Model
		{
			public Lanvinex.Models.MonsterState Monster { get; set; }
			public Lanvinex.Models.EnragedModeEventType EventType { get; set; }
		}
	}
}
