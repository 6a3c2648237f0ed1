/*
 * Darkens the field once the party is nearly wiped out by enabling the fade group's field filter.
 * The model carries no data; only its presence in the context matters.
 */
using System;
using UniRx;

namespace Otogi.Battle.EventHandles
{
	/// <summary>
	/// 味方が全滅しかけた：戦場を暗くする
	/// </summary>
	public class BattlePlayerAlmostDefeatedEvent
	{
		private readonly BattleClientApi api;

		public BattlePlayerAlmostDefeatedEvent(BattleClientApi battleClientApi)
		{
			api = battleClientApi;
		}

		public Model CreateContextArguments(EventArgs eventArguments)
		{
			return new Model();
		}

		public IObservable<EventContext> Execute(EventContext context)
		{
			if (context.AlmostDefeatedArgs != null)
			{
				// Repeated events leave the filter enabled.
				api.BattleObjectManager.GetFadeGroup().FieldFilter.enabled = true;
			}
			return Observable.Return(context);
		}

		public class Model
		{
		}
	}
}
