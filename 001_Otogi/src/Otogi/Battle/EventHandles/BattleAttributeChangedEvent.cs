/*
 * Redraws the status of a monster whose attribute changed, then passes the context on; without
 * arguments, the context passes on unchanged.
 */
using System;
using UniRx;

namespace Otogi.Battle.EventHandles
{
	using Lanvinex = global::Lanvinex.BattleEngine;

	/// <summary>
	/// モンスターの属性の変更：ステータス表示を描き直す
	/// </summary>
	public class BattleAttributeChangedEvent
	{
		private readonly BattleClientApi api;

		public BattleAttributeChangedEvent(BattleClientApi battleClientApi)
		{
			api = battleClientApi;
		}

		public Model CreateContextArguments(Lanvinex.Events.MonsterAttributeChangedEventArgs eventArguments)
		{
			// The old and new attributes are kept in the model, while the redraw reads the
			// monster's current state.
			return new Model { Monster = eventArguments.Monster, OldAttribute = eventArguments.OldAttribute, NewAttribute = eventArguments.NewAttribute };
		}

		public IObservable<EventContext> Execute(EventContext context)
		{
			var args = context.AttributeChangedArgs;
			if (args == null)
			{
				return Observable.Return(context);
			}
			// Only one change is handled per context, because the context holds a single argument
			// rather than a queue.
			return api.BattleMonsterStatusManager.DrawStatus(args.Monster).Select(_ => context);
		}

		public class Model
		{
			public Lanvinex.Models.MonsterState Monster { get; set; }
			public Lanvinex.Models.Attribute OldAttribute { get; set; }
			public Lanvinex.Models.Attribute NewAttribute { get; set; }
		}
	}
}
