/*
 * Drives the bomb object that shows how many turns a finishing-move shield has left. The factory
 * methods turn four engine signals into a ShieldState, and the apply and turn-change cases read
 * the remaining turn count from the AI scenario. Execute then initialises, updates or deletes the
 * bomb. Only deletion is asynchronous, so only then does the context wait before moving on.
 */
using System;
using UniRx;
using UnityEngine;

namespace Otogi.Battle.EventHandles
{
	using Lanvinex = global::Lanvinex.BattleEngine;

	/// <summary>
	/// 封殺スキル（フィニッシュ封印のシールド）：残りターンの爆弾を出し、数を減らし、切れたり壊れたりしたら消す
	/// </summary>
	public class BattleFinishingMoveShieldEvent
	{
		public enum ShieldState
		{
			Applied,
			TurnLeftChanged,
			Ended,
			Broken,
		}

		private readonly BattleClientApi api;

		public BattleFinishingMoveShieldEvent(BattleClientApi battleClientApi)
		{
			api = battleClientApi;
		}

		/// <summary>必殺技までの残りターンが変わった</summary>
		public Model CreateContextArgumnets(EventArgs eventArguments)
		{
			// The event args carry no count, so the current value is read from the AI scenario
			// when the event is converted.
			return new Model { State = ShieldState.TurnLeftChanged, TurnLeft = api.ApiFacade.AiScenario.UntilUseSpecialSkillTurn };
		}

		/// <summary>シールドが張られた</summary>
		public Model CreateContextArgumnets(Lanvinex.Events.SpecialAction.SpecialActionEventArgs eventArguments)
		{
			return new Model { Monster = eventArguments.Monster, State = ShieldState.Applied, TurnLeft = api.ApiFacade.AiScenario.UntilUseSpecialSkillTurn };
		}

		/// <summary>シールドが切れた</summary>
		public Model CreateContextArgumnets(Lanvinex.Events.MonsterEventArgs eventArguments)
		{
			return new Model { Monster = eventArguments.Monster, State = ShieldState.Ended };
		}

		/// <summary>シールドが壊された</summary>
		public Model CreateBrokenContextArgumnets(Lanvinex.Events.MonsterEventArgs eventArguments)
		{
			return new Model { Monster = eventArguments.Monster, State = ShieldState.Broken };
		}

		public IObservable<EventContext> Execute(EventContext context)
		{
			var args = context.FinishingMoveShieldArgs;
			var bomb = api.BattleObjectManager.GetBombGroup().BattleBombObject;
			// Nothing is drawn when the context has no shield change or the bomb group has no bomb
			// object.
			if (args == null || bomb == null)
			{
				return Observable.Return(context);
			}

			switch (args.State)
			{
				case ShieldState.Applied:
					// A missing turn count starts the bomb at zero.
					bomb.InitializedParameter(args.TurnLeft ?? 0, Vector3.zero);
					break;
				case ShieldState.TurnLeftChanged:
					// Turn changes are ignored while the bomb's GameObject is inactive, and when
					// no count was captured.
					if (bomb.gameObject.activeSelf && args.TurnLeft.HasValue)
					{
						bomb.Set(args.TurnLeft.Value);
					}
					break;
				default:
					// Ended and Broken both remove the bomb, and the context waits for Delete to
					// finish. If the bomb is already inactive, the context passes straight
					// through.
					if (bomb.gameObject.activeSelf)
					{
						return bomb.Delete().Select(_ => context);
					}
					break;
			}
			return Observable.Return(context);
		}

		public class Model
		{
			public Lanvinex.Models.MonsterState Monster { get; set; }
			public ShieldState State { get; set; }
			public int? TurnLeft { get; set; }
		}
	}
}
