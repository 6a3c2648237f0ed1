/*
 * Reactivates the shown figures of the whole player party, then redraws every member's status and
 * passes the context on once all redraws finish.
 */
using System;
using System.Linq;
using UniRx;

namespace Otogi.Battle.EventHandles
{
	/// <summary>
	/// APアイテム（復活）の使用：味方の姿とHPゲージを描き直す
	/// </summary>
	public class BattleApItemUsedEvent
	{
		private readonly BattleClientApi api;

		public BattleApItemUsedEvent(BattleClientApi battleClientApi)
		{
			api = battleClientApi;
		}

		public Model CreateContextArguments(EventArgs eventArguments)
		{
			// Records the turn on which the item was used.
			return new Model { TurnNumber = api.BattleState.CurrentTurnNumber };
		}

		public IObservable<EventContext> Execute(EventContext context)
		{
			if (context.ApItemUsedArgs == null)
			{
				return Observable.Return(context);
			}

			foreach (var monster in api.BattleState.PlayerParty)
			{
				var spine = api.BattleMonsterManager.GetSpine(monster);
				// Members without a figure are skipped but still get a status redraw.
				if (spine != null)
				{
					spine.SetActive(true);
				}
			}
			return api.BattleState.PlayerParty.Select(monster => api.BattleMonsterStatusManager.DrawStatus(monster))
				.WhenAll()
				.Select(_ => context);
		}

		public class Model
		{
			public int TurnNumber { get; set; }
		}
	}
}
