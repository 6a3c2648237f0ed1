/*
 * Copies a defeated monster's loot and money into a Model, then starts one drop animation per
 * recorded entry through the drop manager when the context is drawn.
 */
using System;
using System.Linq;
using UniRx;

namespace Otogi.Battle.EventHandles
{
	using Lanvinex = global::Lanvinex.BattleEngine;

	/// <summary>
	/// 倒した敵が宝箱とお金を落とした：宝箱を飛ばして数を増やす
	/// </summary>
	public class BattleDroppedEvent
	{
		private readonly BattleClientApi api;

		public BattleDroppedEvent(BattleClientApi battleClientApi)
		{
			api = battleClientApi;
		}

		public Model CreateContextArguments(Lanvinex.Events.MonsterLootDroppedEventArgs eventArguments)
		{
			return new Model { Monster = eventArguments.Monster, Loot = eventArguments.Loot, Money = eventArguments.Money };
		}

		public IObservable<EventContext> Execute(EventContext context)
		{
			// All drops in DroppedArgs run together, and the context moves on only once every drop
			// stream has completed.
			return context.DroppedArgs
				.Select(args => api.BattleDropManager.Drop(args.Monster, args.Loot, args.Money))
				.WhenAll()
				.Select(_ => context);
		}

		public class Model
		{
			public Lanvinex.Models.MonsterState Monster { get; set; }
			public Lanvinex.Models.Loot[] Loot { get; set; }
			public int Money { get; set; }
		}
	}
}
