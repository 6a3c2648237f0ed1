/*
 * Fills a tower panel with the current level, the ticket count, the points toward the next goal
 * and the clear reward, and slides the panel into place. When a reward was just earned and there
 * is no limit break, it opens a reward window and returns that window's observable. Otherwise it
 * returns an observable that emits one unit at once.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using System;
using Otogi.ApiClients;
using System.Linq;

namespace Otogi
{
	public class TowerCurrentLevelPanel : MonoBehaviour
	{
		[SerializeField]
		private  Text  currentLevel;
		[SerializeField]
		private  Text  currentTicket;
		[SerializeField]
		private  Text  nextGoalPoint;
		[SerializeField]
		private  Text  resultItemName;
		[SerializeField]
		private  Text  currentPoint;
		[SerializeField]
		private  Image  progressbar;
		[SerializeField]
		private  ItemIcon  itemIcon;
		[SerializeField]
		private  GameObject  rewardComplete;
		[SerializeField]
		private  TowerPyuruteWindow  pyuruteWindow;
		[SerializeField]
		private  Image  backgroundImage;
		[SerializeField]
		private  Sprite  cosmosBgSprite;
	
		public IObservable<Unit> SettingCurrentLevel(TowerScene.TowerTypes towerType, TowerViewModel tower, bool getReward)
		{
			if (towerType.Equals(TowerScene.TowerTypes.CosmosTower)) {
				backgroundImage.sprite = cosmosBgSprite;
			}
			var rect = transform.GetComponent<RectTransform> ();
			// The tween is started but not waited on, so the method returns while the panel is
			// still moving for 0.25 seconds.
			DOTween.To(
				() => rect.anchoredPosition,
				(Vector2 pos) => rect.anchoredPosition = pos,
				new Vector2(0, 370),
				0.25f);

			// First throws if no entry in Levels matches CurrentLevel.
			var nextLevel = tower.Levels.Where(lv => lv.Level == tower.CurrentLevel).First();
			// Each limit break level raises the goal. For example, with an exit of 3000,
			// LimitBreakLevel 2, LimitBreakStep 500 and 2500 points, the goal is 4000, the panel
			// shows 1500P, and the bar fills to 0.625.
			var limitbreakpoint = tower.LimitBreakLevel * tower.LimitBreakStep;
			currentLevel.text = string.Format ("{0}", tower.CurrentLevel);
			currentTicket.text = string.Format ("{0}/20", tower.CurrentTickets);
			nextGoalPoint.text = string.Format ("{0}P", nextLevel.ExitTowerPointsQuantity + limitbreakpoint - tower.CurrentPoints);
			currentPoint.text = string.Format ("{0} / {1}", tower.CurrentPoints, nextLevel.ExitTowerPointsQuantity + limitbreakpoint);
			progressbar.fillAmount = (float)(tower.CurrentPoints) / (float)(nextLevel.ExitTowerPointsQuantity + limitbreakpoint);

			if(tower.CurrentLevelReward != null)
			{
				resultItemName.text = string.Format("獲得{0}x{1}",tower.CurrentLevelReward.ItemName,tower.CurrentLevelReward.Quantity);
			}
			if(nextLevel.ClearReward != null)
			{
				itemIcon.SetItem (nextLevel.ClearReward.ItemType, nextLevel.ClearReward.ItemId);
			}
			// These calls only switch objects on. A negative LimitBreakLevel switches on none of
			// them.
			if (tower.LimitBreakLevel == 0)
			{
				resultItemName.gameObject.SetActive (true);
				itemIcon.gameObject.SetActive (true);
			}
			else if(tower.LimitBreakLevel > 0)
			{
				rewardComplete.SetActive (true);
			}

			if (getReward && tower.LimitBreakLevel == 0) 
			{
				// With 1200 current points and 300 just received, this picks levels with a
				// threshold above 900 and at most 1200, plus quest levels at exactly 900. The
				// query is deferred until the window enumerates it.
				var rewards =
					tower.Levels
					.Where (tw => tw.ExitTowerPointsQuantity <= tower.CurrentPoints)
					.Where (tw => tw.ExitTowerPointsQuantity > tower.CurrentPoints - tower.ReceivedPoints)
					.Concat
					(
						tower.Levels
						.Where (tw => tw.ExitTowerPointsQuantity <= tower.CurrentPoints)
						.Where (tw => tw.MQuestId.HasValue)
						.Where (tw => tw.ExitTowerPointsQuantity == tower.CurrentPoints - tower.ReceivedPoints)
					)
					.Where (tw => tw.IsRewardReceived)
					.Select (tw => tw.ClearReward);
				return pyuruteWindow.Show (new TowerPyuruteWindow.Arguments (rewards, nextLevel.Level, towerType));
			}
			return Observable.ReturnUnit ();
		}
	}
}
