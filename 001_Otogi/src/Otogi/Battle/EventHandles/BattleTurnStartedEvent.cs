/*
 * Handles both turn start and turn end with one Model, told apart by IsEnded. A turn end calls the
 * end-turn callback, and a turn start shows the turn number as digit sprites. Both factories read
 * the turn number from battle state when the event is converted.
 */
using System;
using Otogi.Battle.Managements;
using UniRx;

namespace Otogi.Battle.EventHandles
{
	/// <summary>
	/// ターンの始まりと終わり：ターン数を出し、終わりの遷移をサーバーに知らせる
	/// </summary>
	public class BattleTurnStartedEvent
	{
		private readonly BattleClientApi api;

		public BattleTurnStartedEvent(BattleClientApi battleClientApi)
		{
			api = battleClientApi;
		}

		public Model CreateStartedContextArguments(EventArgs eventArguments)
		{
			return new Model { TurnNumber = api.BattleState.CurrentTurnNumber };
		}

		public Model CreateEndedContextArguments(EventArgs eventArguments)
		{
			return new Model { TurnNumber = api.BattleState.CurrentTurnNumber, IsEnded = true };
		}

		public IObservable<EventContext> Execute(EventContext context)
		{
			var args = context.TurnStartedArgs;
			if (args == null)
			{
				return Observable.Return(context);
			}

			if (args.IsEnded)
			{
				// When the callback is unset, a turn end does nothing here.
				api.EndTurnTransition?.Invoke();
				return Observable.Return(context);
			}

			// ターン数を下の桁から数字の画像で出す
			var turnGroup = api.BattleObjectManager.GetTurnGroup();
			turnGroup.Text.enabled = true;
			var turn = args.TurnNumber;
			for (var i = 0; i < turnGroup.Numbers.Length; i++)
			{
				// The ones digit is always shown, and higher slots only while digits remain. For
				// example, with three slots, 105 gives slot 0 = 5, slot 1 = 0 and slot 2 = 1. The
				// number 7 gives slot 0 = 7 and hides the other slots. Digits beyond the number of
				// slots are not shown.
				var show = i == 0 || turn > 0;
				turnGroup.Numbers[i].enabled = show;
				if (show)
				{
					turnGroup.Numbers[i].sprite = api.BattleSpriteManager.GetSprite(BattleSpriteFileNames.Number, turn % 10);
				}
				turn /= 10;
			}
			return Observable.Return(context);
		}

		public class Model
		{
			public int TurnNumber { get; set; }
			public bool IsEnded { get; set; }
		}
	}
}
