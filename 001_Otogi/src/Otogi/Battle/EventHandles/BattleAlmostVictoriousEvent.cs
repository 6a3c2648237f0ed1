/*
 * Opens a confirmation panel when the context carries almost-victorious arguments. It returns the
 * context at once, so the event chain continues while the panel waits for an answer. Yes accepts
 * the victory and removes the panel; No only removes it.
 */
using System;
using Otogi.Battle.Components;
using UniRx;
using UnityEngine;

namespace Otogi.Battle.EventHandles
{
	/// <summary>
	/// もう逆転されない：ここで勝ちにするかを尋ね、「はい」なら勝利を受け入れる
	/// </summary>
	public class BattleAlmostVictoriousEvent
	{
		private readonly BattleClientApi api;

		public BattleAlmostVictoriousEvent(BattleClientApi battleClientApi)
		{
			api = battleClientApi;
		}

		/// <summary>
		/// Static, and ignores its arguments; the empty model only marks that the event happened.
		/// </summary>
		public static Model CreateContextArguments(EventArgs eventArguments)
		{
			return new Model();
		}

		public IObservable<EventContext> Execute(EventContext context)
		{
			if (context.AlmostVictoriousArguments == null)
			{
				return Observable.Return(context);
			}

			var prefab = Resources.Load<GameObject>("BattlePrefabs/VictoryConfirmationPanel");
			// The panel is placed under the battle configuration object.
			var panel = UnityEngine.Object.Instantiate(prefab, api.BattleObjectManager.GetBattleConfigurationObject().transform)
				.GetComponent<VictoryConfirmationPanel>();
			panel.Initialize(api);
			// Subscriptions are bound to the panel, so they end when either button destroys it.
			panel.OnYesButtonClicked.Take(1).Subscribe(_ =>
			{
				api.ApiFacade.Action.AcceptVictory();
				UnityEngine.Object.Destroy(panel.gameObject);
			}).AddTo(panel);
			panel.OnNoButtonClicked.Take(1).Subscribe(_ => UnityEngine.Object.Destroy(panel.gameObject)).AddTo(panel);
			return Observable.Return(context);
		}

		public class Model
		{
		}
	}
}
