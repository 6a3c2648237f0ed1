/*
 * Reads the victory data once on awake, turning missing reward lists into empty text.
 */
using System.Linq;
using Albevio.ApiClients;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi.Battle
{
	/// <summary>
	/// 勝ったバトルの結果画面 (BattleClientInterface.MoveToResultScene が開く)。Global.BattleMng.Result の勝利報酬
	/// (経験値、お金、ドロップ、任務) を表示し、次へでバトルを始めた画面へ戻る。任務の追加報酬があれば先に知らせる。
	/// </summary>
	public class BattleResultScene : SceneBase
	{
		[SerializeField] private Text userExperience;
		[SerializeField] private Text money;
		[SerializeField] private Text loot;
		[SerializeField] private Text missions;
		[SerializeField] private Button nextButton;
		[SerializeField] private BattleResultDungeonMissionWindow dungeonMissionWindow;

		public override void SceneAwake(object context, object result, Transition transition)
		{
			// A context that is not start parameters yields null, and FromBattle then gets a null
			// scene context.
			var parameters = context as BattleClient.SceneStartParameters;
			var victory = Global.BattleMng.Result.VictoryData;
			dungeonMissionWindow.gameObject.SetActive(false);
			// A missing experience reward shows as "EXP +0".
			userExperience.text = $"EXP +{victory.UserExperience?.ExperienceReward ?? 0}";
			money.text = $"+{victory.MoneyReward}";
			// One line per drop: the item name from master data, then "x" and the quantity.
			loot.text = string.Join("\n", (victory.LootRewards ?? new System.Collections.Generic.List<LootItemViewModel>())
				.Select(item => $"{MasterDataManager.Instance.GetItemName(item.ItemType, item.ItemId)}x{item.Quantity}"));
			// A filled star marks a completed mission and a hollow star an open one.
			missions.text = string.Join("\n", (victory.Missions ?? new System.Collections.Generic.List<MissionViewModel>())
				.Select(mission => (mission.IsCompleted ? "★ " : "☆ ") + mission.Name));

			// Shared by both paths, so the mission window can return to the same screen once it
			// finishes.
			System.Action back = () => SceneChanger.Instance.FromBattle(new FadeTransition(), parameters?.SceneContext);
			// Take(1) stops a second press from starting another return while the transition runs.
			nextButton.OnClickAsObservable().Take(1).Subscribe(_ =>
			{
				// A null or empty additional-loot list skips the mission window.
				if (victory.AdditionalLoot != null && victory.AdditionalLoot.Count > 0)
				{
					dungeonMissionWindow.Show(new BattleResultDungeonMissionWindow.Arguments(victory.AdditionalLoot, back));
				}
				else
				{
					back();
				}
			}).AddTo(this);
		}
	}
}
