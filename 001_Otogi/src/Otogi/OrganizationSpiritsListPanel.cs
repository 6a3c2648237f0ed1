/*
 * Lists the player's spirits for one spirit slot and lets the user pick one, either to equip into
 * one of two positions or to set as the slot's main spirit. SetSpiritList caches and filters the
 * spirits, builds the cells through the sort manager's decision stream and moves the panel into
 * view. Every cell tap goes through one shared Subject, and EquipmentSelectSpiritObservable or
 * ChangeSlotSpiritObservable decides what a tap does. lastUniqueId, selectPosition and
 * uSpiritSlotData are shared with the Awake button handlers, which send the equip or detach
 * request and redraw the slots from the response.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using Otogi.ApiClients;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Attribute = Constant.Attribute;

namespace Otogi
{
	public class OrganizationSpiritsListPanel : MonoBehaviour
	{
		[SerializeField]
		private OrganizationSpiritScene scenePanel;
		[SerializeField]
		private OrganizationSpiritsPanel spiritsPanel;
		[SerializeField]
		private RespondToLayoutElement respond;
		[SerializeField]
		private SpiritSortManager sortManager;
		[SerializeField]
		private RectTransform rectTransform;
		[SerializeField]
		private GameObject footerPanel;
		[SerializeField]
		private Button backButton;
		[SerializeField]
		private Button detachButton;
		[SerializeField]
		private Button resultButton;
		/// <summary>
		/// Indexed directly as 0 (left, first position) and 1 (right, second position), so at least
		/// two entries must be assigned.
		/// </summary>
		[SerializeField]
		private EquipmentSlotData[] slotsData;

		[Serializable]
		class EquipmentSlotData
		{
			[SerializeField]
			private ItemIcon spiritIcon;
			[SerializeField]
			private Sprite offSpirit;
			public Image SelectedImage;
			public Image DisabledImage;
			public Button Button;
			[NonSerialized]
			public int EquipmentSpiritId;

			/// <summary>
			/// With an id, the icon shows that spirit's root master spirit; without one, it shows
			/// the off sprite. EquipmentSpiritId changes only when the slot is selected and has an
			/// id, so otherwise it keeps its earlier value.
			/// </summary>
			public void SetEquipmentSlotData(int? equipmentSpiritId, bool selected = true)
			{
				if (equipmentSpiritId.HasValue)
				{
					spiritIcon.SetItem (ItemType.Spirit, MasterDataManager.Instance.MSpirits [equipmentSpiritId.Value].RootMSpiritId);
				}
				else
				{
					spiritIcon.GetComponent<Image>().sprite = offSpirit;
				}

				SelectedImage.enabled = selected;
				if (selected && equipmentSpiritId.HasValue)
				{
					EquipmentSpiritId = equipmentSpiritId.Value;
				}
			}
		}

		/// <summary>
		/// Payload of a cell tap: the tapped cell and the attribute of the slot the list was opened
		/// for.
		/// </summary>
		public class SpiritCellData
		{
			public MonsterListCell Cell
			{
				get;
				set;
			}

			public Attribute FrameAttribute
			{
				get;
				set;
			}
		}

		/// <summary>
		/// Every cell's tap handler publishes here; the active mode's subscription in
		/// autoDisposable consumes it.
		/// </summary>
		private Subject<SpiritCellData> subjectAsMonsterListCell = new Subject<SpiritCellData> ();
		public IObservable<SpiritCellData> OnSpiritAsObservable()
		{
			return subjectAsMonsterListCell;
		}

		/// <summary>
		/// Holds only the current tap-mode subscription, so clearing it before subscribing again
		/// means a tap runs one mode's handler.
		/// </summary>
		private CompositeDisposable autoDisposable = new CompositeDisposable();

		/// <summary>
		/// Id of the spirit currently marked as chosen; null means none, and it is sent as
		/// USpiritId by the result button.
		/// </summary>
		private int? lastUniqueId;
		/// <summary>
		/// 0 maps to SpiritEquipmentSlots.First; any other value maps to Second.
		/// </summary>
		int selectPosition;
		USpiritSlotViewModel uSpiritSlotData;
		public USpiritViewModel2[] CacheSpiritsData;

		void Awake()
		{
			MonsterListScene.SelectedType = ItemType.USpirit;

			backButton.OnClickAsObservableWithEffect().Subscribe(_ =>
			{
				// The view change and footer hide run in OnComplete, so they happen only after the
				// panel has moved down to y -700.
				rectTransform.DOAnchorPosY(-700, 0.25f).SetEase(Ease.InExpo)
					.OnComplete(() =>
					{
						RefreshSpiritList();
						scenePanel.ChangeViewType(OrganizationSpiritsHeader.ViewType.Slot);
						footerPanel.SetActive(false);
					});
			}).AddTo(this);

			detachButton.OnClickAsObservableWithEffect().Subscribe(_ =>
			{
				// Detach sends a null USpiritId for the selected position of this slot's
				// attribute, then redraws from the first returned slot with the same attribute.
				OtogiApiClientCreator.Instance.GetApiClient<USpiritSlotsClient>().ChangeEquipmentAsync(uSpiritSlotData.Attribute,selectPosition == 0 ? SpiritEquipmentSlots.First : SpiritEquipmentSlots.Second, new ChangeEquipmentModel{USpiritId = null}).ToObservable().ObserveOnMainThread().Subscribe(response =>
					{
						spiritsPanel.ShowEquipmentUSpiritList (selectPosition, response.Result.Where (us => us.Attribute == uSpiritSlotData.Attribute).First(), true);
						spiritsPanel.SetSpiritsSlot (response.Result);
					}).AddTo(this);
			}).AddTo(this);

			resultButton.OnClickAsObservableWithEffect().Subscribe(_ =>
				{
					// Sends lastUniqueId as the new equipment; if nothing was chosen it is null,
					// which is the same request as detach.
					OtogiApiClientCreator.Instance.GetApiClient<USpiritSlotsClient>().ChangeEquipmentAsync(uSpiritSlotData.Attribute,selectPosition == 0 ? SpiritEquipmentSlots.First : SpiritEquipmentSlots.Second, new ChangeEquipmentModel{USpiritId = lastUniqueId}).ToObservable().ObserveOnMainThread().Subscribe(response =>
					{
						spiritsPanel.ShowEquipmentUSpiritList (selectPosition, response.Result.Where (us => us.Attribute == uSpiritSlotData.Attribute).First(), true);
						spiritsPanel.SetSpiritsSlot (response.Result);
					}).AddTo(this);
				}).AddTo(this);
		}

		/// <summary>
		/// Without a position, this is slot-setting mode: the position buttons are hidden and only
		/// spirits of the slot's attribute are kept, plus Special spirits whose Flags equal exactly
		/// CanBeUsedAsAnyAttribute. With a position, this is equip mode and every spirit is listed.
		/// </summary>
		public void SetSpiritList(List<USpiritViewModel2> uSpiritList, int? selectedEquipPosition, USpiritSlotViewModel selectedSpiritSlot)
		{
			uSpiritSlotData = selectedSpiritSlot;

			detachButton.gameObject.SetActive(selectedEquipPosition.HasValue);
			if (!selectedEquipPosition.HasValue) 
			{
				foreach (var slot in slotsData)
				{
					slot.Button.gameObject.SetActive(false);
				}
				selectPosition = 0;
				CacheSpiritsData = uSpiritList.Where (us => 
					{
						return 
							MasterDataManager.Instance.MSpirits[us.MSpiritId].Attribute ==  selectedSpiritSlot.Attribute 
							||
							(MasterDataManager.Instance.MSpirits[us.MSpiritId].Attribute == Attribute.Special && MasterDataManager.Instance.MSpirits[us.MSpiritId].Flags == SpiritFlags.CanBeUsedAsAnyAttribute);
					}).ToArray();
			}else{
				foreach (var slot in slotsData)
				{
					slot.Button.gameObject.SetActive(true);
				}
				selectPosition = selectedEquipPosition.Value;
				CacheSpiritsData = uSpiritList.ToArray ();
			}

			footerPanel.SetActive (true);
			// Clears selection marks left on cells from an earlier showing, matching the reset of
			// lastUniqueId below.
			foreach (Transform child in respond.transform) 
			{
				child.GetComponent<MonsterListCell> ().SelectedIcon.gameObject.SetActive (false);
			}
			lastUniqueId = null;
			// Each list the sort manager decides on rebuilds the cells; respond.Setting runs the
			// callback once per model with the cell object it fills.
			sortManager.DecisionAsObservable (CacheSpiritsData.ToList ()).Subscribe (models => 
				{
					respond.Setting<USpiritViewModel2> (models.ToArray (), (spirit, obj) =>
					{
						var cell = obj.GetComponent<MonsterListCell> ();
						cell.SetSpiritData (spirit, false);
						// Cells are reused, so the chosen spirit's mark is set again on the active
						// cell holding that id and removed from the other active cells.
						if (lastUniqueId != null)
						{
							foreach (Transform child in respond.transform) 
							{
								if (child.gameObject.activeSelf && child.GetComponent<MonsterListCell> ().USpiritDetail.Id == lastUniqueId) 
								{
									child.GetComponent<MonsterListCell> ().SelectedIcon.gameObject.SetActive (true);
								}
								else if (child.gameObject.activeSelf && child.GetComponent<MonsterListCell> ().USpiritDetail.Id != lastUniqueId) 
								{
									child.GetComponent<MonsterListCell> ().SelectedIcon.gameObject.SetActive (false);
								}
							}
						}
						if (spirit.EquippedTo != null) {
							// A spirit already equipped to a spirit of this slot's attribute is
							// greyed to 0.5 and gets a no-op tap. The return skips installing the
							// publishing handler below.
							if (selectedSpiritSlot.Attribute == MasterDataManager.Instance.MSpirits[spirit.EquippedTo.MSpiritId].Attribute) 
							{
								cell.MonsterImage.color = new Color (0.5f,0.5f,0.5f);
								cell.SetSpiritButtonAction (data => { });
								return;
							} else 
							{
								cell.MonsterImage.color = new Color (1f,1f,1f);
							}
						} else 
						{
							cell.MonsterImage.color = new Color (1f,1f,1f);
						}
						// Any other cell publishes its tap with the slot's attribute, so the
						// current mode handler knows which slot it is for.
						cell.SetSpiritButtonAction (data => 
						{
							subjectAsMonsterListCell.OnNext (new SpiritCellData
							{
								Cell = cell,
								FrameAttribute = selectedSpiritSlot.Attribute
							});
						});
					});
				}).AddTo (this);

			rectTransform.DOAnchorPosY(0, 0.25f).SetEase(Ease.OutExpo);

			var sort = sortManager.GetSortFunc ();
			var filter = sortManager.GetFilterFunc ();

			// Applies the sort manager's current filter to the cache and pushes the result into
			// DecisionSubject to produce the first display.
			var filteredList = CacheSpiritsData.Where (filter).ToList ();
			sortManager.DecisionSubject.OnNext (filteredList);
		}

		/// <summary>
		/// Same cell setup as in SetSpiritList, but it reads the slot attribute from
		/// uSpiritSlotData, so SetSpiritList must have run first.
		/// </summary>
		public void SortedSpiritList(USpiritViewModel2[] spirits)
		{
			respond.Setting<USpiritViewModel2> (spirits, (spirit, obj) =>
				{
					var cell = obj.GetComponent<MonsterListCell> ();
					cell.SetSpiritData (spirit, false);
					if (lastUniqueId != null)
					{
						foreach (Transform child in respond.transform) 
						{
							if (child.gameObject.activeSelf && child.GetComponent<MonsterListCell> ().USpiritDetail.Id == lastUniqueId) 
							{
								child.GetComponent<MonsterListCell> ().SelectedIcon.gameObject.SetActive (true);
							}
							else if (child.gameObject.activeSelf && child.GetComponent<MonsterListCell> ().USpiritDetail.Id != lastUniqueId) 
							{
								child.GetComponent<MonsterListCell> ().SelectedIcon.gameObject.SetActive (false);
							}
						}
					}
					if (spirit.EquippedTo != null) {
						if (uSpiritSlotData.Attribute == MasterDataManager.Instance.MSpirits[spirit.EquippedTo.MSpiritId].Attribute) 
						{
							cell.MonsterImage.color = new Color (0.5f,0.5f,0.5f);
							cell.SetSpiritButtonAction (data => { });
							return;
						} else 
						{
							cell.MonsterImage.color = new Color (1f,1f,1f);
						}
					} else 
					{
						cell.MonsterImage.color = new Color (1f,1f,1f);
					}
					cell.SetSpiritButtonAction (data => 
					{
						subjectAsMonsterListCell.OnNext (new SpiritCellData
						{
							Cell = cell,
							FrameAttribute = uSpiritSlotData.Attribute
						});
					});
				});
			RefreshSpiritList ();
		}

		/// <summary>
		/// Sets up the two position buttons from the slot's EquippedMSpiritId1 and
		/// EquippedMSpiritId2 and marks the one at selectedPosition. It then makes taps choose a
		/// spirit for equipping.
		/// </summary>
		public void EquipmentSelectSpiritObservable(int selectedPosition, USpiritSlotViewModel selectedSpiritSlot)
		{
			var leftSlot = slotsData [0];
			leftSlot.SetEquipmentSlotData (selectedSpiritSlot.EquippedMSpiritId1, selectedPosition == 0);
			// Removes earlier click listeners so repeated calls don't stack position handlers on
			// the same button.
			leftSlot.Button.onClick.RemoveAllListeners ();
			leftSlot.Button.OnClickAsObservableWithEffect().Subscribe (_ =>
				{
					leftSlot.SelectedImage.enabled = true;
					leftSlot.DisabledImage.enabled = false;
					slotsData [1].SelectedImage.enabled = false;
					selectPosition = 0;
				}).AddTo (this);

			var rightSlot = slotsData [1];
			rightSlot.SetEquipmentSlotData (selectedSpiritSlot.EquippedMSpiritId2, selectedPosition == 1);
			rightSlot.Button.onClick.RemoveAllListeners ();
			rightSlot.Button.OnClickAsObservableWithEffect().Subscribe (_ =>
				{
					rightSlot.SelectedImage.enabled = true;
					rightSlot.DisabledImage.enabled = false;
					slotsData [0].SelectedImage.enabled = false;
					selectPosition = 1;
				}).AddTo (this); 

			selectPosition = 0;
			// Drops any previous tap mode before subscribing this one.
			autoDisposable.Clear ();
			OnSpiritAsObservable ().Subscribe (data =>
				{
					// Spirits flagged as in a slot can't be chosen.
					if (data.Cell.USpiritDetail.IsInSlot)
						return;

					// Unmarks the previously chosen cell before marking the new one, so at most
					// one cell shows the mark.
					if(lastUniqueId != null)
					{
						foreach (Transform tf in respond.transform)
						{
							if (tf.gameObject.activeSelf && tf.GetComponent<MonsterListCell> ().USpiritDetail.Id == lastUniqueId) 
							{
								tf.GetComponent<MonsterListCell> ().SelectedIcon.gameObject.SetActive (false);
							}
						}
					}

					lastUniqueId = data.Cell.USpiritDetail.Id;
					data.Cell.SelectedIcon.gameObject.SetActive (true);

					// A choice enables the result button, which sends lastUniqueId.
					SetResultButtonActive (true);
					SetResultButtonInteractable (true);
				}).AddTo (autoDisposable);
		}

		/// <summary>
		/// Slot-setting mode: a tap moves the panel away and sets the tapped spirit as the main
		/// spirit of the FrameAttribute slot. The SelectMany chain makes each step wait for the
		/// previous one: set the slot, reload all slots, redraw the slot panel, then update the
		/// scene's spirit list.
		/// </summary>
		public void ChangeSlotSpiritObservable()
		{
			autoDisposable.Clear ();
			OnSpiritAsObservable ().Subscribe (data =>
				{
					if (data.Cell.USpiritDetail.IsInSlot)
						return;
					
					rectTransform.DOAnchorPosY(-700, 0.25f).SetEase(Ease.InExpo).OnComplete(() =>
						{
							RefreshSpiritList();
							scenePanel.ChangeViewType(OrganizationSpiritsHeader.ViewType.Slot);
							footerPanel.SetActive(false);
						});

					OtogiApiClientCreator.Instance.GetApiClient<USpiritSlotsClient> ().SetupUSpiritSlotAsync (data.FrameAttribute, new UpdateUSpiritSlotModel {USpiritIdToSet = data.Cell.USpiritDetail.Id})
						.ToObservable ().ObserveOnMainThread ().SelectMany (_ =>
							OtogiApiClientCreator.Instance.GetApiClient<USpiritSlotsClient> ().GetUSpiritSlotsAsync ().ToObservable ().ObserveOnMainThread ()).SelectMany (response => 
								spiritsPanel.SetSpiritsSlot (response.Result)).SelectMany (_ => 
									scenePanel.UpdateSpiritsList()).Subscribe ();
				}).AddTo (autoDisposable);
		}

		/// <summary>
		/// Redraws cells that hold data, passing true where the list builders pass false; cells
		/// without data are skipped.
		/// </summary>
		public void UpdateViewSpiritList()
		{
			foreach (Transform child in respond.transform) 
			{
				var cell = child.GetComponent<MonsterListCell> ();
				if (cell.USpiritDetail != null) 
				{
					cell.SetSpiritData (cell.USpiritDetail, true);
				}
			}
		}

		/// <summary>
		/// Redraws every child cell from its own data with (false, true), including cells whose
		/// data is null.
		/// </summary>
		public void RefreshSpiritList()
		{
			foreach (Transform child in respond.transform) 
			{
				var cell = child.GetComponent<MonsterListCell> ();
				cell.SetSpiritData (cell.USpiritDetail, false, true);
			}
		}

		public void SetResultButtonInteractable(bool interactable)
		{
			resultButton.interactable = interactable;
		}

		public void SetResultButtonActive(bool active)
		{
			resultButton.gameObject.SetActive (active);
		}
	}
}
