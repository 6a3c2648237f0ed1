/*
 * Shows the player's foods with their stock counts in a scrolling list, and fills a
 * name-and-description panel for the tapped food. Setup fetches the foods once, resets the
 * selection and binds every cell inside the response handler. Each cell's tap callback moves the
 * highlight tracked in prevIcon and updates the panel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using Albevio.ApiClients;
using Otogi.ApiClients;

namespace Otogi.Scenes.Belongings
{
    public class BelongingsFoodList : MonoBehaviour, IBelongingsContent
    {
        [SerializeField]
        private RespondToLayoutElement respondToLayoutElement;
        [SerializeField]
        private DetaileData detaileData;
        [SerializeField]
        Sprite voidIcon;

        Dictionary<int, GameObject> UItemObjectPool = new Dictionary<int, GameObject>();

        private BelongingsFoodCell prevIcon = null;

        /// <summary>
        /// SetIconData compares each cell's Id with this model's Id to mark the selected cell.
        /// Initialized replaces it with a fresh view model.
        /// </summary>
        private UFoodViewModel selectedModel = new UFoodViewModel();

        public List<UFoodViewModel> UModels = new List<UFoodViewModel>();

        public bool toLock { get; set; }

        private void SetIconData(UFoodViewModel viewModel, BelongingsFoodCell icon)
        {
            icon.Image.SetItem(ItemType.Food, viewModel.MFoodId);
            icon.Count.text = $"{viewModel.Stock}";
            icon.Selected.SetActive(selectedModel.Id == viewModel.Id);
        }
        
        /// <summary>
        /// Loads only once. An empty result leaves UModels empty, so a later call sends the request
        /// again.
        /// </summary>
        public void Setup(GameObject content)
        {
            if (UModels.Count > 0)
            {
                return;
            }
            var client = OtogiApiClientCreator.Instance.GetApiClient<UFoodsClient>();
            // API
            client.GetUFoodsAsync().ToObservable().ObserveOnMainThread().Subscribe(resp=>
            {
                // Runs on the main thread through ObserveOnMainThread. AddTo(this) disposes the
                // subscription along with this component.
                UModels = resp.Result;
                // Resets the highlight and the detail panel before the list is rebuilt, so no
                // stale selection remains.
                Initialized();
                respondToLayoutElement.Clear();
                respondToLayoutElement.Setting<UFoodViewModel>(UModels.ToArray(), (data, obj) =>
                {
                    var icon = obj.GetComponent<BelongingsFoodCell>();
                    SetIconData(data, icon);
                    icon.viewModel = data;
                    // Tap handler: removes the previous cell's highlight, highlights this cell and
                    // shows its food in the panel.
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
        /// Clears the highlight and selection, and shows the placeholder sprite with empty text.
        /// </summary>
        public void Initialized()
        {
            if (prevIcon != null) prevIcon.Selected.SetActive(false);

            prevIcon = null;
            selectedModel = new UFoodViewModel();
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
            /// Looks the food up in master data by MFoodId and shows that entry's icon, name and
            /// description.
            /// </summary>
            public void SetInfo(UFoodViewModel viewModel)
            {
                var model = MasterDataManager.Instance.MFoods.GetDataById(viewModel.MFoodId);
                icon.Clear();
                icon.SetItem(ItemType.Food, model.Id);
                name.text = model.Name;
                description.text = model.Description.ReplaceUnityTextNewReline();
            }
        }
    }
}
