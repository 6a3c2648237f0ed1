/*
 * Shows the player's items with their stock counts in a scrolling list, and a name-and-description
 * panel for the tapped item. Setup requests the items once, and its response handler resets the
 * selection and binds each cell. Each cell's tap callback moves the highlight tracked in prevIcon,
 * stores selectedModel and fills the panel from master data.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using Albevio.ApiClients;
using Otogi.ApiClients;

namespace Otogi.Scenes.Belongings
{
    public class BelongingsItemList : MonoBehaviour, IBelongingsContent
    {
        [SerializeField]
        private RespondToLayoutElement respondToLayoutElement;
        [SerializeField]
        private DetaileData detaileData;
        [SerializeField]
        Sprite voidIcon;

        Dictionary<int, GameObject> UItemObjectPool = new Dictionary<int, GameObject>();

        private BelongingsItemCell prevIcon = null;

        /// <summary>
        /// SetIconData compares each cell's Id with this model's Id to decide which cell is
        /// highlighted.
        /// </summary>
        private UItemViewModel selectedModel = new UItemViewModel();

        public List<UItemViewModel> UModels = new List<UItemViewModel>();

        public bool toLock { get; set; }

        private void SetIconData(UItemViewModel viewModel, BelongingsItemCell icon)
        {
            icon.Image.SetItem(ItemType.Item, viewModel.MItemId);
            icon.Count.text = $"{viewModel.Stock}";
            icon.Selected.SetActive(selectedModel.Id == viewModel.Id);
        }
        /// <summary>
        /// Returns early once items are loaded. If the server returns none, UModels stays empty and
        /// the next call fetches again.
        /// </summary>
        public void Setup(GameObject content)
        {
            if (UModels.Count > 0)
            {
                return;
            }

            var client = OtogiApiClientCreator.Instance.GetApiClient<UItemsClient>();
            // API
            client.GetUItemsAsync(false).ToObservable().ObserveOnMainThread().Subscribe(resp=>
            {
                // Runs on the main thread because of ObserveOnMainThread. AddTo(this) ends the
                // subscription when this component's GameObject is destroyed.
                UModels = resp.Result;

                // Resets the selection and panel before rebinding, so the highlight cannot point
                // at a cell from the old list.
                Initialized();
                respondToLayoutElement.Clear();
                respondToLayoutElement.Setting<UItemViewModel>(UModels.ToArray(), (data, obj) =>
                {
                    var icon = obj.GetComponent<BelongingsItemCell>();
                    SetIconData(data, icon);
                    icon.viewModel = data;
                    // Tap handler: turns off the previous highlight, highlights this cell and
                    // fills the panel for its item.
                    icon.CallBack = (model) =>
                    {
                        if (prevIcon != null) prevIcon.Selected.SetActive(false);
                        icon.Selected.SetActive(true);
                        prevIcon = icon;
                    
                        selectedModel = model;
                    
                        detaileData.SetInfo(model);
                    };
                });
                respondToLayoutElement.RefreshScrollContentData();
            }).AddTo(this);
        }

        /// <summary>
        /// Drops the highlight, replaces the selection with an empty view model and blanks the
        /// panel with the placeholder sprite.
        /// </summary>
        public void Initialized()
        {
            if (prevIcon != null) prevIcon.Selected.SetActive(false);

            prevIcon = null;
            selectedModel = new UItemViewModel();
            detaileData.Initialize(voidIcon);
        }

        [System.Serializable]
        private class DetaileData
        {
            [SerializeField]
            private ItemIcon icon;
            [SerializeField]
            private Text name;
            [SerializeField]
            private Text description;
            public void Initialize(Sprite voidIcon)
            {
                icon.Clear();
                icon.GetComponent<Image>().sprite = voidIcon;
                name.text = "";
                description.text = "";
            }

            /// <summary>
            /// The panel reads the master item found by MItemId, not the owned-item view model, for
            /// the icon, name and description.
            /// </summary>
            public void SetInfo(UItemViewModel viewModel)
            {
                var model = MasterDataManager.Instance.MItems.GetDataById(viewModel.MItemId);
                icon.Clear();
                icon.SetItem(ItemType.Item, model.Id);
                name.text = model.Name;
                description.text = model.Description.ReplaceUnityTextNewReline();
            }
        }
    }
}
