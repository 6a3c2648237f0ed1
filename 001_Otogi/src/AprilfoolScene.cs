/*
 * Builds the event top scene. SceneAwake sets up the shared header, wires the start, ranking and
 * help buttons, and stops background music. SceneStart then loads the event data in two stages:
 * the world details request supplies the currency item ids, which feed a combined event-info and
 * item-search request. When both return, the callback fills the collection panel, the trade item
 * display and the date texts. It disables start once the server time is past the event end, then
 * completes onSceneInitialized.
 */
using Otogi;
using Albevio;
using System.Collections.Generic;
using System;
using Otogi.ApiClients;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
using System.Globalization;
using UniRx;

public class AprilfoolScene : SceneBase
{
    public class Arguments
    {
        public int EventId { get; set; }
    }

    [SerializeField]
    private Button startButton;

    [SerializeField]
    private Button rankingButton;

    [SerializeField]
    private Button helpButton;

    [SerializeField]
    private CollectionPanel collectionPanel;

    [SerializeField]
    private Image tradeItemIcon;

    [SerializeField]
    private Text tradeItemStock;

    [SerializeField]
    private AprilfoolRankingWindow aprilfoolRankingWindow;

    [SerializeField]
    private RuleWindow ruleWindow;

    [SerializeField]
    private Sprite leftTopSprite;

    [SerializeField]
    private Sprite titleSprite;

    [SerializeField]
    private Text startAndEndDateText;

    [SerializeField]
    private Text exchangeEndDateText;

    [SerializeField]
    private GameObject effectLoop;

    /// <summary>
    /// Event id shared by the world details, event info, collection panel and rule window calls.
    /// </summary>
    private int eventId = 5603;
    /// <summary>
    /// Every date ToString in this scene formats with this culture, so the weekday names in (ddd)
    /// follow it.
    /// </summary>
    private CultureInfo twCultureInfo = new CultureInfo("zh-TW");

    public override void SceneAwake(object context, object result, Transition transition)
    {
        var outGameHeader = SingletonMonoBehaviour<OutGameHeader>.Instance;

        outGameHeader.SetActive(true);
        outGameHeader.SetLeftTopButtonView(leftTopSprite);

        // Each subscription made here is added to this scene object, so it is disposed together
        // with the scene.
        outGameHeader.OnLeftTopButtonClick().Subscribe(_ =>
        {
            SceneChanger.Instance.Next(UnityConstants.UnitySceneNames.HomeTop, null, new FadeTransition());
        })
        .AddTo(this);

        outGameHeader.SetTitle(titleSprite);

        startButton.OnClickAsObservableWithEffect()
                   .Subscribe(_ =>
                   {
                        SceneChanger.Instance.Next(UnityConstants.UnitySceneNames.GameScene, null, new FadeTransition());
                   })
                   .AddTo(this);

        rankingButton.OnClickAsObservableWithEffect()
            .Subscribe(_ =>
            {
                aprilfoolRankingWindow.Show();
            }).
            AddTo(this);

        helpButton.OnClickAsObservableWithEffect()
                .Subscribe(_ =>
                {
                    ruleWindow.Show(new RuleWindow.Arguments(eventId));
                })
                .AddTo(this);

        SingletonMonoBehaviour<AudioManager>.Instance.StopBGM();
        // The loop effect's volume is copied from the global sound-effect volume once, at awake.
        effectLoop.GetComponent<AudioSource>().volume = Global.AudioMng.SE.volume;
    }

    public override void SceneStart(UniRx.Subject<UniRx.Unit> onSceneInitialized)
    {
        // Runs the refresh with an empty Subscribe; scene initialization does not wait for its
        // result.
        GlobalDataManager.Instance.UpdateAtom()
            .ObserveOnMainThread()
            .Subscribe();

        OtogiApiClientCreator
            .Instance
            .GetApiClient<WorldsClient>()
            .GetWorldsDetailsAsync(eventId)
            .ToObservable()
            .ObserveOnMainThread()
            .Subscribe(data =>
            {
                List<int> tradeItemIdList = data.Result.Event.Currency;

                // CombineLatest emits after both requests have produced a value, and each task
                // yields one result, so the callback below runs once with both.
                Observable.CombineLatest(
                    OtogiApiClientCreator.Instance.GetApiClient<EventsClient>().GetEventInfoAsync(eventId).ToObservable(),
                    OtogiApiClientCreator.Instance.GetApiClient<UItemsClient>().SearchUItemAsync(tradeItemIdList).ToObservable(),
                    (eventInfoResponse, searchItemsResponse) =>
                        new { Event = eventInfoResponse.Result, Items = searchItemsResponse.Result }
                )
                  .ObserveOnMainThread()
                  .Subscribe(datas =>
                  {
                        //----    交換残り表示    ----
                        DateTime EventEndDate = datas.Event.EndDate;
                        DateTime EventStartDate = datas.Event.StartDate;
                        // The cast requires the event to carry an exchange end date.
                        DateTime ExchangeEndDate = (DateTime)datas.Event.ExchangeEndDate;

                        collectionPanel.SetupPanel(eventId, datas.Items, datas.Event);
                        // Only the first item of the search result is shown as the trade item, so
                        // the search must return at least one item.
                        TradeItemSet(datas.Items.ToArray()[0]);

                        // The start date shows year, month, day and weekday; the end date also
                        // adds hour and minute, and the two are joined across a line break.
                        startAndEndDateText.text = EventStartDate.ToString("yyyy年MM月dd日(ddd)", twCultureInfo) + "～\n" + EventEndDate.ToString("yyyy年MM月dd日(ddd)HH:mm", twCultureInfo) + "まで";
                        exchangeEndDateText.text = ExchangeEndDate.ToString("MM月dd日HH:mm", twCultureInfo) + "まで";

                        // Compares against server time, not the device clock; only start is
                        // disabled, so ranking and help stay usable after the event ends.
                        if (GlobalDataManager.Instance.GetServerTime() > EventEndDate)
                        {
                            startButton.interactable = false;
                        }

                        // Readiness is signalled only here, inside the innermost callback, so the
                        // scene stays uninitialized if either stage never emits.
                        onSceneInitialized.OnNext(Unit.Default);
                        onSceneInitialized.OnCompleted();
                  });
            });
    }

    /// <summary>
    /// Sets the icon through the ItemIcon component on the image by item id, and shows the stock
    /// count as text.
    /// </summary>
    private void TradeItemSet(UItemViewModel itemViewModel)
    {
        tradeItemIcon.GetComponent<ItemIcon>().SetItem(ItemType.Item, itemViewModel.MItemId);
        tradeItemStock.text = itemViewModel.Stock.ToString();
    }
}
