/*
 * Drives the stadium event screen. SceneAwake reads the map arguments and wires the header.
 * SceneStart then loads parties, spirits and the event info in turn; on the main thread it stores
 * the stadium data, starts music, fills the texts and buttons, and downloads the background. Scene
 * initialization is reported only after that image arrives. Then any participation rewards are
 * listed in a dialog, and the first display spine drops in with bounces.
 */
using DG.Tweening;
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using Otogi;
using Albevio;
using Otogi.ApiClients;

public class StadiumScene : SceneBase
{
    [SerializeField]
    private Image backgroundImage;
    [SerializeField]
    private AllParameters allParameters;
    [SerializeField]
    private Transform bossCameraTF;
    [SerializeField]
    private StadiumQuestPanel partySelectPanel;
    [Header("Text")]
    [SerializeField]
    private Text LimitDays;
    [SerializeField]
    private Text MyPoint;
    [Header("Button")]
    [SerializeField]
    private Button backButton;
    [SerializeField]
    private Button battleButton;
    [SerializeField]
    private Button rankingButton;
    [SerializeField]
    private Button ruleButton;
    [Header("Window")]
    [SerializeField]
    private RuleWindow ruleWindow;
    [SerializeField]
    private RankingWindow rankingWindow;
    [Header("Sprite")]
    [SerializeField]
    private Sprite leftTopSprite;
    [SerializeField]
    private Sprite titleSprite;

    private GameObject bossSpine;
    private CountryMapScene.Arguments arg;

    private StadiumViewModel stadiumData;

    public override void SceneAwake(object context, object result, Transition transition)
    {
        // The as cast yields null when context is some other type; every world ID read later comes
        // from this object.
        arg = context as CountryMapScene.Arguments;

        OutGameHeader outGameHeader = OutGameHeader.Instance;
        outGameHeader.SetLeftTopButtonView(leftTopSprite);
        outGameHeader.OnLeftTopButtonClick().Subscribe(_ =>
        {
            SceneChanger.Instance.Next(UnityConstants.UnitySceneNames.HomeTop, transition: new FadeTransition(FadeTransition.Control.Auto));
        }).AddTo(this);

        outGameHeader.SetTitle(titleSprite);

        // It is subscribed with no handlers, only to start the refresh without waiting on it.
        GlobalDataManager.Instance.UpdateAtom().ObserveOnMainThread().Subscribe();
    }

