/*
 * Collects raid participants' damage entries from synchronization events and redraws the
 * participant damage list once per context, sorted from highest to lowest damage.
 */
using System;
using System.Linq;
using UniRx;

namespace Otogi.Battle.EventHandles
{
	using Lanvinex = global::Lanvinex.BattleEngine;

	/// <summary>
	/// レイドの参加者毎の与ダメージ：参加者のダメージ欄を描き直す
	/// </summary>
	public class BattleParticipantEvent
	{
		private readonly BattleClientApi api;

		public BattleParticipantEvent(BattleClientApi battleClientApi)
		{
			api = battleClientApi;
		}

		public Model CreateContextArguments(Lanvinex.Events.SynchronizedEventArgs eventArguments)
		{
			// Flattens the engine's damage arrays from every dictionary entry into one array,
			// dropping the dictionary keys.
			return new Model { ParticipantsDamage = eventArguments.ParticipantsDamage.Values.SelectMany(damages => damages).ToArray() };
		}

		public IObservable<EventContext> Execute(EventContext context)
		{
			var damages = context.ParticipantArgs.SelectMany(args => args.ParticipantsDamage).ToArray();
			// Skipped when nothing was recorded or the scene has no participant object.
			if (damages.Length > 0 && api.BattleObjectManager.GetBattleParticipantObject() != null)
			{
				// OrderByDescending is a stable sort, so participants with equal damage keep the
				// order that CreateDamageList returned.
				var participants = api.BattleParticipantManager.CreateDamageList(damages)
					.OrderByDescending(participant => participant.Damage)
					.ToList();
				api.BattleParticipantManager.DrawDmages(participants);
			}
			return Observable.Return(context);
		}

		public class Model
		{
			public Lanvinex.Models.ParticipantDamage[] ParticipantsDamage { get; set; }
		}
	}
}
