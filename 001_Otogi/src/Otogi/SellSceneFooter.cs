/*
 * Drives the sell screen's footer: five category tabs, a sell button and a back button.
 * SettingFooterButton must run before the footer is used, since it wires every button and then
 * selects the Monster tab. A tab click goes through ChangeButtonType, which stores the category in
 * selectType and swaps the tab sprites, and then asks sellScene to rebuild its view. The sell
 * button builds a confirmation from the selected panel's list. On Yes, SellResult asks CheckPreset
 * for consent, calls the matching sell endpoint, and then refreshes global data and the scene's
 * view.
 */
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
		/// <summary>
		/// Each entry pairs a category with its tab image, on and off sprites, and title.
		/// ChangeButtonType walks these entries, not buttonMap.
		/// </summary>
		[SerializeField] private ButtonSpritesData[] buttonSpriteData = null;
		[SerializeField] private SellSelectedPanel selectedPanel = null;

		/// <summary>
		/// The category the sell button acts on. It is also the key into sellDescriptionMap, which
		/// holds only the five tab types.
		/// </summary>
		private ItemType selectType = ItemType.Monster;
		private Dictionary<ItemType, Image> buttonMap = null;
		private Dictionary<ItemType, string> sellDescriptionMap = new Dictionary<ItemType, string>
		{
			{ ItemType.Monster, "角色" },
			{ ItemType.Spirit, "精靈" },
			{ ItemType.Skill, "技能"},
			{ ItemType.Weapon ,"武器"},
			{ ItemType.Accessory , "飾品" },
		};

		[Serializable]
		class ButtonSpritesData
		{
			public ItemType Type = ItemType.Monster;
			public string TitleText;
			public Image ButtonImage = null;
			public Sprite OnSprite = null;
			public Sprite OffSprite = null;
		}

		/// <summary>
		/// Each call adds a new subscription to every button, so it is meant to be called once.
		/// </summary>
		public void SettingFooterButton()
		{ 
			buttonMap = new Dictionary<ItemType, Image>
			{
				{ItemType.Monster, charaButton.GetComponent<Image>()},
				{ItemType.Spirit, spiritButton.GetComponent<Image>()},
				{ItemType.Skill, skillButton.GetComponent<Image>()},
				{ItemType.Weapon, weaponButton.GetComponent<Image>()},
				{ItemType.Accessory, accessoryButton.GetComponent<Image>()},
			};

			// Tab click: the tab is highlighted at once, and unlock runs only after
			// sellScene.ViewChanger emits, so the Scene lock spans the whole view change.
			charaButton.OnClickWithLock<Unit>(LockScopes.Scene, (unlock, chain) => chain
				.Do(_ =>
				{
					ChangeButtonType(ItemType.Monster);
				})
				.SelectMany(sellScene.ViewChanger(ItemType.Monster))
				.Do(_ =>
				{
					unlock();
				}))
				.AddTo(this);

			// The other four tabs follow the same pattern, each with its own ItemType.
			spiritButton.OnClickWithLock<Unit>(LockScopes.Scene, (unlock, chain) => chain
				.Do(_ =>
				{
					ChangeButtonType(ItemType.Spirit);
				})
				.SelectMany(sellScene.ViewChanger(ItemType.Spirit))
				.Do(_ =>
				{
					unlock();
				}))
				.AddTo(this);

			weaponButton.OnClickWithLock<Unit>(LockScopes.Scene, (unlock, chain) => chain
				.Do(_ =>
				{
					ChangeButtonType(ItemType.Weapon);
				})
				.SelectMany(sellScene.ViewChanger(ItemType.Weapon))
				.Do(_ =>
				{
					unlock();
				}))
				.AddTo(this);

			accessoryButton.OnClickWithLock<Unit>(LockScopes.Scene, (unlock, chain) => chain
				.Do(_ =>
				{
					ChangeButtonType(ItemType.Accessory);
				})
				.SelectMany(sellScene.ViewChanger(ItemType.Accessory))
				.Do(_ =>
				{
					unlock();
				}))
				.AddTo(this);

			skillButton.OnClickWithLock<Unit>(LockScopes.Scene, (unlock, chain) => chain
				.Do(_ =>
				{
					ChangeButtonType(ItemType.Skill);
				})
				.SelectMany(sellScene.ViewChanger(ItemType.Skill))
				.Do(_ =>
				{
					unlock();
				}))
				.AddTo(this);

			resultButton.OnClickAsObservableWithEffect()
				.Subscribe(_ =>
				{
					// An empty selection shows a prompt and stops before any confirmation.
					if (selectedPanel.SellItemDataList.Count <= 0)
					{
						Dialog.Show(new OKDialog.Arguments("選擇賣出對象。"));
						return;
					}
					// A selected item with Rarity 3 or higher adds a second, red rich-text line
					// that names the category.
					bool isLegendary = selectedPanel.SellItemDataList.Where(sd => sd.Rarity >= 3).Any();
					var dialogMessage = isLegendary
						? "賣出" + sellDescriptionMap[selectType] + "後將消失，確定嗎？" + "\n" + "<COLOR=RED>※內含★3以上的" + sellDescriptionMap[selectType] + "。</COLOR>"
						: "賣出" + sellDescriptionMap[selectType] + "後將消失，確定嗎？";
					// Skill sales always use the plain message, dropping the rarity warning.
					if (selectType == ItemType.Skill)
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
								 // The amount is the sum of SellValue over the panel's list when
								 // Yes is pressed, e.g. values 100 and 250 give 350 for the gold
								 // message.
								 SellResult(selectType, selectedPanel.SellItemDataList.Select(sd => sd.SellValue).Sum());
							 }
						 }));
				}).AddTo(this);

			backButton.OnClickAsObservableWithEffect()
				.Subscribe(_ =>
				{
					// Returns to the previous scene with an automatic fade.
					SceneChanger.Instance.Prev(null, new FadeTransition(FadeTransition.Control.Auto));
				}).AddTo(this);

			// Starts on the Monster tab so that selectType and the sprites match the initial view.
			ChangeButtonType(ItemType.Monster);
		}

		/// <summary>
		/// The entry matching type gets its on sprite and sets the title, and every other entry
		/// gets its off sprite. If no entry matches, the title keeps its old text.
		/// </summary>
		private void ChangeButtonType(ItemType type)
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

		/// <summary>
		/// The ids sent to the server come from sellScene.SelectedData, while the gold shown comes
		/// from the amount passed in.
		/// </summary>
		private void SellResult(ItemType type, int? sellValue)
		{
			// Reapplies the tab state for the sold category before the sale starts.
			ChangeButtonType(type);
			if (!sellValue.HasValue)
			{
				return;
			}

			CheckPreset(type)
				.SelectMany(confirmed => {
					if (!confirmed)
						return Observable.Empty<ApiClients.SellResultViewModel>();
					// The success dialog appears as soon as the user confirms, before the request
					// is sent.
					Dialog.Show(new OKDialog.Arguments(string.Format("已賣出。\n獲得黃金 {0}G", sellValue)));
					if (type == ItemType.Spirit)
					{
						// Spirit sales run their own subscription. On a true Result it updates
						// global data, clears the scene's sorted data without a model, and reloads
						// the view; on a false Result nothing further happens.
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
						 // Returning empty means the shared Do and ViewChanger steps below never
						 // run for spirits.
						 return Observable.Empty<ApiClients.SellResultViewModel>();
					}
					else if (type == ItemType.Weapon)
					{
						// The other categories emit the response's Result, which flows into the
						// shared steps below as the model.
						return ApiClients.OtogiApiClientCreator.Instance.GetApiClient<ApiClients.SellClient>()
							.PostUWeaponsAsync(sellScene.SelectedData.Select(sd => sd.Id))
							.ToObservable()
							.ObserveOnMainThread()
							.Select(response => response.Result);
					}
					else if (type == ItemType.Accessory)
					{
						return ApiClients.OtogiApiClientCreator.Instance.GetApiClient<ApiClients.SellClient>()
							.PostUAccessoriesAsync(sellScene.SelectedData.Select(sd => sd.Id))
							.ToObservable()
							.ObserveOnMainThread()
							.Select(response => response.Result);
					}
					else if (type == ItemType.Skill)
					{
						return ApiClients.OtogiApiClientCreator.Instance.GetApiClient<ApiClients.SellClient>()
							.PostUSkillAsync(sellScene.SelectedData.Select(sd => sd.Id))
							.ToObservable()
							.ObserveOnMainThread()
							.Select(response => response.Result);
					}
					else if (type == ItemType.Monster)
					{
						return ApiClients.OtogiApiClientCreator.Instance.GetApiClient<ApiClients.SellClient>()
							.PostUMonstersAsync(sellScene.SelectedData.Select(sd => sd.Id))
							.ToObservable()
							.ObserveOnMainThread()
							.Select(response => response.Result);
					}
					else
					{
						// Monster2 and any other type end here.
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

		IObservable<bool> CheckPreset(ItemType itemType)
		{
			// Defer reads SelectedData at subscription time, so the check sees the selection as it
			// stands when the chain runs.
			return Observable.Defer(() => Observable.Return(sellScene.SelectedData.Any(sd => sd.IsPreset)))
				.SelectMany(isPreset => {
					if (isPreset) {
						var itemKindName = "";
						// Monster2 shares the Monster label, and other types leave the name empty.
						switch (itemType) {
						case ItemType.Weapon: {
							itemKindName = "武器";
							break;
						}
						case ItemType.Accessory: {
							itemKindName = "飾品";
							break;
						}
						case ItemType.Skill: {
							itemKindName = "技能";
							break;
						}
						case ItemType.Monster:
						case ItemType.Monster2: {
							itemKindName = "角色";
							break;
						}
						default: {
							itemKindName = "";
							break;
						}
						}
						// Emits the user's Yes or No as true or false; false makes SellResult stop
						// without calling the server.
						return Dialog.ShowYesNo("確認", "內含編組保存的" + itemKindName + "。\n該編組保存將被刪除，確定嗎？");
					}
					// With no preset items, the sale proceeds without asking.
					return Observable.Return(true);
				});
		}
	}
}
