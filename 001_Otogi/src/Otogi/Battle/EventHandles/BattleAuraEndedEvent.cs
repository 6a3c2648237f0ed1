/*
 * Redraws the aura display for every monster whose auras ended, in one call, and passes the
 * context on without waiting.
 */
using System;
using System.Linq;
using UniRx;

namespace Otogi.Battle.EventHandles
{
	using Lanvinex = global::Lanvinex.BattleEngine;

	/// <summary>
	/// バフ・デバフが切れた：そのモンスターのオーラ表示を今のオーラで描き直す
	/// </summary>
	public class BattleAuraEndedEvent
	{
		private readonly BattleClientApi api;

		public BattleAuraEndedEvent(BattleClientApi battleClientApi)
		{
			api = battleClientApi;
		}

		public Model CreateContextArguments(Lanvinex.Events.AuraEndedEventArgs eventArguments)
		{
			return new Model { Monster = eventArguments.Monster, EndedAuras = eventArguments.EndedAuras };
		}

		public IObservable<EventContext> Execute(EventContext context)
		{
			if (context.AuraEndedArgs.Count > 0)
			{
				// Distinct keeps a monster with several ended auras to a single entry; the list is
				// read but not emptied.
				api.BattleAuraManager.UpdateAuraObject(context.AuraEndedArgs.Select(args => args.Monster).Distinct().ToArray());
			}
			return Observable.Return(context);
		}

		public class Model
		{
			public Lanvinex.Models.MonsterState Monster { get; set; }
			public Lanvinex.Models.AuraState[] EndedAuras { get; set; }
		}
	}
}
