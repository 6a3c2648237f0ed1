/*
 * Drives the mini-game result panel: it shows time, points, rarity icons and a text line, and
 * wires the title, retry and share buttons. Initialize must run before StartResultTimer or
 * StopResultTimer, because it creates the signature dictionary and the container holding the ping
 * subscription. During play, StartResultTimer pings the server every 10 seconds and stores each
 * returned key/value signature. StopResultTimer cancels that ping, pings once more, then posts the
 * score with the collected signatures and emits the server's play result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Otogi;
using Otogi.ApiClients;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using UnityConstants;

namespace Assets.Scripts
{
    public class Result : MonoBehaviour
    {
        [SerializeField] Text timerLabel;
        [SerializeField] Text pointLabel;
        [SerializeField] GameObject[] raruties;
        [SerializeField] Text serifLabel;
        [SerializeField] Button titleButton;
        [SerializeField] Button retryButton;
        [SerializeField] Button tweetButton;

        /// <summary>
        /// Maps each key returned by a ping to its value. A later ping with the same key overwrites
        /// the earlier value.
        /// </summary>
        Dictionary<int, string> signatures;
        /// <summary>
        /// Holds only the repeating ping subscription, so stopping it leaves the button
        /// subscriptions tied to this object untouched.
        /// </summary>
        CompositeDisposable timerDisposable;

        SoundManager soundManager;
        ResultShowData resultShowData;

        void Awake()
        {
            // Retry is hidden when Global.IsAprilFoolFirstLogin is set.
            if (Global.IsAprilFoolFirstLogin)
            {
                retryButton.gameObject.SetActive(false);
            }

            titleButton.OnClickAsObservable().Subscribe(_ =>
            {
                var uUsersClient = OtogiApiClientCreator.Instance.GetApiClient<UUsersClient>();
                // CombineLatest emits only after both login bonus calls and master-data
                // initialization have each produced a value.
                var obs = Observable.CombineLatest(
                    OtogiApiClientCreator.Instance.GetApiClient<UUsersClient>().HasLoginBonusAsync().ToObservable(),
                    uUsersClient.GetLoginBonusAsync().ToObservable(),
                    MasterDataManager.Instance.InitializationCompleted,
                    (hasLoginBonus, loginBonus, __) => new { HasLoginBonus = hasLoginBonus.Result, LoginBonus = loginBonus.Result }
                );

                obs.Subscribe(data =>
                {
                    var transition = new FadeTransition(FadeTransition.Control.Auto);

                    // With a pending login bonus, the bonus list and the same transition go to the
                    // LoginBonus scene. Otherwise the game goes straight to the Aprilfool scene.
                    if (data.HasLoginBonus)
                    {
                        var args = new LoginBonusScene.Arguments(data.LoginBonus.ToList(), transition);
                        SceneChanger.Instance.Next(UnityConstants.UnitySceneNames.LoginBonus, args, transition, false);
                    }
                    else
                    {
                        SceneChanger.Instance.Next(UnityConstants.UnitySceneNames.Aprilfool, null, transition, false);
                    }
                });
            }).AddTo(this);

            retryButton.OnClickAsObservable().Subscribe(_ => {
            	// Retry passes true as the last argument of Next, while the title path passes
            	// false.
            	const bool isAdditionManager = true;
                SceneChanger.Instance.Next(UnityConstants.UnitySceneNames.GameScene, null, new FadeTransition(FadeTransition.Control.Auto), isAdditionManager);
            }).AddTo(this);

            tweetButton.OnClickAsObservable().Subscribe(_ => TweetAction()).AddTo(this);
        }

        public void Initialize(SoundManager soundManager)
        {
            timerDisposable = new CompositeDisposable();
            signatures = new Dictionary<int, string>();

            this.soundManager = soundManager;
        }

        public void Show(ResultShowData resultShowData)
        {
            this.resultShowData = resultShowData;

            // D2 pads to two digits, so 3 minutes 7 seconds shows as 03:07.
            timerLabel.text = string.Format("{0}:{1}", resultShowData.Minutes.ToString("D2"), resultShowData.Seconds.ToString("D2"));
            pointLabel.text = resultShowData.Points.ToString();

            // All icons are hidden first so nothing stays lit from an earlier Show. Then the first
            // Rarity icons are turned on, so Rarity 2 lights indices 0 and 1. Rarity must not
            // exceed the number of icons.
            foreach (var rarity in raruties)
            {
                rarity.SetActive(false);
            }
            for (var i = 0; i < resultShowData.Rarity; i++)
            {
                raruties[i].SetActive(true);
            }

            serifLabel.text = resultShowData.Text;

            gameObject.SetActive(true);
        }

        void TweetAction()
        {
            var tweetActionUrl = "https://twitter.com/intent/tweet";
            // Minutes and seconds go in unpadded here, unlike the label, and %0a is a URL-encoded
            // line break.
            var tweetUrlPrameters = string.Format("text=～♪%0a 今回のスコアは「{0}分{1}秒」だコゼ♪%0a 生存時間をツイートして世界中コゼット計画を広めて…ふふふ………%0a もっともっとコゼコゼさせたい…な…♪%0a https://www.game-portal.example/lp/game/index003_html/=/navi=none/", resultShowData.Minutes, resultShowData.Seconds);
            var tweetHashtags = "&hashtags=Versus Tales,VT,全世界，珂賽特計畫";
            Application.OpenURL(string.Format("{0}?{1}%0a{2}%0a", tweetActionUrl, tweetUrlPrameters, tweetHashtags));
        }

        public void StartResultTimer()
        {
            // The zero initial delay sends the first ping at once, then one every 10 seconds.
            // SelectMany lets each response be stored even if requests overlap.
            Observable
                .Timer(TimeSpan.FromSeconds(0), TimeSpan.FromSeconds(10))
                .SelectMany(_ => OtogiApiClientCreator.Instance.GetApiClient<MiniGamesClient>().PostPingViewModelAsync().ToObservable().ObserveOnMainThread())
                .Subscribe(response =>
                {
                    // A ping with no result adds no signature.
                    if (response.Result == null)
                    {
                        return;
                    }

                    signatures[response.Result.Key] = response.Result.Value;
                }).AddTo(timerDisposable);
        }

        public IObservable<MiniGamePlayResultViewModel> StopResultTimer(int score, MiniGameCosetteCharacter characterId)
        {
            // Clear disposes the repeating ping but keeps the container usable, so
            // StartResultTimer can be called again later.
            timerDisposable.Clear();
            return OtogiApiClientCreator.Instance.GetApiClient<MiniGamesClient>().PostPingViewModelAsync().ToObservable()
                .ObserveOnMainThread()
                .Do(response =>
                {
                    if (response.Result == null)
                    {
                        return;
                    }

                    // The final ping's signature is stored before the model is built, so it is
                    // included in the post.
                    signatures[response.Result.Key] = response.Result.Value;
                })
                .SelectMany(_ =>
                {
                    var cosetteModel = new CosetteModel
                    {
                        Score = score,
                        Signatures = signatures,
                        CharacterId = characterId
                    };
                    // The emitted value is the server's play result taken from the response's
                    // Result.
                    return OtogiApiClientCreator.Instance.GetApiClient<MiniGamesClient>().PostCosetteModelAsync(cosetteModel).ToObservable()
                        .ObserveOnMainThread()
                        .Select(res =>
                        {
                            return res.Result;
                        });
                });
        }
    }
}
