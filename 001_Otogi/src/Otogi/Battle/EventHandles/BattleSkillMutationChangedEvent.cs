/*
 * Carries skill changes from the battle engine's skill-mutation events to the monsters' skill
 * cards. CreateContextArguments stores the event's monster and skills. Execute reads the queued
 * entries from the shared EventContext and calls MutationAction once per skill. It returns the
 * context at once and does not wait for any card animation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using Otogi.Battle.Managements;
using Otogi.Battle.Managements.Objects;
using Otogi.Battle.Objects;
using Otogi.Battle.Sound;
using Otogi.BattleSprite;
using Otogi.Define;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Random = System.Random;

namespace Otogi.Battle.EventHandles
{
	using Lanvinex = global::Lanvinex.BattleEngine;

	public class BattleSkillMutationChangedEvent
	{
		private readonly BattleClientApi api;
		public BattleSkillMutationChangedEvent(BattleClientApi battleClientApi)
		{
			api = battleClientApi;
		}

		public Model CreateContextArguments(Lanvinex.Events.SkillMutationChangedEventArgs eventArguments)
		{
			return new Model
			{
				MonsterState = eventArguments.Monster,
				SkillStates = eventArguments.Skills
			};
		}

		public IObservable<EventContext> Execute(EventContext context)
		{
			if(context.MutationChangedArgs.Count == 0)
			{
				return Observable.Return(context);
			}
			
			var triggers = new List<IObservable<Unit>>();
			
			foreach (var args in context.MutationChangedArgs)
			{
				// This is an equality test, so only a flags value of exactly Dead skips the entry.
				if (args.MonsterState.Flags == Lanvinex.Models.MonsterStateFlags.Dead)
				{
					continue;
				}
				
				// Monsters spawned in this same context are skipped because spawn handling builds
				// their skill cards from position data.
				if(context.SpawnArgs.Where(sa => sa.MonsterState == args.MonsterState).FirstOrDefault() != null)
				{
					continue;
				}

				foreach(var skill in args.SkillStates)
				{
					api.BattleSkillCardManager.MutationAction(args.MonsterState, skill);
				}
			}

			return Observable.Return(context);
		}


		public class Model
		{
			public Lanvinex.Models.MonsterState MonsterState;
			public Lanvinex.Models.SkillState[] SkillStates;
		}
	}
}
