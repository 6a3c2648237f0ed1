/*
 * Plays a cutscene, then asks the server which scene follows it and moves to the next scene. The
 * context may be an Arguments; if it is not, fixed defaults are used. Once the server replies, the
 * code takes one of four paths: continue the tutorial, show the still scene first, open the battle
 * behind a loading screen, or change straight to the named scene. Both subscriptions are bound to
 * this component with AddTo.
 */
using System.Linq;
using static Otogi.Battle.BattleClient;
using UniRx;
using UnityEngine;
using Albevio;
using Otogi.ApiClients;

namespace Otogi
{
    public class AdventureScene : SceneBase
    {
        /// <summary>
        /// Bundles the cutscene ID and where to go after it. The transition may be null, and the
        /// code below handles that case.
        /// </summary>
        public class Arguments
        {
            public int MSceneID { get; private set; }
            public string NextSceneName { get; private set; }
            public object NextSceneContext { get; private set; }
            public Transition NextSceneTransition { get; private set; }

            public Arguments(int msceneID, string nextSceneName, object nextSceneContext, Transition nextSceneTransition = null)
            {
                MSceneID = msceneID;
                NextSceneName = nextSceneName;
                NextSceneContext = nextSceneContext;
                NextSceneTransition = nextSceneTransition;
            }
        }

        [SerializeField] private AdventurePlayer player;
        
        public override void SceneAwake(object context, object result, Transition transition)
        {
            OutGameHeader.Instance.gameObject.SetActive(false);
            
            // カットシーンを再生してから次のシーンへ遷移する
            var msceneID = 10001;
            var nextSceneName = UnityConstants.UnitySceneNames.HomeTop;
            object nextSceneContext = null;
            Transition nextSceneTransition = null;
            // When the context is not an Arguments, the defaults apply: play scene 10001, then go
            // to HomeTop with no context and no transition.
            if (context is Arguments arguments)
            {
                msceneID = arguments.MSceneID;
                nextSceneName = arguments.NextSceneName;
                nextSceneContext = arguments.NextSceneContext;
                nextSceneTransition = arguments.NextSceneTransition;
            }

            // The server request is sent only after Play's observable emits. ObserveOnMainThread
            // returns to the main thread before any manager or scene change is touched.
            player.Play(msceneID)
                .SelectMany(
                    _ => OtogiApiClientCreator.Instance.GetApiClient<MAdultsClient>()
                            .GetNextAdultSceneAsync(msceneID)
                            .ToObservable()
                        .ObserveOnMainThread())
                .Subscribe(response =>
                {
                    // While the tutorial is unfinished, the server's answer is ignored, the voice
                    // keeps playing and no scene change happens here.
                    if (TutorialManager.Instance.CurrentStatus != Tutorialstatus.TutorialEnd)
                    {
                        // カットシーンの後もチュートリアルが続く場合は次のチュートリアルへ進む
                        TutorialManager.Instance.StartNextTutorial(TutorialManager.Instance.CurrentStatus);
                        return;
                    }

                    AudioManager.Instance.StopVoice();
                    
                    // A result of 0 means no scene comes in between. A nonzero ID is shown only in
                    // the adult application or when it is in NO_ERO_STILL_IDS.
                    var nextSceneId = response.Result;

                    // 次の遷移でエロ有りシーンを挟む場合はそっちに遷移する
                    if (nextSceneId != 0 &&
                        (EnvironmentManager.Instance.IsAdultApplication ||
                         Constant.NO_ERO_STILL_IDS.Contains(nextSceneId)))
                    {
                        // The original destination, context and transition travel inside the
                        // StillScene arguments instead of being used here.
                        var eroArguments = new StillScene.Arguments(nextSceneId, nextSceneName, nextSceneContext, nextSceneTransition);
                        SceneChanger.Instance.Next(UnityConstants.UnitySceneNames.Still, eroArguments, new FadeTransition(FadeTransition.Control.Auto), false);
                        return;
                    }
                    
                    // バトルシーンへの遷移はローディングを挟む
                    if (nextSceneName == UnityConstants.UnitySceneNames.Battle || nextSceneName == UnityConstants.UnitySceneNames.BattleClient)
                    {
                        // The context is cast with as, so a context of another type reaches
                        // ToBattle as null. A null transition is passed on as is, without the fade
                        // fallback used below.
                        NowLoadingManager.Instance.StartLoad()
                            .Subscribe(__ =>
                            {
                                SceneChanger.Instance.ToBattle(nextSceneContext as SceneStartParameters,
                                    nextSceneTransition, true);
                            }).AddTo(this);
                        return;
                    }

                    // それ以外は指定されたシーンへ遷移する
                    SceneChanger.Instance.Next(nextSceneName, nextSceneContext,
                        nextSceneTransition ?? new FadeTransition(FadeTransition.Control.Auto), false);

                }).AddTo(this);
        }
    }
}
