/*
 * Fills a content area with button cells for the story collection: either the list of characters
 * or spirits, read from MAdultsClient and filtered to favourites when the manager's favourite flag
 * is set, or the episode list for the chosen root id or for the special scenarios.
 * OnShowAsObservable picks the mode from isDetail, which only OnRestore sets, and it consumes the
 * one-shot restore flag. Picking a character pushes the current list state onto the manager's
 * EpisodeStack and asks the manager to show the detail panel. Picking an episode opens the scene
 * play window. When the panel is restored after playback, the played episode's gift is fetched and
 * shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using UniRx;
using UnityEngine;
using UnityEngine.UI;

using Otogi;
using Otogi.ApiClients;

namespace Albevio
{
    /// <summary>
    /// ストーリーコレクションのパネル: キャラ/精霊の一覧 (List) か、選んだキャラや特別シナリオのエピソード一覧 (Detail) を server から読んで並べる
    /// </summary>
    public class EpisodePanelBase : MonoBehaviour
    {
        [SerializeField] private Transform content;
        [SerializeField] private GameObject cell;

        /// <summary>
        /// Instantiated cells now on screen; Clear destroys all of them before each rebuild, so
        /// repeated shows do not stack cells.
        /// </summary>
        private readonly List<GameObject> cells = new List<GameObject>();
        /// <summary>
        /// One-shot flag: OnRestore sets it, and the next OnShowAsObservable reads it and resets
        /// it, so only the first show after a restore looks for the played episode's gift.
        /// </summary>
        private bool isRestore;
        /// <summary>
        /// Once OnRestore sets this, it stays true for this instance; while it is false the panel
        /// shows the character list.
        /// </summary>
        private bool isDetail;

        private void Awake()
        {
            // The template cell stays hidden; AddCell clones it and activates only the clones.
            cell.SetActive(false);
        }

        public void Hide() => gameObject.SetActive(false);

        /// <summary>戻り (スタックから復元) での表示か。エピソード一覧の表示の前にだけ呼ばれる</summary>
        public void OnRestore(bool isRestore)
        {
            this.isRestore = isRestore;
            isDetail = true;
        }

        /// <summary>一覧を読み込んで表示し、並べ終えたら通知する</summary>
        public IObservable<Unit> OnShowAsObservable(EpisodePanelManager.ListType listType)
        {
            gameObject.SetActive(true);
            // The flag is copied into a local and cleared at once, so the restore applies to this
            // show only, while the lambda below still sees it after the request returns.
            var restore = isRestore;
            isRestore = false;
            var client = OtogiApiClientCreator.Instance.GetApiClient<MAdultsClient>();
            var manager = EpisodePanelManager.Instance;
            if (!isDetail)
            {
                // Each entry becomes (root id, master-data name); when CurrentSelectedFav is true
                // only favourites pass, otherwise all do. A null master entry gives a null name,
                // which ShowCharas replaces with the id.
                var charas = listType == EpisodePanelManager.ListType.Spirit
                    ? client.GetAltViewableRootMSpiritIdsAsync().ToObservable().ObserveOnMainThread()
                        .Select(r => r.Result.Where(x => !manager.CurrentSelectedFav || x.IsFavorite)
                            .Select(x => (x.RootMSpiritId, MasterDataManager.Instance.MSpirits[x.RootMSpiritId]?.Name)))
                    : client.GetAltViewableRootMMonsterIdsAsync().ToObservable().ObserveOnMainThread()
                        .Select(r => r.Result.Where(x => !manager.CurrentSelectedFav || x.IsFavorite)
                            .Select(x => (x.RootMMonsterId, MasterDataManager.Instance.MMonsters[x.RootMMonsterId]?.Name)));
                // The list is drawn when the response arrives, and then one Unit is emitted.
                return charas.Select(list => { ShowCharas(list, listType); return Unit.Default; });
            }
            // Scenario lists ignore the root id; Spirit and any other list type use
            // manager.CurrentRootId, which a character click sets before it switches to the detail
            // panel.
            var request = listType == EpisodePanelManager.ListType.Scenario ? client.GetSpecialEpisodeListAsync()
                : listType == EpisodePanelManager.ListType.Spirit ? client.GetViewableSpiritEpisodeListAsync(manager.CurrentRootId)
                : client.GetVieableEpisodeListAsync(manager.CurrentRootId);
            // SelectMany waits for the observable that ShowEpisodes returns, so the caller gets
            // its Unit only after any gift request has finished; without a restore, -1 is passed
            // as the played scene id.
            return request.ToObservable().ObserveOnMainThread()
                .SelectMany(r => ShowEpisodes(r.Result, listType, restore ? manager.CurrentScenarioId : -1));
        }

        /// <summary>キャラ一覧: 選ぶと戻り先にこの一覧を積んでエピソード一覧へ</summary>
        private void ShowCharas(IEnumerable<(int id, string name)> list, EpisodePanelManager.ListType listType)
        {
            Clear();
            foreach (var (id, charaName) in list)
            {
                // An empty or null name falls back to the numeric id, e.g. id 1203 with no name
                // shows "1203".
                var button = AddCell(string.IsNullOrEmpty(charaName) ? id.ToString() : charaName);
                button.onClick.AddListener(() =>
                {
                    var manager = EpisodePanelManager.Instance;
                    // The entry is built before SetSelected runs, so it holds the list panel with
                    // the selection as it was, ready for going back.
                    manager.EpisodeStack.Push(new EpisodeObject { PanelType = EpisodePanelManager.PanelType.List, ListType = listType, CurrentSelectedRootId = manager.CurrentSelectedRootId, CurrentSelectedFav = manager.CurrentSelectedFav });
                    manager.CurrentRootId = id;
                    manager.SetSelected(id, manager.CurrentSelectedFav);
                    manager.UpdateDisplay(EpisodePanelManager.PanelType.Detail, listType);
                });
            }
        }

        /// <summary>エピソード一覧: 見られるものは再生ウィンドウを開く。再生から戻ったときは贈り物を受け取る</summary>
        private IObservable<Unit> ShowEpisodes(List<MAdultEpisodeSelectViewModel> episodes, EpisodePanelManager.ListType listType, int playedSceneId)
        {
            Clear();
            var manager = EpisodePanelManager.Instance;
            foreach (var episode in episodes)
            {
                var button = AddCell(episode.Title);
                // An episode that cannot be viewed still gets a cell, but the cell cannot be
                // clicked.
                button.interactable = episode.IsViewable;
                button.onClick.AddListener(() =>
                    manager.ShowWindow(new ScenePlayWindow.Arguments(episode.MSceneId, episode.MAdultId, listType) { RootId = manager.CurrentRootId }));
            }

            // A gift is requested only for an episode whose scene matches the played one and that
            // has a first gift item id; otherwise the stream ends at once with a single Unit.
            var played = episodes.FirstOrDefault(e => e.MSceneId == playedSceneId && e.MGiftItemId1 != null);
            if (played == null) return Observable.ReturnUnit();
            return OtogiApiClientCreator.Instance.GetApiClient<MAdultsClient>().GetSendGiftAsync(played.Id).ToObservable().ObserveOnMainThread()
                .Select(r =>
                {
                    // A null or empty result pushes nothing, but a gift already waiting on the
                    // stack is still shown; each call pops at most one gift window.
                    if (r.Result != null && r.Result.Count > 0)
                        manager.EpisodeStack.PushGift(new SendGiftWindow.Arguments(r.Result.Select(g => g.Name).ToArray(), r.Result.Select(g => g.Num.ToString()).ToArray()));
                    if (manager.EpisodeStack.HasGift()) manager.ShowWindow(manager.EpisodeStack.PopGift());
                    return Unit.Default;
                });
        }

        private Button AddCell(string text)
        {
            var instance = Instantiate(cell, content);
            instance.SetActive(true);
            // The label goes to the first Text under the clone, and the Button returned below must
            // sit on the clone's root for callers to add listeners.
            instance.GetComponentInChildren<Text>().text = text;
            cells.Add(instance);
            return instance.GetComponent<Button>();
        }

        private void Clear()
        {
            // Destroy takes effect at the end of the frame, but the list is emptied at once, so
            // the next AddCell starts from an empty list.
            cells.ForEach(c => Destroy(c));
            cells.Clear();
        }
    }
}