    public override void SceneStart(Subject<Unit> onSceneInitialized)
    {
        allParameters.ShowDP = false;
        allParameters.RefreshPossession();
        // パーティ選択が使うパーティと精霊を読んでから (TowerScene、DungeonScene と同じく)
        GlobalDataManager.Instance.UpdateUPartys().SelectMany(_ => GlobalDataManager.Instance.UpdateUSpirits()).SelectMany(_ =>
        OtogiApiClientCreator.Instance.GetApiClient<EventsClient>().
            GetEventInfoAsync(arg.WorldID).ToObservable()).ObserveOnMainThread().
            Subscribe(eventResponse =>
            {
                // This is stored first because Initialize and the battle button both read
                // stadiumData.
                stadiumData = eventResponse.Result.Stadium;
                // 背景音
                if (eventResponse.Result.BackgroundMusicUri !=null)
                {
                    // The track plays only after its load completes.
                    AudioManager.Instance.LoadBGM(eventResponse.Result.BackgroundMusicUri).Subscribe(_ =>
                    {
                        AudioManager.Instance.PlayBGM(eventResponse.Result.BackgroundMusicUri);
                    });
                }
                else
                {
                    // 分からない場合背景音はデフォルト
                    AudioManager.Instance.LoadBGM("bgm_battle_133").Subscribe(_ =>
                    {
                        AudioManager.Instance.PlayBGM("bgm_battle_133");
                    });
                }

                // The buttons are wired here, so they don't respond until the event info has
                // arrived.
                Initialize(eventResponse.Result);
                OtogiAssetBundleManager.Instance.DownloadStaticImage(string.Format("events/{0}/background.png",eventResponse.Result.Id))
                    .Subscribe(response => {
                        backgroundImage.sprite = response;
                        // This is sent only after the background sprite is set, so the scene
                        // counts as ready with its background in place.
                        onSceneInitialized.OnNext(Unit.Default);
                        onSceneInitialized.OnCompleted();//ロード画面存在してたらロード画面非表示
                        // 参加賞あったらメッセージ表示
                        StadiumRewardViewModel[] viewData = eventResponse.Result.Stadium.Rewards;
                        // Each reward adds a line of item name, multiply sign and quantity; for
                        // example, a quantity of 3 gives name×3. stadiumData.Rewards is this same
                        // array, so the loop bounds match.
                        if (viewData.Length != 0)
                        {
                            string message = "已領取參加獎";
                            for(int i = 0;i< stadiumData.Rewards.Length;i++)
                            {
                                message += "\n";
                                message += string.Format("{0}×{1}", MasterDataManager.Instance.GetItemName(viewData[i].ItemType, viewData[i].ItemId),
                                    viewData[i].Quantity.ToString());
                            }
                            Dialog.Show<OKDialog>(new OKDialog.Arguments(message));
                        }
                        // Only the first display spine is shown.
                        if (eventResponse.Result.DisplaySpines.Count != 0)
                        {

                            // TakeUntilDisable ends the stream if this GameObject is disabled
                            // before the prefab loads.
                            IObservable<GameObject> spineFile = OtogiAssetBundleManager.Instance.LoadCharaSpinePrefab(eventResponse.Result.DisplaySpines[0]).TakeUntilDisable(gameObject);
                            spineFile.Subscribe((prefab) =>
                            {
                                // The spine is spawned as a child of bossCameraTF at the camera's
                                // world x, y -1 and z 10.
                                bossSpine = Instantiate(prefab, new Vector3(bossCameraTF.position.x, -1f, 10), Quaternion.identity, bossCameraTF);
                                Transform bossTrans = bossSpine.transform;
                                // The resulting local y is kept as the resting height before the
                                // boss is lifted to local (-4.1, 7, 10).
                                Vector3 defScale = bossTrans.localPosition;
                                float defY = defScale.y;
                                bossTrans.localPosition = new Vector3(-4.1f, 7f, 10);
                                DG.Tweening.Sequence bossMoveSeq = DOTween.Sequence();
                                // It drops to rest in 0.3 s, bounces up 2 and then 0.7 units, and
                                // settles after 0.9 s in total.
                                bossMoveSeq.Append(bossTrans.DOLocalMoveY(defY, 0.3f).SetEase(Ease.InSine))
                                           .Append(bossTrans.DOLocalMoveY(defY + 2f, 0.1f).SetEase(Ease.OutSine))
                                           .Append(bossTrans.DOLocalMoveY(defY, 0.2f).SetEase(Ease.InSine))
                                           .Append(bossTrans.DOLocalMoveY(defY + 0.7f, 0.1f).SetEase(Ease.OutSine))
                                           .Append(bossTrans.DOLocalMoveY(defY, 0.2f).SetEase(Ease.InSine));
                                bossMoveSeq.Play();
                            }).AddTo(this);
                        }
                    });
            });
        // This runs at once rather than after the request chain, since it needs only the
        // arguments.
        Global.GameData.SetMapData(new GameDataManager.MapData() { worldID = arg.WorldID, normalWorldID = arg.NormalWorldID, hardWorldID = arg.HardWorldId, category = arg.Category });
    }

    private void Initialize(EventViewModel eventViewModel)
    {
        var nowDate = DateTime.Now;
        // TimeSpan.Days drops the partial day, so 2 days 23 hours left shows 2.
        LimitDays.text = (stadiumData.EndDate - nowDate).Days.ToString();
        // Groups thousands and adds a trailing space; for example, 12345 becomes 12,345 with the
        // current culture's separator.
        MyPoint.text = string.Format("{0:#,0} ", stadiumData.CurrentAchievement);
        SettingButton();
    }

    private void SettingButton()
    {
        backButton.OnClickAsObservableWithEffect().Subscribe(_ =>
        {
            // Back returns to the previous scene, while the header button always goes to HomeTop.
            SceneChanger.Instance.Prev(transition: new FadeTransition(FadeTransition.Control.Auto));
        }).AddTo(this);

        rankingButton.OnClickAsObservableWithEffect().Subscribe(_ =>
        {
            rankingWindow.Show(new RankingWindow.Arguments(arg.WorldID));
        }).AddTo(this);

        ruleButton.OnClickAsObservableWithEffect().Subscribe(_ =>
        {
            ruleWindow.Show(new RuleWindow.Arguments(arg.WorldID, null));
        }).AddTo(this);

        battleButton.OnClickAsObservableWithEffect().Subscribe(_ =>
        {
            // Opens party selection for the stadium's quest ID taken from the event data.
            partySelectPanel.Show(stadiumData.MQuestId);
        });
    }
}
