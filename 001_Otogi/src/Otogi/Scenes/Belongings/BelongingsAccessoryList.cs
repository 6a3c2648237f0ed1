/*
 * Shows the player's accessories in a scrolling list with a detail panel, and lets a tapped
 * accessory be marked as favorite. Setup fetches the accessories with their equipped monsters
 * once, sorts them through the sort manager and passes them to Refresh, which rebuilds the list
 * and binds each cell. The selection state (prevIcon, selectedModel) and the Id-to-cell map
 * cellPool are shared by the tap callbacks, SetFavorite and SetSelectLock, and Initialized resets
 * them before each rebuild.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using Albevio.ApiClients;
using Otogi.ApiClients;

namespace Otogi.Scenes.Belongings
{
    public class BelongingsAccessoryList : MonoBehaviour, IBelongingsContent
    {
        [SerializeField]
        private RespondToLayoutElement respondToLayoutElement;
        [SerializeField]
        private DetaileData detaileData;
        [SerializeField]
        Sprite voidIcon;
        [SerializeField]
        Sprite voidEquiped;
        [SerializeField]
        private Sprite LockOn;
        [SerializeField]
        private Sprite LockOff;
        [SerializeField]
        AccessorySortManager sortManager;

        /// <summary>
        /// Maps an accessory Id to the cell last bound for it. SetFavorite and SetSelectLock reach
        /// cells only through this map, and Refresh clears it before rebinding.
        /// </summary>
        Dictionary<int, BelongingsAccessoryCell> cellPool = new Dictionary<int, BelongingsAccessoryCell>();

        private BelongingsAccessoryCell prevIcon = null;

        /// <summary>
        /// SetIconData compares each cell's Id with this model's Id to decide which cell is
        /// highlighted. Initialized replaces it with a fresh view model.
        /// </summary>
        private UAccessoryViewModel selectedModel = new UAccessoryViewModel();

        public List<UAccessoryViewModel> UModels = new List<UAccessoryViewModel>();

        UAccessoriesClient client;

        public bool toLock { get; set; }

        /// <summary>
        /// Binds one cell: the lock sprite follows Fav, the image comes from the master accessory
        /// Id, the equipped marker follows Equipped, and the highlight shows when the Id matches
        /// selectedModel.
        /// </summary>
        private void SetIconData(UAccessoryViewModel viewModel, BelongingsAccessoryCell icon)
        {
            var lockSprite = viewModel.Fav ? LockOn : LockOff;
            icon.DisplayLock.sprite = lockSprite;
            icon.Image.SetItem(ItemType.Accessory, viewModel.MAccessory.Id);
            icon.Equiped.SetActive(viewModel.Equipped);
            icon.Selected.SetActive(selectedModel.Id == viewModel.Id);
        }
        public void Setup(GameObject content)
        {
            // Loads only once, so cells that are already cached stay. If the server returns an
            // empty list, UModels stays empty and the next Setup sends the request again.
            if (UModels.Count > 0)
            {
                return;
            }

            // The client is kept in a field because SetFavorite reuses it.
            client = OtogiApiClientCreator.Instance.GetApiClient<UAccessoriesClient>();
            // API

            client.GetUAccessoriesAndEquippedMonstersAsync()
            .ToObservable().ObserveOnMainThread().Subscribe
            (resp=>
            {
                // ObserveOnMainThread runs this handler on the Unity main thread. AddTo(this)
                // disposes the subscription when this component's GameObject is destroyed.
                UModels = resp.Result;
                // Sorting happens before Refresh, so cells are bound in the sort manager's order.
                UModels = sortManager.GetSortList(UModels);

                Refresh(UModels);
            }).AddTo(this);
            
        }

        /// <summary>
        /// Rebuilds the whole list from viewModels. It clears the selection and the detail panel,
        /// empties cellPool and the layout, then binds each cell through the Setting callback.
        /// </summary>
        public void Refresh(List<UAccessoryViewModel> viewModels)
        {
            Initialized();
            cellPool.Clear();
            respondToLayoutElement.Clear();
            respondToLayoutElement.Setting<UAccessoryViewModel>(viewModels.ToArray(), (data, obj) =>
            {
                var cell = obj.GetComponent<BelongingsAccessoryCell>();
                cell.viewModel = data;
                // The lock badge is visible only for favorites, and SetIconData then picks its
                // sprite.
                cell.DisplayLock.enabled = data.Fav;
                SetIconData(data, cell);

                // Tap handler: removes the old highlight, sends a favorite update when toLock is
                // set, highlights this cell and fills all four detail sections.
                cell.CallBack = (model) =>
                {
                    if (prevIcon != null) prevIcon.Selected.SetActive(false);
                
                    // The request is asynchronous, so the lock images change only when
                    // SetFavorite's response arrives.
                    if(toLock)
                        SetFavorite(model.Id);

                    cell.Selected.SetActive(true);
                    prevIcon = cell;

                    selectedModel = model;
                
                    detaileData.SetInfo(model);
                    detaileData.SetStatus(model);
                    detaileData.SetResistance(model);
                    detaileData.SetEquiped(model, voidEquiped);
                };


                // When toLock is off, SelectLock's enabled state is not touched here.
                // SetSelectLock switches it for all pooled cells.
                if(toLock)
                {
                    cell.SelectLock.enabled = true;
                    cell.SelectLock.sprite = data.Fav ? LockOn : LockOff;
                }

                // Adds the key if it is missing, then assigns the cell, so for a duplicate Id the
                // last bound cell wins.
                if(!cellPool.ContainsKey(data.Id))
                {
                    cellPool.Add(data.Id, null);
                }
                cellPool[data.Id] = cell;

            });

            // Jumps to the top so the rebuilt list is shown from its first entry.
            respondToLayoutElement.RefreshScrollContentData();
            respondToLayoutElement.ScrollToTop();
        }

        /// <summary>
        /// Called at the start of every Refresh. It drops the highlight and selection and blanks
        /// the detail panel with the placeholder sprites.
        /// </summary>
        public void Initialized()
        {
            if(prevIcon != null) prevIcon.Selected.SetActive(false);

            prevIcon = null;
            selectedModel = new UAccessoryViewModel();
            detaileData.Initialize(voidIcon, voidEquiped);
        }

        /// <summary>
        /// Applies the server's returned flag to the cell's badge, its SelectLock sprite and its
        /// view model's Fav. If the id is no longer in cellPool, for example after a Refresh, the
        /// response is ignored.
        /// </summary>
        void SetFavorite(int id)
        {
            client.PostUpdateFavAsync(id).ToObservable()
            .ObserveOnMainThread().Subscribe(fav=>
            {
                if(!cellPool.ContainsKey(id)) return;
                var icon = cellPool[id];
                icon.DisplayLock.enabled = fav.Result;
                icon.DisplayLock.sprite = fav.Result ? LockOn : LockOff;
            
                icon.SelectLock.sprite = fav.Result ? LockOn : LockOff;
            
                cellPool[id].viewModel.Fav = fav.Result;

            }).AddTo(this);
        }

        /// <summary>
        /// Shows or hides SelectLock on every pooled cell and syncs its sprite with that cell's
        /// current Fav.
        /// </summary>
        public void SetSelectLock(bool enabled)
        {
            foreach (var icon in cellPool)
            {
                icon.Value.SelectLock.enabled = enabled;
                icon.Value.SelectLock.sprite = icon.Value.viewModel.Fav ? LockOn : LockOff;
            }
        }

        /// <summary>
        /// Serializable so its Text and ItemIcon fields can be assigned in the inspector. It
        /// renders the detail panel for the selected accessory.
        /// </summary>
        [Serializable]
        private class DetaileData
        {
            [SerializeField]
            private ItemIcon icon;
            [SerializeField]
            private Text name;
            [SerializeField]
            private Text hp;
            [SerializeField]
            private Text offence;
            [SerializeField]
            private Text defence;
            [SerializeField]
            private Text magic;
            [SerializeField]
            private Text heal;
            [SerializeField]
            private Text speed;

            [SerializeField]
            private Text poison;
            [SerializeField]
            private Text paralysis;
            [SerializeField]
            private Text confusion;
            [SerializeField]
            private Text enchanted;
            [SerializeField]
            private Text curse;
            [SerializeField]
            private Text seal;
            [SerializeField]
            private Text stun;
            [SerializeField]
            private Text sleep;

            [SerializeField]
            private Text description;
            [SerializeField]
            private ItemIcon equipedMonsterIcon;
            [SerializeField]
            private Text equipedMonsterName;
            public void Initialize(Sprite voidIcon, Sprite voidEquiped)
            {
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

                poison.text = "";
                paralysis.text = "";
                confusion.text = "";
                enchanted.text = "";
                curse.text = "";
                seal.text = "";
                stun.text = "";
                sleep.text = "";

                equipedMonsterIcon.GetComponent<Image>().sprite = voidEquiped;
                equipedMonsterName.text = "";
            }

            public void SetInfo(UAccessoryViewModel viewModel)
            {
                icon.Clear();
                icon.SetItem(ItemType.Accessory, viewModel.MAccessory.Id);
                name.text = viewModel.MAccessory.Name;

                description.text = viewModel.MAccessory.Description.ReplaceUnityTextNewReline();
            }

            public void SetStatus(UAccessoryViewModel viewModel)
            {
                hp.text = viewModel.MAccessory.Status.Hp.ToString();
                offence.text = viewModel.MAccessory.Status.Offence.ToString();
                defence.text = viewModel.MAccessory.Status.Defence.ToString();
                magic.text = viewModel.MAccessory.Status.Magic.ToString();
                heal.text = viewModel.MAccessory.Status.Heal.ToString();
                speed.text = viewModel.MAccessory.Status.Speed.ToString();
            }

            /// <summary>
            /// A missing resistance value is shown as 0. The enchanted field shows Dazzle and the
            /// stun field shows Rest.
            /// </summary>
            public void SetResistance(UAccessoryViewModel viewModel)
            {
                poison.text = viewModel.MAccessory.ResistGroup.Poison.HasValue ? viewModel.MAccessory.ResistGroup.Poison.Value.ToString() : "0";
                paralysis.text = viewModel.MAccessory.ResistGroup.Paralysis.HasValue ? viewModel.MAccessory.ResistGroup.Paralysis.Value.ToString() : "0";
                confusion.text = viewModel.MAccessory.ResistGroup.Confusion.HasValue ? viewModel.MAccessory.ResistGroup.Confusion.Value.ToString() : "0";
                enchanted.text = viewModel.MAccessory.ResistGroup.Dazzle.HasValue ? viewModel.MAccessory.ResistGroup.Dazzle.Value.ToString() : "0";
                curse.text = viewModel.MAccessory.ResistGroup.Curse.HasValue ? viewModel.MAccessory.ResistGroup.Curse.Value.ToString() : "0";
                seal.text = viewModel.MAccessory.ResistGroup.Seal.HasValue ? viewModel.MAccessory.ResistGroup.Seal.Value.ToString() : "0";
                stun.text = viewModel.MAccessory.ResistGroup.Rest.HasValue ? viewModel.MAccessory.ResistGroup.Rest.Value.ToString() : "0";
                sleep.text = viewModel.MAccessory.ResistGroup.Sleeping.HasValue ? viewModel.MAccessory.ResistGroup.Sleeping.Value.ToString() : "0";
            }

            /// <summary>
            /// When the accessory is not equipped, it shows voidSprite and an empty name. Otherwise
            /// it looks up the monster in master data through MMonsterId.Value, so an equipped
            /// accessory is expected to carry a monster id.
            /// </summary>
            public void SetEquiped(UAccessoryViewModel viewModel, Sprite voidSprite)
            {
                if(!viewModel.Equipped)
                {
                    equipedMonsterIcon.GetComponent<Image>().sprite = voidSprite;
                    equipedMonsterName.text = "";
                    return;
                }

                var model = MasterDataManager.Instance.MMonsters.GetDataById(viewModel.MMonsterId.Value);
                equipedMonsterIcon.SetItem(ItemType.Monster, viewModel.MMonsterId.Value);
                equipedMonsterName.text = model.Name;
            }
        }
    }
}
