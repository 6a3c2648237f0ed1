/*
 * Redraws the aura markers for monsters that received effects from other raid participants.
 * Execute passes only the affected monsters (the dictionary keys) to the aura manager and ignores
 * the effect types.
 */
using System;
using System.Linq;
using UniRx;

namespace Otogi.Battle.EventHandles
{
	using Lanvinex = global::Lanvinex.BattleEngine;

	/// <summary>
	/// レイドの同期（他の参加者が掛けた効果）：掛かったモンスターのオーラ表示を描き直す
	/// </summary>
	public class BattleSynchronizedEvent
	{
		private readonly BattleClientApi api;

		public BattleSynchronizedEvent(BattleClientApi battleClientApi)
		{
			api = battleClientApi;
		}

		public Model CreateContextArguments(Lanvinex.Events.SynchronizedEventArgs eventArguments)
		{
			return new Model { AppliedEffects = eventArguments.AppliedEffects };
		}

		public IObservable<EventContext> Execute(EventContext context)
		{
			var args = context.SynchronizedArgs;
			// Skipped when there is no event, no dictionary, or an empty dictionary.
			if (args != null && args.AppliedEffects != null && args.AppliedEffects.Count > 0)
			{
				api.BattleAuraManager.UpdateAuraObject(args.AppliedEffects.Keys.ToArray());
			}
			return Observable.Return(context);
		}

		public class Model
		{
			public System.Collections.Generic.Dictionary<Lanvinex.Models.MonsterState, Lanvinex.Models.SkillEffectTypes[]> AppliedEffects { get; set; }
		}
	}
}
