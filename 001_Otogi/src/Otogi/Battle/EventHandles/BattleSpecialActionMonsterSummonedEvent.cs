/*
 * Shows monsters brought in by a special summon action. CreateContextArguments copies the engine's
 * summoned array into a list. When the context has summon args, Execute plays an appearance effect
 * at each summoned monster's sprite and makes the sprite visible after the effect wait. It then
 * updates the aura for every summoned monster and passes the context on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Otogi.Battle.Managements;
using Otogi.Battle.Managements.Objects;
using Otogi.Battle.Objects;
using Otogi.Battle.Sound;
using Otogi.BattleSprite.Objects;
using UniRx;

namespace Otogi.Battle.EventHandles
{
	using Lanvinex = global::Lanvinex.BattleEngine;

	public class BattleSpecialActionMonsterSummonedEvent
	{
		private readonly BattleClientApi api;
		public BattleSpecialActionMonsterSummonedEvent(BattleClientApi battleClientApi)
		{
			api = battleClientApi;
		}

		public Model CreateContextArguments(Lanvinex.Events.SpecialAction.SpecialActionMonsterSummonedEventArgs eventArguments)
		{
			return new Model
			{
				SummonedMonsters = eventArguments.SummonedMonsters.ToList()
			};
		}

		public IObservable<EventContext> Execute(EventContext context)
		{
			// Null summon args mean this context has no summon, so the context passes straight
			// through.
			if (context.MonsterSummonedArgs == null)
			{
				return Observable.Return(context);
			}

			return DrawEnemys(context.MonsterSummonedArgs.SummonedMonsters)
				.Do(_ =>
				{
					// The aura update gets the whole summoned list, including monsters skipped
					// below for having no sprite.
					api.BattleAuraManager.UpdateAuraObject(context.MonsterSummonedArgs.SummonedMonsters.ToArray());
				})
				.Select(_ => context)
				;
		}

		private IObservable<Unit> DrawEnemys(List<Lanvinex.Models.MonsterState> monsters)
		{
			var obsList = new List<IObservable<Unit>>();

			foreach (var monster in monsters)
			{
				var ms = monster;

				var spine = api.BattleMonsterManager.GetSpine(ms);

				// A monster without a sprite gets no effect and its visibility is left unchanged.
				if (spine == null)
				{
					continue;
				}

				string effectName = "wimp_appearance";

				var obs = api
					.BattleClientInterface
					.GetEffect("effect/10battle/" + effectName, effectName, true)
					.Do(effectData =>
					{
						effectData.Obj.transform.localPosition = spine.transform.position;
					})
					.SelectMany(ed =>
					{
						// The effect manager is given the effect and 0.7, and the sprite is shown
						// only when this observable emits.
						return api.BattleEffectManager.UntilEffectAnimationAsObservable(ed, 0.7f);
					})
					.Do(ed =>
					{
						spine.SetActive(true);
					});

				obsList.Add(obs);
			}

			// An empty list would give CombineLatest nothing to combine, so a single unit is
			// returned and Execute still reaches its aura update.
			if(obsList.Count == 0)
			{
				return Observable.ReturnUnit();
			}

			return obsList
				.CombineLatest()
				.AsUnitObservable();
		}


		public class Model
		{
			public List<Lanvinex.Models.MonsterState> SummonedMonsters { get; set; }
		}
	}
}
