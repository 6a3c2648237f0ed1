/*
 * Gacha screen. SceneStart hides the templates and every details panel, fetches the active gachas,
 * sorts them by Order and opens the first gacha's tab. ChangeGachaList rebuilds one banner per
 * gacha in a tab, and clicking a banner calls ShowGacha. ShowGacha fetches that gacha's details
 * and hands them to the details controller, which the panels reach through their refresh requests.
 * ShowResult plays the roll performance, then lists what was received, and signals once that
 * window is closed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Albevio.ApiClients;
using Otogi.ApiClients;
using UniRx;
using UnityEngine;

namespace Otogi.Scenes.Gacha
{
    /// <summary>
    /// ガチャ画面 サーバーのガチャ一覧からタブのバナーを並べ、選んだガチャの詳細パネルを開き、回した結果を演出して見せる
    /// </summary>
    public class GachaScene : SceneBase
    {
        [SerializeField] private GachaListFooter gachaListFooter;
        [SerializeField] private GachaBanner bannerTemplate;
        //! 詳細パネルが共有する部品: ボタンの並び、回すボタンの元、ラインナップ、スクラッチカードの元
        [SerializeField] private ButtonsPanelController buttonsPanel;
        [SerializeField] private GachaDetail.GachaRollButton rollButtonTemplate;
        [SerializeField] private Windows.Lineup.LineupWindow lineupWindow;
        [SerializeField] private ScratchGachaHandler scratchGachaHandler;
        [SerializeField] private DetailsController detailsController;
        [SerializeField] private GachaPerformancesController performancesController;
        [SerializeField] private TextsScrollWindow resultWindow;

        private List<AvailableGachaViewModel> gachas = new List<AvailableGachaViewModel>();
        private readonly List<GachaBanner> banners = new List<GachaBanner>();

        public TextsScrollWindow ResultWindow => resultWindow;

        public override void SceneStart(Subject<Unit> onSceneInitialized)
        {
            // The templates stay inactive and only their clones are shown; every details panel
            // also starts hidden until one is opened.
            bannerTemplate.gameObject.SetActive(false);
            rollButtonTemplate.gameObject.SetActive(false);
            scratchGachaHandler.gameObject.SetActive(false);
            lineupWindow.gameObject.SetActive(false);
            resultWindow.gameObject.SetActive(false);
            foreach (var panel in detailsController.GetComponentsInChildren<MonoBehaviour>().OfType<IDetailsPanel>())
            {
                ((MonoBehaviour)panel).gameObject.SetActive(false);
            }
            // A refresh request carries a gacha id and reloads that gacha's details through
            // ShowGacha.
            detailsController.OnRefreshRequired.Subscribe(ShowGacha).AddTo(this);
            OtogiApiClientCreator.Instance.GetApiClient<UGachasClient>().GetActiveGachasAsync(IncludeGachaTypes.Gacha)
                .ToObservable()
                .ObserveOnMainThread()
                .Subscribe(response =>
                {
                    // A null result keeps the current list, which is empty on first load.
                    gachas = (response.Result?.AvailableGachas ?? gachas).OrderBy(g => g.Order).ToList();
                    // The first gacha's tab becomes the starting tab; with no gachas,
                    // FirstOrDefault gives the enum's default value.
                    var tab = gachas.Select(g => g.Tabs).FirstOrDefault();
                    gachaListFooter.SetFooterButton(tab);
                    ChangeGachaList(tab, true);
                    // Initialisation is reported only after the list has loaded.
                    base.SceneStart(onSceneInitialized);
                })
                .AddTo(this);
        }

        //! タブのガチャのバナーを並べ直す openFirstなら先頭のガチャの詳細を開く
        public void ChangeGachaList(GachaTabs tab, bool openFirst)
        {
            // Old banners are destroyed first, and their subscriptions, tied to each banner with
            // AddTo, go with them.
            banners.ForEach(b => Destroy(b.gameObject));
            banners.Clear();
            foreach (var gacha in gachas.Where(g => g.Tabs == tab))
            {
                var banner = Instantiate(bannerTemplate, bannerTemplate.transform.parent);
                banner.name = "Banner" + gacha.Id;
                banner.gameObject.SetActive(true);
                banner.SetData(gacha).Subscribe().AddTo(banner);
                var id = gacha.Id;
                banner.Button.OnClickAsObservableWithEffect().Subscribe(_ => ShowGacha(id)).AddTo(banner);
                banners.Add(banner);
            }
            // The first gacha of the tab in Order is opened, which is the same gacha as the first
            // banner.
            if (openFirst && banners.Count > 0)
            {
                ShowGacha(gachas.First(g => g.Tabs == tab).Id);
            }
        }

        //! ガチャの詳細を取り直して、その種類のパネルで見せる
        public void ShowGacha(int gachaId)
        {
            // Details are fetched again on every call, so remaining counts and steps come from the
            // server each time; a null result opens nothing.
            OtogiApiClientCreator.Instance.GetApiClient<UGachasClient>().GetGachaDetailsAsync(gachaId)
                .ToObservable()
                .ObserveOnMainThread()
                .Where(response => response.Result != null)
                .SelectMany(response => detailsController.ShowGachaDetails(response.Result))
                .Subscribe()
                .AddTo(this);
        }

        //! 回した結果の演出を流し、受け取ったものを一覧で見せる 閉じたら値を一つ流す
        public IObservable<Unit> ShowResult(GachaResultViewModel result, GachaPerformanceType performanceType = GachaPerformanceType.Default)
        {
            // A ReplaySubject keeps the close signal for a subscriber that arrives after the
            // window has already closed.
            var closed = new ReplaySubject<Unit>();
            performancesController.Play(result, performanceType).Subscribe(_ =>
            {
                // Bonus items follow the normal items, with a null bonus list counted as empty. A
                // quantity of 3 shows as the name followed by ×3, and a quantity of 1 or less
                // shows the name alone.
                var texts = result.ReceivedItems.Concat(result.ReceivedBonusItems ?? new List<ReceivedItemViewModel2>())
                    .Select(item => item.Quantity <= 1 ? item.Name : $"{item.Name}×{item.Quantity}").ToArray();
                resultWindow.Show(new TextsScrollWindow.Arguments(true, texts, result.SentToGiftBox, () =>
                {
                    closed.OnNext(Unit.Default);
                    closed.OnCompleted();
                }));
            }).AddTo(this);
            return closed;
        }
    }
}
