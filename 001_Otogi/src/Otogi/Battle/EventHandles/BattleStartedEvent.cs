/*
 * Plays the battle opening. It fades the black start overlay out over half a second, then shows up
 * to three passive balloons together for PassiveSeconds: leader skill, spirit passive skill and
 * food skill. After all of them finish, it tells the engine that the start animation has ended.
 * The fade's completion is bridged into the observable chain through a Subject that emits once and
 * then completes.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UniRx;

namespace Otogi.Battle.EventHandles
{
	using Lanvinex = global::Lanvinex.BattleEngine;

	/// <summary>
	/// バトル開始：黒いフェードを開け、リーダースキル・精霊スキル・食事の吹き出しを出し、終わったらサーバーに知らせる
	/// </summary>
	public class BattleStartedEvent
	{
		private const float PassiveSeconds = 1.5f;

		private readonly BattleClientApi api;

		public BattleStartedEvent(BattleClientApi battleClientApi)
		{
			api = battleClientApi;
		}

		public Model CreateContextArguments(Lanvinex.Events.BattleStartedEventArgs eventArguments)
		{
			return new Model
			{
				LeaderSkill = eventArguments.LeftPartyLeaderSkill ?? eventArguments.RightPartyLeaderSkill,
				SpiritPassiveSkill = eventArguments.SpiritPassiveSkill,
				Food = eventArguments.Food,
			};
		}

		public IObservable<EventContext> Execute(EventContext context)
		{
			var args = context.StartedArgs;
			if (args == null)
			{
				return Observable.Return(context);
			}

			var startFade = api.BattleObjectManager.GetFadeGroup().StartFade;
			var fade = new Subject<Unit>();
			// Only the alpha is tweened, from its current value to zero over half a second; red,
			// green and blue are copied from the overlay each frame.
			DOTween.To(() => startFade.color.a, a => startFade.color = new UnityEngine.Color(startFade.color.r, startFade.color.g, startFade.color.b, a), 0f, 0.5f)
				.OnComplete(() =>
				{
					startFade.enabled = false;
					fade.OnNext(Unit.Default);
					fade.OnCompleted();
				});

			var passiveGroup = api.BattleObjectManager.GetPassiveGroup();
			var balloons = new List<IObservable<Unit>>();
			if (args.LeaderSkill != null)
			{
				balloons.Add(passiveGroup.LeaderSkill.Show(args.LeaderSkill.Name, PassiveSeconds));
			}
			if (args.SpiritPassiveSkill != null)
			{
				balloons.Add(passiveGroup.LeaderSpiritSkill.Show(args.SpiritPassiveSkill.Name, PassiveSeconds));
			}
			Lanvinex.Models.Skill foodSkill;
			// Food whose skill id is not in the master data shows no balloon instead of failing.
			if (args.Food != null && api.MasterData.Skills.TryGetValue(args.Food.SkillId, out foodSkill))
			{
				balloons.Add(passiveGroup.FoodSkill.Show(foodSkill.Name, PassiveSeconds));
			}

			// The balloon streams are built up front but are waited on only after the fade has
			// finished. The engine is notified after both the fade and the balloons are done.
			return fade.SelectMany(_ => balloons.WhenAll())
				.Do(_ => api.ApiFacade.Action.NotifyBattleStartAnimationEnded())
				.Select(_ => context);
		}

		public class Model
		{
			public Lanvinex.Models.Skill LeaderSkill { get; set; }
			public Lanvinex.Models.Skill SpiritPassiveSkill { get; set; }
			public Lanvinex.Models.Food Food { get; set; }
		}
	}
}
