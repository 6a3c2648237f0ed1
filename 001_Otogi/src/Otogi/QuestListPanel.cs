/*
 * Lists the quests of one location as cloned cells and, when a cell is pressed, records the chosen
 * quest in QuestData and opens the party-select panel. SetupQuestListButtons clones one tab per
 * location of a world, and each tab reopens the list through Show at its own location id. Show
 * drops the previous cells and subscriptions, sets which of the tab row, boss-room and daily
 * buttons and footer are visible, and wires the back button for one press. It then asks the worlds
 * API client for the location and builds the cells from the response on the main thread. The
 * back-button, request and cell subscriptions all live in autoDisposable, so ClearCells, which
 * Show and Close both call, cancels them together.
 */
using System.Collections.Generic;
using Otogi.ApiClients;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi
{
    /// <summary>
    /// イベントのフッターから開くクエストの一覧 ロケーションのクエストを並べる
    /// </summary>
    public class QuestListPanel : MonoBehaviour
    {
        /// <summary>
        /// Cloned once per quest under its own parent. Each clone is expected to have TitleLabel
        /// and APLabel children with a Text, and a Button on its root, because Show looks them up
        /// without checking for null.
        /// </summary>
        [SerializeField] private GameObject templateCellGO;
        [SerializeField] private Button backButton;
        //! ロケーションが複数あるワールドで、ロケーションを切り替えるタブ
        [SerializeField] private GameObject tabRoot;
        [SerializeField] private GameObject bossRoomButton;
        [SerializeField] private GameObject dailyChallengesButton;
        //! 一覧を開いている間に隠すシーンのフッター
        [SerializeField] private GameObject footerRoot;

        //! セルを押すと開く、パーティを選んで出撃するパネル
        [SerializeField] private Albevio.QuestPartySelectPanel partySelectPanel;

        /// <summary>出撃までに選んだもの パーティ選択と助っ人選択のパネルが読み書きする</summary>
        public class QuestListData
        {
            public LocationViewModel SelectedLocationViewModel { get; set; }
            public QuestViewModel SelectedQuestViewModel { get; set; }
            public UPartyCategoryViewModel SelectedUPartyCategoryViewModel { get; set; }
            public QuestHelperUMonsterViewModel SelectedQuestHelperUMonsterViewModel { get; set; }
            //! 救援に入るレイドのID 自分で始めるならnull
            public int? UraidId { get; set; }
        }

        /// <summary>
        /// One instance for the panel's lifetime. A cell press overwrites the location and the
        /// quest and resets UraidId, but leaves the party category and the helper as the other
        /// panels last set them.
        /// </summary>
        public QuestListData QuestData { get; } = new QuestListData();

        /// <summary>
        /// Clones made by the latest Show. ClearCells destroys them.
        /// </summary>
        private readonly List<GameObject> cellGOList = new List<GameObject>();
        /// <summary>
        /// Cleared rather than disposed on each Show and Close so it can be reused. It is disposed
        /// only when the panel is destroyed.
        /// </summary>
        private readonly CompositeDisposable autoDisposable = new CompositeDisposable();
        /// <summary>
        /// World given to SetupQuestListButtons. While it is null, Show keeps the tab row hidden
        /// even when isTabShow is true.
        /// </summary>
        private WorldViewModel tabWorld;

        public int LocationId { get; private set; }
        public QuestType QuestType { get; private set; }
        public LocationViewModel Location { get; private set; }

        /// <summary>
        /// ロケーションが複数あるワールドで、ロケーションのタブを作る 押すとそのロケーションを開く
        /// </summary>
        public void SetupQuestListButtons(WorldViewModel worldViewModel, bool isTabShow, bool isFooterHidden, bool bossRoomVisible, bool dailyChallengesVisible)
        {
            // Stored before the null checks, so Show treats the tab row as available even when no
            // tab root or template child exists.
            tabWorld = worldViewModel;
            if (tabRoot == null)
            {
                return;
            }
            // The first child of tabRoot is the template. Clones are appended after it, so child 0
            // stays the template.
            var template = tabRoot.transform.childCount > 0 ? tabRoot.transform.GetChild(0).gameObject : null;
            if (template == null)
            {
                return;
            }
            template.SetActive(false);
            foreach (var location in worldViewModel.Locations)
            {
                var tab = Instantiate(template, tabRoot.transform, false);
                var label = tab.GetComponentInChildren<Text>();
                if (label != null)
                {
                    label.text = location.Name;
                }
                // Each tab captures its own id. QuestType is read from the property at click time,
                // so a tab reopens the list with the type of the current open and with the tab
                // buttons interactable.
                var locationId = location.Id;
                tab.GetComponent<Button>().OnClickAsObservableWithEffect()
                    .Subscribe(_ => Show(locationId, isTabShow, isFooterHidden, bossRoomVisible, dailyChallengesVisible, true, QuestType))
                    .AddTo(this);
                tab.SetActive(true);
            }
        }

        public void Show(int locationId, bool isTabShow, bool isFooterHidden, bool bossRoomVisible, bool dailyChallengesVisible, bool isTabButtonsInteractionEnable, QuestType questType)
        {
            // Clearing first also cancels a location request still pending from an earlier open,
            // so its late response cannot add cells to this list.
            ClearCells();
            LocationId = locationId;
            QuestType = questType;
            gameObject.SetActive(true);
            // Moving the panel to the end of its parent's children makes it draw over its
            // siblings.
            transform.SetAsLastSibling();

            if (tabRoot != null)
            {
                tabRoot.SetActive(isTabShow && tabWorld != null);
                // Only buttons on active objects are returned, so the hidden tab template is left
                // as it is.
                foreach (var button in tabRoot.GetComponentsInChildren<Button>())
                {
                    button.interactable = isTabButtonsInteractionEnable;
                }
            }
            if (bossRoomButton != null)
            {
                bossRoomButton.SetActive(bossRoomVisible);
            }
            if (dailyChallengesButton != null)
            {
                dailyChallengesButton.SetActive(dailyChallengesVisible);
            }
            // The footer is hidden only when asked. The back-button handler captures the same
            // flag, so Close shows the footer again only if this call hid it.
            if (isFooterHidden && footerRoot != null)
            {
                footerRoot.SetActive(false);
            }

            if (backButton != null)
            {
                // Take(1) makes a back press close the panel once. An unpressed subscription is
                // dropped by the next ClearCells, so repeated opens do not pile up close handlers.
                backButton.OnClickAsObservableWithEffect().Take(1)
                    .Subscribe(_ => Close(isFooterHidden))
                    .AddTo(autoDisposable);
            }

            // The response is moved to the main thread before the cells are built, because
            // Instantiate and UI Text must run there.
            OtogiApiClientCreator.Instance.GetApiClient<WorldsClient>()
                .GetLocationsAsync(locationId)
                .ToObservable()
                .ObserveOnMainThread()
                .Subscribe(response =>
                {
                    // Kept after loading. Cell presses read this field when they fire, not when
                    // the cell is built.
                    Location = response.Result;
                    foreach (var quest in Location.Quests)
                    {
                        // The template itself stays untouched as authored. Each clone goes beside
                        // it under the same parent.
                        var cellGO = Instantiate(templateCellGO, templateCellGO.transform.parent, false);
                        cellGO.transform.Find("TitleLabel").GetComponent<Text>().text = quest.Name;
                        // For example, an ApCost of 10 shows as "消耗AP：10".
                        cellGO.transform.Find("APLabel").GetComponent<Text>().text = string.Format("消耗AP：{0}", quest.ApCost);
                        var selected = quest;
                        // パーティ選択が読むパーティと精霊を読んでから開く
                        cellGO.GetComponent<Button>().OnClickAsObservableWithEffect()
                            .SelectMany(_ => GlobalDataManager.Instance.UpdateUPartys())
                            .SelectMany(_ => GlobalDataManager.Instance.UpdateUSpirits())
                            .Subscribe(_ =>
                            {
                                QuestData.SelectedLocationViewModel = Location;
                                QuestData.SelectedQuestViewModel = selected;
                                // Null means the player starts the quest alone rather than joining
                                // someone's raid.
                                QuestData.UraidId = null;
                                partySelectPanel.Show(selected, false, false);
                            })
                            .AddTo(autoDisposable);
                        cellGO.SetActive(true);
                        cellGOList.Add(cellGO);
                    }
                })
                .AddTo(autoDisposable);
        }

        /// <summary>
        /// footerWasHidden is the isFooterHidden value of the Show call that opened the panel.
        /// </summary>
        private void Close(bool footerWasHidden)
        {
            ClearCells();
            if (footerWasHidden && footerRoot != null)
            {
                footerRoot.SetActive(true);
            }
            gameObject.SetActive(false);
        }

        /// <summary>
        /// CompositeDisposable.Clear disposes the current subscriptions but leaves the container
        /// usable for the next Show.
        /// </summary>
        private void ClearCells()
        {
            autoDisposable.Clear();
            foreach (var cellGO in cellGOList)
            {
                Destroy(cellGO);
            }
            cellGOList.Clear();
        }

        /// <summary>
        /// The tab subscriptions are tied to the GameObject through AddTo(this). Only
        /// autoDisposable needs disposing here.
        /// </summary>
        private void OnDestroy()
        {
            autoDisposable.Dispose();
        }
    }
}
