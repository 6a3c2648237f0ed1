/*
 * Shows the player's trophies in a scrolling list and lets them pick one and equip it through the
 * trophy API. Setup loads the trophies once and fills the list through respondToLayoutElement,
 * giving each cell a selection callback. It then raises OnSceneInitialized a single time. Picking
 * a cell stores selectedModel and selectedCell, fills the detail panel and enables the button. The
 * button calls SetTrophy, which posts the equip request and redraws the list from the server's
 * answer. Initialized clears the selection and disables the button, so an equip needs a cell to be
 * picked first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Otogi.ApiClients;
using Ixteren.Unity.Utils;
using static Constant;

namespace Otogi.Scenes.Belongings
{
    public class BelongingsTrophyList : MonoBehaviour, IBelongingsContent
    {

        [SerializeField]
        private RespondToLayoutElement respondToLayoutElement;
        [SerializeField]
        private DetaileData detaileData;
        [SerializeField]
        private Sprite voidIcon;
        [SerializeField]
        private Button trophyButton;

        private BelongingsTrophyCell prevIcon;
        private Dictionary<int, GameObject> UItemObjectPool = new Dictionary<int, GameObject>();
        private UTrophiesClient client;
        private UTrophyViewModel selectedModel = new UTrophyViewModel();
        private BelongingsTrophyCell selectedCell;
        public Subject<Unit> OnSceneInitialized;

        public bool toLock { get; set; }
        public List<UTrophyViewModel> UModels = new List<UTrophyViewModel>();

        private void SetIconData(UTrophyViewModel viewModel, BelongingsTrophyCell icon)
        {
            var trophyData = MasterDataManager.Instance.MTrophies.GetDataById(viewModel.MTrophyId);
            icon.Image.SetItem(ItemType.Trophy, viewModel.MTrophyId);
            icon.Name.text = trophyData.Name;
            // For the selected trophy, the equipped mark comes from selectedModel rather than the
            // list entry. After SetTrophy, that model holds the server's reply, while the matching
            // UModels entry keeps its older IsActive value.
            icon.Equipped.SetActive(selectedModel.Id == viewModel.Id ? selectedModel.IsActive : viewModel.IsActive);
            icon.Selected.SetActive(selectedModel.Id == viewModel.Id);
        }

        private void SetTrophyButtonInteractable(bool interactable)
        {
            trophyButton.interactable = interactable;
        }

        public void Setup(GameObject content)
        {
            // Once trophies are loaded, later calls return here, so the button is not subscribed
            // twice and the list is not fetched again. If the server returns an empty list,
            // UModels stays empty and the next call runs the whole setup again.
            if (UModels.Count > 0) return;

            trophyButton.OnClickAsObservableWithEffect()
                .Subscribe((_) => {
                    SetTrophy();

                })
                .AddTo(this);

            client = OtogiApiClientCreator.Instance.GetApiClient<UTrophiesClient>();

            client
                .GetUTrophiesAsync()
                .ToObservable()
                .ObserveOnMainThread()
                .Subscribe(
                    (resp) => {

                        UModels = resp.Result;
                        // The selection is reset before the cells are built, so SetIconData
                        // compares each cell against a fresh selectedModel.
                        Initialized();

                        respondToLayoutElement.Clear();

                        respondToLayoutElement.Setting(UModels.ToArray(), (UTrophyViewModel data, GameObject obj) => {
                            BelongingsTrophyCell icon = obj.GetComponent<BelongingsTrophyCell>();
                            this.SetIconData(data, icon);
                            icon.viewModel = data;
                            // Runs when the cell is picked. It clears the highlight on the
                            // previous cell only, keeping a single cell marked as selected.
                            icon.CallBack = (UTrophyViewModel model) => {

                                if (prevIcon != null) prevIcon.Selected.SetActive(false);
                                icon.Selected.SetActive(true);
                                prevIcon = icon;
                                selectedModel = model;
                                selectedCell = icon;
                                detaileData.SetInfo(model);
                                SetTrophyButtonInteractable(true);
                            };
                        });

                        respondToLayoutElement.RefreshScrollContentData();

                        // The subject is completed and set to null, so listeners get exactly one
                        // notification.
                        if (OnSceneInitialized != null)
                        {
                            OnSceneInitialized.OnNext(Unit.Default);
                            OnSceneInitialized.OnCompleted();
                            OnSceneInitialized = null;
                        }
                    })
                .AddTo(this);
        }

        public void Initialized()
        {
            if (prevIcon != null) prevIcon.Selected.SetActive(false);
            prevIcon = null;
            selectedModel = new UTrophyViewModel();

            detaileData.Initialize(voidIcon);
            SetTrophyButtonInteractable(false);
        }

        public void SetTrophy()
        {
            client.PostEquipAsync(selectedModel.Id)
                .ToObservable()
                .ObserveOnMainThread()
                .Subscribe(
                model => {

                    selectedModel = model.Result;

                    // Every pooled cell loses its equipped mark first, so only the cell redrawn
                    // below shows one.
                    respondToLayoutElement.ObjectPool.ForEach(x => {
                        x.GetComponent<BelongingsTrophyCell>().Equipped.SetActive(false);
                    });
                    // Only selectedCell is redrawn, using the server's model, which sets its
                    // equipped and selected marks.
                    this.SetIconData(model.Result, selectedCell);

                })
                .AddTo(this);
        }

        public void OpenTrophyButton()
        {
            // Showing and hiding change only the local z value; x and y are kept. Here z goes back
            // to 0, and CloseTrophyButton sets it to -10000.
            trophyButton.transform.localPosition = new Vector3(trophyButton.transform.localPosition.x, trophyButton.transform.localPosition.y, 0);
        }

        public void CloseTrophyButton()
        {
            trophyButton.transform.localPosition = new Vector3(trophyButton.transform.localPosition.x, trophyButton.transform.localPosition.y, -10000);
        }

        [System.Serializable]
        class DetaileData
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

            public void SetInfo(UTrophyViewModel viewModel)
            {
                var trophyData = MasterDataManager.Instance.MTrophies.GetDataById(viewModel.MTrophyId);
                icon.Clear();
                icon.SetItem(ItemType.Trophy, viewModel.MTrophyId);
                name.text = trophyData.Name;
                description.text = trophyData.Description.ReplaceUnityTextNewReline();
            }
        }
    }
}
