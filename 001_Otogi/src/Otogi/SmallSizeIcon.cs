/*
 * A small clickable icon that reuses one prefab to show a skill, weapon or accessory, or an empty
 * slot of one of those kinds. Each setup method stores the shown model in Data and activates only
 * the matching content group. It then fills in text, a tint or an asynchronously loaded sprite.
 * The click observables report either a bare Unit or Data cast to the caller's type, so handlers
 * receive whatever the latest setup call stored.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using Otogi.ApiClients;
using Otogi.Models;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using AssetBundles;

namespace Otogi
{
	public class SmallSizeIcon : MonoBehaviour
	{
		[Header("Shared")] [SerializeField] private Button button;

		[SerializeField] private GameObject overlayContent;
		[SerializeField] private Text overlayText;

		[SerializeField] private Image iconImage;

		[Header("Skill")] [SerializeField] private GameObject skillContent;
		[SerializeField] private Image skillIconImage;
		[SerializeField] private Text skillNameText;
		[SerializeField] private Text skillSlotRankText;

		[Header("Weapon")] [SerializeField] private GameObject weaponContent;

		[Header("Accessory")] [SerializeField] private GameObject accessoryContent;

		/// <summary>
		/// Holds the model from the most recent setup call, or null after an empty-slot setup;
		/// OnClick&lt;T&gt; casts it.
		/// </summary>
		public object Data { get; private set; }

		/// <summary>
		/// Lists every content group so SetActiveContentOnly can switch off all but one; a new
		/// group must be added here to be hidden when another group is set up.
		/// </summary>
		IEnumerable<GameObject> ContentObjects()
		{
			yield return skillContent;
			yield return weaponContent;
			yield return accessoryContent;
		}

		public IObservable<Unit> OnClick()
		{
			return button.OnClickAsObservableWithEffect();
		}

		/// <summary>
		/// The cast happens at click time, so T must match the type stored by the latest setup. A
		/// null Data passes through as null when T is a reference type.
		/// </summary>
		public IObservable<T> OnClick<T>()
		{
			return button.OnClickAsObservableWithEffect()
				.Select(_ => (T) Data);
		}

		void SetActiveContentOnly(GameObject content)
		{
			var contents = ContentObjects()
				.Where(go => go != content);

			foreach (var c in contents)
			{
				c.SetActive(false);
			}

			// The target is activated after the others are hidden, so passing any listed group
			// leaves exactly that one visible.
			content.SetActive(true);
		}

		/// <summary>
		/// 親のBoundsにフィットさせます
		/// でscaleを変更するため
		/// </summary>
		public void FitParentBounds()
		{
			// Scales uniformly by the smaller of the parent-to-self width and height ratios so the
			// icon fits the parent on both axes. For example, a 100×50 parent and a 50×50 icon
			// give ratios 2 and 1, so the scale is multiplied by 1. The current scale is
			// multiplied, so repeated calls compound.
			var parentRect = transform.parent.GetComponent<RectTransform>();
			var selfRect = GetComponent<RectTransform>();

			var vertical = parentRect.rect.width  / selfRect.rect.width;
			var horizontal = parentRect.rect.height  / selfRect.rect.height;

			var min = Math.Min(vertical, horizontal);
			
			transform.localScale = transform.localScale * min;
		}

		#region MSkill

		public void SetupMSkill(MSkill mSkill)
		{
			Data = mSkill;
			SetActiveContentOnly(skillContent);

			skillNameText.gameObject.SetActive(true);
			// Skill setups show the name label and hide the rank label, and SetupSkillSlot
			// reverses this.
			skillSlotRankText.gameObject.SetActive(false);

			skillIconImage.color = mSkill.SkillCategory.GetSkillCateogryColor();
			skillNameText.text = mSkill.IconLabel.ReplaceUnityTextNewReline();
		}

		public void SetupUSkill(UMonsterDetailUSkillViewModel uSkill)
		{
			Data = uSkill;
			SetActiveContentOnly(skillContent);
			skillNameText.gameObject.SetActive(true);
			skillSlotRankText.gameObject.SetActive(false);

			skillIconImage.color = uSkill.MSkill.SkillCategory.GetSkillCateogryColor();
			skillNameText.text = uSkill.MSkill.IconLabel.ReplaceUnityTextNewReline();
		}

		public void SetupUSkill(USkillViewModel uSkill)
		{
			Data = uSkill;
			SetActiveContentOnly(skillContent);
			// Unlike the other skill setups, this overload also hides the overlay.
			overlayContent.SetActive(false);
			skillNameText.gameObject.SetActive(true);
			skillSlotRankText.gameObject.SetActive(false);

			skillIconImage.color = uSkill.MSkill.SkillCategory.GetSkillCateogryColor();
			skillNameText.text = uSkill.MSkill.IconLabel.ReplaceUnityTextNewReline();
		}

		public void SetupSkillSlot(SkillSlotInfo skillSlotInfo)
		{
			Data = skillSlotInfo;
			SetActiveContentOnly(skillContent);

			skillNameText.gameObject.SetActive(false);
			skillSlotRankText.gameObject.SetActive(true);

			// Category is nullable and its Value is read directly, so the slot must carry a
			// category.
			skillIconImage.color = skillSlotInfo.Category.Value.GetSkillCateogryColor();
			skillSlotRankText.text = skillSlotInfo.Rank.ToString();
		}

		public void SetupEmptySkillSlot()
		{
			Data = null;
			SetActiveContentOnly(skillContent);

			skillNameText.gameObject.SetActive(false);
			skillSlotRankText.gameObject.SetActive(false);

			// Gray marks an empty slot, and Data is cleared so OnClick<T> yields null.
			skillIconImage.color = Color.gray;
		}

		public void SetupUSkill(UMonsterDetailUSkillViewModel uSkill, SkillSlotInfo skillSlotInfo)
		{
			// A null skill falls back to showing the slot's category tint and rank.
			if (uSkill == null)
			{
				SetupSkillSlot(skillSlotInfo);
				return;
			}

			SetupUSkill(uSkill);
		}

		public void SetupUSkill(USkillViewModel uSkill, SkillSlotInfo skillSlotInfo)
		{
			if (uSkill == null)
			{
				SetupSkillSlot(skillSlotInfo);
				return;
			}

			SetupUSkill(uSkill);
		}

		#endregion

		#region MWeapon

		/// <summary>
		/// モンスター詳細画面で使われる武器をセットアップします
		/// </summary>
		public void SetupUWeapon(UMonsterDetailUWeaponViewModel uWeapon, bool useLoadIcon = true)
		{
			Data = uWeapon;
			SetActiveContentOnly(weaponContent);
			overlayContent.SetActive(false);

			// 必要ならロードする
			if (useLoadIcon)
			{
				iconImage.gameObject.SetActive(false);
			}
			
			// AddTo ties the load subscription to this component's lifetime, so a load that
			// finishes after destruction does not touch the image.
			OtogiAssetBundleManager.Instance.LoadWeaponIcon(uWeapon.MWeaponId)
				.Subscribe(icon =>
				{
					iconImage.gameObject.SetActive(true);
					iconImage.sprite = icon;
				})
				.AddTo(this);
		}

		/// <summary>
		/// モンスター詳細画面で使われる武器をセットアップします
		/// </summary>
		public void SetupUWeapon(UWeaponViewModel uWeapon, bool useLoadIcon = true)
		{
			Data = uWeapon;
			SetActiveContentOnly(weaponContent);
			overlayContent.SetActive(false);
			
			// 必要ならロードする
			if (useLoadIcon)
			{
				iconImage.gameObject.SetActive(false);
			}
			
			OtogiAssetBundleManager.Instance.LoadWeaponIcon(uWeapon.MWeaponId)
				.Subscribe(icon =>
				{
					iconImage.gameObject.SetActive(true);
					iconImage.sprite = icon;
				})
				.AddTo(this);
		}

		public void SetupWeaponSlot()
		{
			Data = null;
			SetActiveContentOnly(weaponContent);
			// An empty weapon slot hides the icon and shows the overlay label instead.
			iconImage.gameObject.SetActive(false);
			
			overlayContent.SetActive(true);
			overlayText.gameObject.SetActive(true);
			overlayText.text = "武器";
		}

		#endregion

		#region MAccessory

		public void SetupUAccessory(UMonsterDetailUAccessoryViewModel uAccessory)
		{
			Data = uAccessory;
			SetActiveContentOnly(accessoryContent);
			overlayContent.SetActive(false);
			
			// Unlike the overload below, this one always hides the icon until the sprite has
			// loaded.
			iconImage.gameObject.SetActive(false);
			OtogiAssetBundleManager.Instance.LoadAccessoryIcon(uAccessory.MAccessoryId)
				.Subscribe(icon =>
				{
					iconImage.gameObject.SetActive(true);
					iconImage.sprite = icon;
				})
				.AddTo(this);
		}

		public void SetupUAccessory(UAccessoryViewModel uAccessory, bool useLoadIcon = true)
		{
			Data = uAccessory;
			SetActiveContentOnly(accessoryContent);
			overlayContent.SetActive(false);
			
			if (useLoadIcon)
			{
				iconImage.gameObject.SetActive(false);
			}
			
			OtogiAssetBundleManager.Instance.LoadAccessoryIcon(uAccessory.MAccessoryId)
				.Subscribe(icon =>
				{
					iconImage.gameObject.SetActive(true);
					iconImage.sprite = icon;
				})
				.AddTo(this);
		}

		public void SetupAccessorySlot()
		{
			Data = null;
			SetActiveContentOnly(accessoryContent);
			iconImage.gameObject.SetActive(false);
			
			overlayContent.SetActive(true);
			overlayText.gameObject.SetActive(true);
			overlayText.text = "飾品";
		}

		#endregion

		/// <summary>
		/// Reuses the slot overlay to mark the icon for unequipping, leaving Data and the active
		/// content group unchanged.
		/// </summary>
		public void EnableUnequipmentOverlay()
		{
			overlayContent.SetActive(true);
			overlayText.gameObject.SetActive(true);
			overlayText.text = "卸除";
		}

		public void DisableUnequipmentOverlay()
		{
			// Hides only the overlay container; the text child keeps whatever state it had.
			overlayContent.SetActive(false);
		}
	}
}
