using UnityEngine;
using Otogi.ApiClients;
using UnityEngine.UI;
using System.Linq;
using System;
using UniRx;

namespace Otogi
{
	public class TowerLevelData : MonoBehaviour
	{
		[SerializeField]
		private  Text  levelText;
		[SerializeField]
		private  Image  bossImage;
		[SerializeField]
		private  Image  doorImage;
		[SerializeField]
		private  ItemIcon  resultItem;
		[SerializeField]
		private  Button  itemsButton;
		[SerializeField]
		private  DoorSpriteSet[] doorSprites;
		[SerializeField]
		private  GameObject  received;
		[SerializeField]
		private  RewardPopupWindow  rewardWindow;
		[SerializeField]
		private  Image  floorImage;
		[SerializeField, Header("Player")]
		private  Image  playerImage;
		[SerializeField]
		private RuntimeAnimatorController animationController;
	
		[Serializable]
		private class DoorSpriteSet
		{
			[SerializeField]
			private TowerScene.TowerTypes towerType;
			[SerializeField]
			private Sprite closeDoor;
			[SerializeField]
			private Sprite openDoor;

			public TowerScene.TowerTypes TowerType
			{
				get
				{
					return towerType;
				}
			}

			public Sprite OpenDoor 
			{
				get
				{
					return openDoor;
				}
			}

			public Sprite CloseDoor 
			{
				get
				{
					return closeDoor;
				}
			}
		}

		public void SettingTowerData(TowerScene.TowerTypes towerType, TowerLevelViewModel towerLevel, int currentLevel, Sprite floorSprite)
		{
			levelText.text = string.Format ("{0}F", towerLevel.Level);
			SetPlayer (towerType, towerLevel, currentLevel);
			bossImage.enabled = towerLevel.MQuestId.HasValue;
			floorImage.sprite = floorSprite;
			if(towerLevel.ClearReward != null)
			{
				resultItem.SetItem (towerLevel.ClearReward.ItemType, towerLevel.ClearReward.ItemId);
			}

			var doorSprite = doorSprites.Where(sp => sp.TowerType.Equals(towerType)).FirstOrDefault();
			doorImage.sprite = towerLevel.IsRewardReceived ? doorSprite?.OpenDoor : doorSprite?.CloseDoor;

			received.SetActive (towerLevel.IsRewardReceived);

			itemsButton.onClick.RemoveAllListeners ();
			itemsButton.OnClickAsObservableWithEffect ().Subscribe (_ => 
				{
					rewardWindow.Show(new RewardPopupWindow.Arguments(towerLevel.ClearReward.ItemType, towerLevel.ClearReward.ItemId));
				}).AddTo(this);
		}

		private void SetPlayer(TowerScene.TowerTypes towerType, TowerLevelViewModel towerLevel, int currentLevel)
		{
			if(towerType.Equals(TowerScene.TowerTypes.CosmosTower))
			{
				playerImage.gameObject.GetComponent<Animator>().runtimeAnimatorController = animationController;
			}
			playerImage.enabled = towerLevel.Level == currentLevel;
		}
	}
}
