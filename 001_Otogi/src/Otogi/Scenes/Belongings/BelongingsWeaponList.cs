/*
 * Shows the player's owned weapons as a scrolling list of cells, with a detail panel for the
 * chosen weapon. Setup loads the weapons and their equipped monsters once from the API, sorts
 * them, and passes them to Refresh. Refresh clears the selection and the panel, rebuilds the list
 * through the layout element, and gives each cell a tap callback. A tap moves the selection
 * highlight, fills the detail panel and shows or hides the skill popup trigger. While toLock is
 * set, a tap also asks the server to toggle the favourite, and the reply updates the cell found in
 * cellPool.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Utilities.DescriptionPopup;
using Otogi.ApiClients;
using Albevio.ApiClients;
using Otogi.Models;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi.Scenes.Belongings {
    public class BelongingsWeaponList : MonoBehaviour, IBelongingsContent {
        [SerializeField] private RespondToLayoutElement respondToLayoutElement = default;
        [SerializeField] private DetaileData detaileData = default;
        [SerializeField] private Sprite voidIcon = default;
        [SerializeField] private Sprite voidWeapon = default;
        [SerializeField] private Sprite voidEquiped = default;
        [SerializeField] private Sprite LockOn = default;
        [SerializeField] private Sprite LockOff = default;
        [SerializeField] private WeaponSortManager sortManager = default;
        [SerializeField] private DescriptionPopupTrigger skillDescriptionTrigger = default;

        private readonly Vector3 skillDescPosition = new Vector3(110f, 30f, 0f);

        /// <summary>
        /// Maps a weapon id to the cell last bound to it. It is cleared on each Refresh, and if one
        /// id is bound twice the later cell replaces the earlier one.
        /// </summary>
        private Dictionary<int, BelongingsWeaponCell> cellPool = new Dictionary<int, BelongingsWeaponCell>();
        /// <summary>
        /// The cell whose Selected highlight is on, so the next tap or Initialized can switch it
        /// off.
        /// </summary>
        private BelongingsWeaponCell prevIcon = null;

        /// <summary>
        /// A fresh view model stands for "nothing selected"; SetIconData compares its Id with each
        /// cell's Id to decide the highlight.
        /// </summary>
        private UWeaponViewModel selectedModel = new UWeaponViewModel();

        private UWeaponsClient client = null;

        public List<UWeaponViewModel> UModels = new List<UWeaponViewModel>();

        public bool toLock { get; set; } = false;

        /// <summary>
        /// Optional signal. It fires once after the first successful load, then is completed and
        /// set to null so later loads do not signal again.
        /// </summary>
        public Subject<Unit> OnSceneInitialized = null;

        /// <summary>
        /// Sets up a cell's lock sprite from Fav, its weapon icon, its equipped marker, and its
        /// highlight when the cell holds the selected weapon.
        /// </summary>
        private void SetIconData(UWeaponViewModel viewModel, BelongingsWeaponCell icon) {
            Sprite lockIcon = (viewModel.Fav ? LockOn : LockOff);
            icon.DisplayLock.sprite = lockIcon;

            icon.Image.SetItem(ItemType.Weapon, viewModel.MWeapon.Id);

            icon.Equiped.SetActive(viewModel.Equipped);

            icon.Selected.SetActive(selectedModel.Id == viewModel.Id);
        }

        public void Setup(GameObject content) {
            // Once models are loaded, later calls do nothing, so the fetch happens once per
            // instance. An empty result leaves the list empty, so a later call fetches again.
            if (UModels.Count > 0) {
                return;
            }

            client = OtogiApiClientCreator.Instance.GetApiClient<UWeaponsClient>();
            // The callback runs on the main thread because it touches Unity objects. AddTo(this)
            // disposes the subscription when this component is destroyed.
            client.GetUWeaponsAndEquippedMonstersAsync().ToObservable().ObserveOnMainThread()
                .Subscribe(resp => {
                    UModels = resp.Result;
                    UModels = sortManager.GetSortList(UModels);

                    Refresh(UModels);

                    if (OnSceneInitialized != null) {
                        OnSceneInitialized.OnNext(Unit.Default);
                        OnSceneInitialized.OnCompleted();
                        OnSceneInitialized = null;
                    }
                })
                .AddTo(this);
        }

        public void Refresh(List<UWeaponViewModel> viewModels) {
            // Clears the selection and the detail panel before the rebuild, so no stale highlight
            // or details remain.
            Initialized();

            cellPool.Clear();

            respondToLayoutElement.Clear();
            // The binding callback runs once for each data/object pair the layout element creates,
            // and it refills cellPool.
            respondToLayoutElement.Setting(viewModels.ToArray(), (data, obj) => {
                var cell = obj.GetComponent<BelongingsWeaponCell>();
                cell.viewModel = data;

                // The display lock is visible only for favourites; SetIconData then picks its
                // sprite.
                cell.DisplayLock.enabled = data.Fav;

                SetIconData(data, cell);

                // Tap handler. It clears the previous highlight, toggles the favourite if in lock
                // mode, updates the skill popup and the panel, and then marks this cell selected.
                cell.CallBack = (model) => {
                    if (prevIcon != null) {
                        prevIcon.Selected.SetActive(false);
                    }

                    // The favourite request runs asynchronously, and selection goes on without
                    // waiting for the reply.
                    if (toLock) {
                        SetFavorite(model.Id);
                    }

                    if (model.MWeapon.MSkill != null) {
                        skillDescriptionTrigger.gameObject.SetActive(true);
                        // A new subscription is added on every tap and disposed only when this
                        // component is destroyed.
                        skillDescriptionTrigger
                            .Initialize(model.MWeapon.MSkill.Name, StringExtensions.ReplaceUnityTextNewReline(model.MWeapon.MSkill.Description), null, skillDescPosition)
                            .Subscribe()
                            .AddTo(this);
                    } else {
                        skillDescriptionTrigger.gameObject.SetActive(false);
                    }

                    prevIcon = cell;
                    selectedModel = model;

                    detaileData.SetInfo(model);
                    detaileData.SetStatus(model);
                    detaileData.SetSkill(model, voidWeapon);
                    detaileData.SetEquiped(model, voidEquiped);

                    cell.Selected.SetActive(true);
                };

                // In lock mode the select-lock overlay shows the current favourite state; outside
                // lock mode it is left as it is.
                if (toLock) {
                    cell.SelectLock.enabled = true;
                    cell.SelectLock.sprite = (data.Fav ? LockOn : LockOff);
                }

                // Ensures the key exists, then assigns, so a repeated id points to the newest
                // cell.
                if (!cellPool.ContainsKey(data.Id)) {
                    cellPool.Add(data.Id, null);
                }

                cellPool[data.Id] = cell;
            });

            // Refreshes the scroll content once all cells are configured, then jumps back to the
            // top.
            respondToLayoutElement.RefreshScrollContentData();
            respondToLayoutElement.ScrollToTop();
        }

        public void Initialized() {
            if (prevIcon != null) {
                prevIcon.Selected.SetActive(false);
            }

            prevIcon = null;

            selectedModel = new UWeaponViewModel();

            // Puts the placeholder sprites into the empty detail panel.
            detaileData.Initialize(voidIcon, voidWeapon, voidEquiped);
        }

        private void SetFavorite(int id) {
            // The server replies with the new favourite state. The matching cell's locks and model
            // are updated from that reply, not by flipping locally. If the id is no longer pooled,
            // for example after a Refresh without it, the reply is ignored.
            client.PostUpdateFavAsync(id).ToObservable().ObserveOnMainThread()
                .Subscribe(fav => {
                    if (!cellPool.ContainsKey(id)) {
                        return;
                    }
                    var target = cellPool[id];

                    target.DisplayLock.enabled = fav.Result;
                    target.DisplayLock.sprite = (fav.Result ? LockOn : LockOff);
                    target.SelectLock.sprite = (fav.Result ? LockOn : LockOff);

                    cellPool[id].viewModel.Fav = fav.Result;
                })
                .AddTo(this);
        }

        /// <summary>
        /// Turns the select-lock overlay on or off for every pooled cell, and sets its sprite from
        /// that cell's current Fav.
        /// </summary>
        public void SetSelectLock(bool enabled) {
            foreach (var pool in cellPool) {
                pool.Value.SelectLock.enabled = enabled;
                pool.Value.SelectLock.sprite = (pool.Value.viewModel.Fav ? LockOn : LockOff);
            }
        }

        /// <summary>
        /// Hides the skill description trigger.
        /// </summary>
        public void EnableSkillDescriptionTrigger() {
            skillDescriptionTrigger.gameObject.SetActive(false);
        }

        /// <summary>
        /// Detail panel widgets for the selected weapon, serialized so they can be assigned in the
        /// inspector.
        /// </summary>
        [Serializable]
        private class DetaileData {
            [SerializeField] private ItemIcon icon = default;
            [SerializeField] private Text name = default;
            [SerializeField] private Text hp = default;
            [SerializeField] private Text offence = default;
            [SerializeField] private Text defence = default;
            [SerializeField] private Text magic = default;
            [SerializeField] private Text heal = default;
            [SerializeField] private Text speed = default;
            [SerializeField] private ItemIcon skillIcon = default;
            [SerializeField] private Text skillName = default;
            [SerializeField] private Text skillDescription = default;
            [SerializeField] private Text description = default;
            [SerializeField] private ItemIcon equipedMonsterIcon = default;
            [SerializeField] private Text equipedMonsterName = default;

            /// <summary>
            /// Resets the panel to its blank state: empty texts and placeholder sprites for the
            /// weapon, skill and equipped monster.
            /// </summary>
            public void Initialize(Sprite voidIcon, Sprite voidSkill, Sprite voidEquiped) {
                icon.Clear();
                icon.GetComponent<Image>().sprite = voidIcon;
                name.text = "";
                description.text = "";

                hp.text = "";
                offence.text = "";
                defence.text = "";
                magic.text = "";
                heal.text = "";
                speed.text = "";

                skillIcon.Clear();
                skillIcon.GetComponent<Image>().sprite = voidSkill;
                skillName.text = "";
                skillDescription.text = "";

                equipedMonsterIcon.GetComponent<Image>().sprite = voidEquiped;
                equipedMonsterName.text = "";
            }

            public void SetInfo(UWeaponViewModel viewModel) {
                icon.Clear();
                icon.SetItem(ItemType.Weapon, viewModel.MWeapon.Id);
                name.text = viewModel.MWeapon.Name;
                // Line breaks in the description are converted for Unity Text through the shared
                // string helper.
                description.text = StringExtensions.ReplaceUnityTextNewReline(viewModel.MWeapon.Description);
            }

            public void SetStatus(UWeaponViewModel viewModel) {
                hp.text = viewModel.MWeapon.Status.Hp.ToString();
                offence.text = viewModel.MWeapon.Status.Offence.ToString();
                defence.text = viewModel.MWeapon.Status.Defence.ToString();
                magic.text = viewModel.MWeapon.Status.Magic.ToString();
                heal.text = viewModel.MWeapon.Status.Heal.ToString();
                speed.text = viewModel.MWeapon.Status.Speed.ToString();
            }

            public void SetSkill(UWeaponViewModel viewModel, Sprite voidSprite) {
                // If the weapon has no skill, the panel shows the placeholder sprite and empty
                // skill texts.
                if (viewModel.MWeapon.MSkill == null) {
                    skillIcon.Clear();
                    skillIcon.GetComponent<Image>().sprite = voidSprite;
                    skillName.text = "";
                    skillDescription.text = "";
                    return;
                }
                // MSkillId is nullable and is read with .Value only after MSkill was found to be
                // non-null.
                skillIcon.SetItem(ItemType.Skill, viewModel.MWeapon.MSkillId.Value);
                skillName.text = viewModel.MWeapon.MSkill.Name;
                skillDescription.text = StringExtensions.ReplaceUnityTextNewReline(viewModel.MWeapon.MSkill.Description);
            }

            public void SetEquiped(UWeaponViewModel viewModel, Sprite voidSprite) {
                // If the weapon is not equipped, the panel shows the placeholder sprite and no
                // monster name.
                if (!viewModel.Equipped) {
                    equipedMonsterIcon.GetComponent<Image>().sprite = voidSprite;
                    equipedMonsterName.text = "";
                    return;
                }

                // The monster's name comes from master data, looked up by the owned monster's
                // MMonsterId; the icon uses the same id.
                MMonster monster = MasterDataManager.Instance.MMonsters.GetDataById(viewModel.UMonster.MMonsterId);

                equipedMonsterIcon.SetItem(ItemType.Monster, viewModel.UMonster.MMonsterId);
                equipedMonsterName.text = monster.Name;
            }
        }
    }
}
