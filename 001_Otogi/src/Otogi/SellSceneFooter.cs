using System;
using System.Linq;
using System.Collections.Generic;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi
{
	public class SellSceneFooter : MonoBehaviour
	{
		[SerializeField] private SellScene sellScene = null;
		[SerializeField] private Button charaButton = null;
		[SerializeField] private Button weaponButton = null;
		[SerializeField] private Button accessoryButton = null;
		[SerializeField] private Button skillButton = null;
		[SerializeField] private Button spiritButton = null;
		[SerializeField] private Button resultButton = null;
		[SerializeField] private Button backButton = null;
		[SerializeField] private Text titleText = null;
		[SerializeField] private ButtonSpritesData[] buttonSpriteData = null;
		[SerializeField] private SellSelectedPanel selectedPanel = null;

		private ApiClients.ItemType selectType = ApiClients.ItemType.Monster;
		private Dictionary<ApiClients.ItemType, Image> buttonMap = null;
		private Dictionary<ApiClients.ItemType, string> sellDescriptionMap = new Dictionary<ApiClients.ItemType, string>
		{
			{ ApiClients.ItemType.Monster, "角色" },
			{ ApiClients.ItemType.Spirit, "精靈" },
			{ ApiClients.ItemType.Skill, "技能"},
			{ ApiClients.ItemType.Weapon ,"武器"},
			{ ApiClients.ItemType.Accessory , "飾品" },
		};

		[Serializable]
		class ButtonSpritesData
		{
			public ApiClients.ItemType Type = ApiClients.ItemType.Monster;
			public string TitleText;
			public Image ButtonImage = null;
			public Sprite OnSprite = null;
			public Sprite OffSprite = null;
		}

		public void SettingFooterButton()
		{ 
			buttonMap = new Dictionary<ApiClients.ItemType, Image>
			{
				{ApiClients.ItemType.Monster, charaButton.GetComponent<Image>()},
				{ApiClients.ItemType.Spirit, spiritButton.GetComponent<Image>()},
				{ApiClients.ItemType.Skill, skillButton.GetComponent<Image>()},
				{ApiClients.ItemType.Weapon, weaponButton.GetComponent<Image>()},
				{ApiClients.ItemType.Accessory, accessoryButton.GetComponent<Image>()},
			};

			charaButton.OnClickWithLock<Unit>(LockScopes.Scene, (unlock, chain) => chain
				.Do(_ =>
				{
					ChangeButtonType(ApiClients.ItemType.Monster);
				})
				.SelectMany(sellScene.ViewChanger(ApiClients.ItemType.Monster))
				.Do(_ =>
				{
					unlock();
				}))
				.AddTo(this);

			spiritButton.OnClickWithLock<Unit>(LockScopes.Scene, (unlock, chain) => chain
				.Do(_ =>
				{
					ChangeButtonType(ApiClients.ItemType.Spirit);
				})
				.SelectMany(sellScene.ViewChanger(ApiClients.ItemType.Spirit))
				.Do(_ =>
				{
					unlock();
				}))
				.AddTo(this);

			weaponButton.OnClickWithLock<Unit>(LockScopes.Scene, (unlock, chain) => chain
				.Do(_ =>
				{
					ChangeButtonType(ApiClients.ItemType.Weapon);
				})
				.SelectMany(sellScene.ViewChanger(ApiClients.ItemType.Weapon))
				.Do(_ =>
				{
					unlock();
				}))
				.AddTo(this);

			accessoryButton.OnClickWithLock<Unit>(LockScopes.Scene, (unlock, chain) => chain
				.Do(_ =>
				{
					ChangeButtonType(ApiClients.ItemType.Accessory);
				})
				.SelectMany(sellScene.ViewChanger(ApiClients.ItemType.Accessory))
				.Do(_ =>
				{
					unlock();
				}))
				.AddTo(this);

			skillButton.OnClickWithLock<Unit>(LockScopes.Scene, (unlock, chain) => chain
				.Do(_ =>
				{
					ChangeButtonType(ApiClients.ItemType.Skill);
				})
				.SelectMany(sellScene.ViewChanger(ApiClients.ItemType.Skill))
				.Do(_ =>
				{
					unlock();
				}))
				.AddTo(this);

			resultButton.OnClickAsObservableWithEffect()
				.Subscribe(_ =>
				{
					if (selectedPanel.SellItemDataList.Count <= 0)
					{
						Dialog.Show(new OKDialog.Arguments("選擇賣出對象。"));
						return;
					}
					bool isLegendary = selectedPanel.SellItemDataList.Where(sd => sd.Rarity >= 3).Any();
					var dialogMessage = isLegendary
						? "賣出" + sellDescriptionMap[selectType] + "後將消失，確定嗎？" + "\n" + "<COLOR=RED>※內含★3以上的" + sellDescriptionMap[selectType] + "。</COLOR>"
						: "賣出" + sellDescriptionMap[selectType] + "後將消失，確定嗎？";
					if (selectType == ApiClients.ItemType.Skill)
					{
						dialogMessage = "賣出" + sellDescriptionMap[selectType] + "後將消失，確定嗎？";
					}
					Dialog.Show(new YesNoDialog.Arguments(
						 title: "確認",
						 message: dialogMessage,
						 yesText: string.Empty,
						 noText: string.Empty,
						 callback: result =>
						 {
							 if (result == YesNoDialog.Result.Yes)
							 {
								 SellResult(selectType, selectedPanel.SellItemDataList.Select(sd => sd.SellValue).Sum());
							 }
						 }));
				}).AddTo(this);

			backButton.OnClickAsObservableWithEffect()
				.Subscribe(_ =>
				{
					SceneChanger.Instance.Prev(null, new FadeTransition(FadeTransition.Control.Auto));
				}).AddTo(this);

			ChangeButtonType(ApiClients.ItemType.Monster);
		}

		private void ChangeButtonType(ApiClients.ItemType type)
		{
			selectType = type;

			foreach (var sData in buttonSpriteData)
			{
				if (sData.Type == selectType)
				{
					sData.ButtonImage.sprite = sData.OnSprite;
					titleText.text = sData.TitleText;
				}
				else
				{
					sData.ButtonImage.sprite = sData.OffSprite;
				}
			}
		}

		private void SellResult(ApiClients.ItemType type, int? sellValue)
		{
			ChangeButtonType(type);
			if (!sellValue.HasValue)
			{
				return;
			}

			CheckPreset(type)
				.SelectMany(confirmed => {
					if (!confirmed)
						return Observable.Empty<ApiClients.SellResultViewModel>();
					Dialog.Show(new OKDialog.Arguments(string.Format("已賣出。\n獲得黃金 {0}G", sellValue)));
					if (type == ApiClients.ItemType.Spirit)
					{
						ApiClients.OtogiApiClientCreator.Instance.GetApiClient<ApiClients.SellClient>()
							.PostUSpiritsAsync(sellScene.SelectedData.Select(sd => sd.Id))
							.ToObservable()
							.ObserveOnMainThread()
							.Do(response => {
								if (response.Result == true) {
									GlobalDataManager.Instance.UpdateAtom();
									sellScene.ClearSortedData(type);
								}
							})
							.SelectMany(response => {
								if (response.Result == true) {
									return sellScene.ViewChanger(type);
								} else {
									return Observable.Empty<Unit>();
								}
							})
							.Subscribe()
							.AddTo(this);
						 return Observable.Empty<ApiClients.SellResultViewModel>();
					}
					else if (type == ApiClients.ItemType.Weapon)
					{
						return ApiClients.OtogiApiClientCreator.Instance.GetApiClient<ApiClients.SellClient>()
							.PostUWeaponsAsync(sellScene.SelectedData.Select(sd => sd.Id))
							.ToObservable()
							.ObserveOnMainThread()
							.Select(response => response.Result);
					}
					else if (type == ApiClients.ItemType.Accessory)
					{
						return ApiClients.OtogiApiClientCreator.Instance.GetApiClient<ApiClients.SellClient>()
							.PostUAccessoriesAsync(sellScene.SelectedData.Select(sd => sd.Id))
							.ToObservable()
							.ObserveOnMainThread()
							.Select(response => response.Result);
					}
					else if (type == ApiClients.ItemType.Skill)
					{
						return ApiClients.OtogiApiClientCreator.Instance.GetApiClient<ApiClients.SellClient>()
							.PostUSkillAsync(sellScene.SelectedData.Select(sd => sd.Id))
							.ToObservable()
							.ObserveOnMainThread()
							.Select(response => response.Result);
					}
					else if (type == ApiClients.ItemType.Monster)
					{
						return ApiClients.OtogiApiClientCreator.Instance.GetApiClient<ApiClients.SellClient>()
							.PostUMonstersAsync(sellScene.SelectedData.Select(sd => sd.Id))
							.ToObservable()
							.ObserveOnMainThread()
							.Select(response => response.Result);
					}
					else
					{
						throw new ArgumentOutOfRangeException("type");
					}
				})
				.Do(model => {
					GlobalDataManager.Instance.UpdateAtom();
					sellScene.ClearSortedData(type, model);
				})
				.SelectMany(sellScene.ViewChanger(type))
				.Subscribe()
				.AddTo(this);
		}

		IObservable<bool> CheckPreset(ApiClients.ItemType itemType)
		{
			return Observable.Defer(() => Observable.Return(sellScene.SelectedData.Any(sd => sd.IsPreset)))
				.SelectMany(isPreset => {
					if (isPreset) {
						var kuromaku = "";
						switch (itemType) {
						case ApiClients.ItemType.Weapon: {
							kuromaku = "武器";
							break;
						}
						case ApiClients.ItemType.Accessory: {
							kuromaku = "飾品";
							break;
						}
						case ApiClients.ItemType.Skill: {
							kuromaku = "技能";
							break;
						}
						case ApiClients.ItemType.Monster:
						case ApiClients.ItemType.Sniper: {
							kuromaku = "角色";
							break;
						}
						default: {
							kuromaku = "";
							break;
						}
						}
						return Dialog.ShowYesNo("確認", "內含編組保存的" + kuromaku + "。\n該編組保存將被刪除，確定嗎？");
					}
					return Observable.Return(true);
				});
		}
	}
}
