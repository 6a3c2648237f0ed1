/*
 * Drives scene transitions as a persistent singleton. Callers such as Next, Prev, ToTitle,
 * ToBattle, FromBattle and ToAdventure build Request objects and enqueue them, and Update moves
 * them one per frame into a second queue; whenever no transition is running, the head of that
 * queue starts a Transition. The Transition is given unload and load delegates: they unload the
 * previous main scene, and optionally the OutGameBase scene, then load the target additively,
 * either from the build or from an asset bundle. OnSceneLoaded finishes the step when the target
 * scene name appears: it dequeues the request, activates the scene and notifies its
 * ISceneEventHandler components. The Transition's OnComplete then triggers their start
 * notification, and a history stack of scene names and contexts lets Prev and FromBattle return to
 * earlier scenes.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Albevio;
using UnityEngine.SceneManagement;
using UniRx;
using Otogi;
using Otogi.Battle;
using AssetBundles;
using UniRx.Triggers;
using DG.Tweening;

namespace Otogi
{
    /// <summary>
    /// シーンの遷移を管理する
    /// </summary>
    public class SceneChanger : MonoBehaviour
    {
        /// <summary>
        /// Scenes named here are loaded with SceneManager from the build itself. Any other scene
        /// name is loaded from, and unloaded back into, an asset bundle named "scene/" plus the
        /// lowercased scene name.
        /// </summary>
        readonly string[] IncludeApkSceneNames = new string []
        {
            UnityConstants.UnitySceneNames.Startup,
            UnityConstants.UnitySceneNames.ApplicationBase,
            UnityConstants.UnitySceneNames.Title,
            UnityConstants.UnitySceneNames.CyneNixSandbox,
        };

        /// <summary>
        /// One queued transition order. Fields a caller leaves unset keep their defaults: an
        /// omitted BaseScenesLoadState is IncludeOutGameBaseScene, the first enum member, as in
        /// Prev, and an omitted Stack is false, so ToTitle and ToSandbox requests never push the
        /// current scene onto the history.
        /// </summary>
        class Request
        {
            /// <summary>
            /// Next targets SceneName and may push the current scene. Prev ignores SceneName and
            /// returns to the scene popped from historyStack, carrying Context as the result for
            /// that scene.
            /// </summary>
            public enum Type
            {
                //! 次ページへ
                Next,
                //! 前ページへ
                Prev,
            }

            //! 要求種別
            public Type Order;
            //! メインメニューシーンまでを含めるか
            public BaseScenesLoadState BaseScenesLoadState;
            //! シーン名
            public string SceneName;
            //! 次シーンへの遷移
            public Transition Transition;
            //! 次シーンへの引継ぎ情報 任意
            public object Context;
            //! 現在シーンへの戻りを保存するかどうか
            public bool Stack;
        }

        /// <summary>
        /// シーンの履歴
        /// </summary>
        class History
        {
            /// <summary>
            /// Name of the scene that was active when the Next request was processed. Prev reloads
            /// by this name, and FromBattle may overwrite it with WorldMap before using it.
            /// </summary>
            public string SceneName;
            /// <summary>
            /// The context that scene was opened with, handed back to it on return. FromBattle
            /// reads event IDs and the tower ID from it.
            /// </summary>
            public object Context;
        }

        /// <summary>
        /// 遷移で、MainMenuシーンを含めて読み込むかどうか
        /// </summary>
        enum BaseScenesLoadState
        {
            //! MainMenuシーンを含めて読み込む
            IncludeOutGameBaseScene,
            //! MainMenuシーンを壊す
            UnloadOutGameBaseScene,
        }

        //! リクエストキュー
        Queue<Request> requestQueue = new Queue<Request>();
        //! リクエストキュー
        Queue<Request> syncQueue = new Queue<Request>();
        //! 履歴
        Stack<History> historyStack = new Stack<History>();

        #region Instance

        //! SceneChanger型のシングルトン
        static SceneChanger instance;
        //! シングルトンのインスタンス生成
        public static SceneChanger Instance
        {
            // Creates the singleton lazily. The getter depends on CreateInstance causing Awake to
            // assign instance during AddComponent, which Unity does synchronously for an active
            // GameObject.
            get
            {
                if (null == instance)
                {
                    CreateInstance();
                }
                return instance;
            }
        }

        //! インスタンス生成
        public static void CreateInstance()
        {
            // Does nothing if an instance exists. The new GameObject gets its SceneChanger
            // component, whose Awake stores itself in instance and marks the object to survive
            // scene loads.
            if (null == instance)
            {
                var obj = new GameObject("SceneChanger");
                obj.AddComponent<SceneChanger>();
            }
        }

        //! インスタンスの削除
        public static void DeleteInstance()
        {
            // Destroying the GameObject leads to OnDestroy, which detaches the scene load and
            // unload handlers. instance is cleared at once, so the next Instance access builds a
            // fresh changer.
            if (null != instance)
            {
                Destroy(instance.gameObject);
                instance = null;
            }
        }

        #endregion

        #region Unity Interface
        //! 現在シーンは初期化が終わっているか
        bool initilaized;

        //! 初期化
        void Awake()
        {
            // The first component becomes the singleton, persists across scene loads and starts
            // the entry scene setup. Any later one removes only its own component, leaving its
            // GameObject in place, and logs an error.
            if (null == instance)
            {
                instance = this;
                DontDestroyOnLoad(gameObject);
                StartCoroutine(InitializeEntrySceneCoroutine());
            }
            else
            {
                Destroy(this);
                Debug.LogError("SceneChangerを複数生成しようとしている。");
            }
        }

        /// <summary>
        /// 終了時の処理
        /// 登録をはずす
        /// </summary>
        void OnDestroy()
        {
            // The handlers are subscribed only at the end of InitializeEntrySceneCoroutine;
            // removing them here stops scene events from reaching a destroyed changer.
            SceneManager.sceneLoaded -= OnSceneLoaded;
            SceneManager.sceneUnloaded -= OnSceneUnLoaded;
        }

        /// <summary>
        /// Update
        /// シーン履歴の処理
        /// </summary>
        void Update()
        {
            // Until InitializeEntrySceneCoroutine finishes, requests pile up untouched in
            // requestQueue, so calls made during startup run once initialization completes.
            if (!initilaized)
            {
                return;
            }

            //! 前段処理
            if (0 < requestQueue.Count)
            {
                // Moves at most one request per frame into syncQueue. Both request kinds reset
                // currentMainScene to a default, invalid Scene, so MainScene reports no valid
                // scene until OnSceneLoaded assigns the new one.
                var req = requestQueue.Dequeue();

                if (Request.Type.Next == req.Order)
                {
                    //! メインシーンを無効状態にする
                    currentMainScene = new Scene();

                    syncQueue.Enqueue(req);
                }
                else if (Request.Type.Prev == req.Order)
                {
                    //! メインシーンを無効状態にする
                    currentMainScene = new Scene();

                    syncQueue.Enqueue(req);
                }
            }

            // Only the head of syncQueue is started, and it is peeked, not removed: it stays
            // queued until OnSceneLoaded sees the target scene and dequeues it, while
            // transitioning blocks the next request. Example: Next("A") then Next("B") in one
            // frame reach syncQueue on consecutive frames, and B starts only after A's scene has
            // loaded.
            if (!transitioning && 0 < syncQueue.Count)
            {
                var req = syncQueue.Peek();
                var transition = req.Transition;
                // The active scene at this moment is the one to unload. The delegates below
                // capture it, so later changes to the active scene do not alter what gets
                // unloaded.
                var mainScene = SceneManager.GetActiveScene();

                if (Request.Type.Next == req.Order)
                {
                    #region Next

                    //! 履歴を記録
                    if (req.Stack)
                    {
                        // The history records the outgoing scene with the context it was opened
                        // with, so a later Prev reopens it with that same context.
                        History history = new History();
                        history.SceneName = mainScene.name;
                        history.Context = currentMainSceneContext;

                        historyStack.Push(history);
                    }

                    //! 状態遷移開始前のシーンを記録 コールバックで呼ばれたシーンを正しく判定するため このタイミングでの値を保存しておく
                    beforeMainSceneName = mainScene.name;
                    //! 遷移中状態にする
                    transitioning = true;
                    // OnSceneLoaded matches loaded scenes against this name, so it must be set
                    // before Begin starts loading; a scene with another name, such as OutGameBase,
                    // is ignored there.
                    currentMainSceneName = req.SceneName;
                    currentMainSceneContext = req.Context;

                    //! トランジションを開始
                    transition.StartUnloadScene = (callback) =>
                    {
                        // The flag unloads OutGameBase after the main scene only for
                        // UnloadOutGameBaseScene requests: ToTitle, ToBattle, or ToSandbox without
                        // the out-game base.
                        UnloadScene(mainScene, req.SceneName, callback, (req.BaseScenesLoadState == BaseScenesLoadState.UnloadOutGameBaseScene));
                    };
                    transition.StartLoadScene = (callback) =>
                    {
                        // For IncludeOutGameBaseScene requests, LoadScene first loads OutGameBase
                        // if it is not loaded yet, then the target scene.
                        LoadScene(req.SceneName, callback, req.BaseScenesLoadState == BaseScenesLoadState.IncludeOutGameBaseScene);
                    };
                    transition.OnComplete = () =>
                    {
                        // Runs SceneStart on the handlers of whatever currentMainScene holds when
                        // the Transition reports completion. OnSceneLoaded sets it once the target
                        // scene has loaded.
                        CallSceneStart(currentMainScene, transition);
                    };
                    // Begin, implemented per Transition subclass, decides when to call the unload
                    // and load delegates. Each delegate receives a callback that is invoked once
                    // its coroutines finish.
                    transition.Begin();

                    #endregion
                }
                else if (Request.Type.Prev == req.Order)
                {
                    #region Prev

                    //! 履歴がなかったら HomeTop に戻る
                    if (0 < historyStack.Count)
                    {
                        //! 戻り先の情報が詰まった History を得る
                        History history = historyStack.Pop();

                        //! 状態遷移開始前のシーンを記録 コールバックで呼ばれたシーンを正しく判定するため このタイミングでの値を保存しておく
                        beforeMainSceneName = mainScene.name;
                        // 終了シーンに渡すコンテキストを保存する
                        beforeMainSceneResult = req.Context;
                        //! 遷移中状態にする
                        transitioning = true;
                        // The popped entry supplies the scene to reopen and its original context.
                        // req.Context travels separately as beforeMainSceneResult and reaches the
                        // reopened scene's SceneAwake as the result argument.
                        currentMainSceneName = history.SceneName;
                        currentMainSceneContext = history.Context;

                        //! トランジションを開始
                        transition.StartUnloadScene = (callback) =>
                        {
                            // Prev requests leave BaseScenesLoadState at its default,
                            // IncludeOutGameBaseScene, so OutGameBase is not unloaded here and is
                            // loaded first if missing.
                            UnloadScene(mainScene, currentMainSceneName, callback, (req.BaseScenesLoadState == BaseScenesLoadState.UnloadOutGameBaseScene));
                        };
                        transition.StartLoadScene = (callback) =>
                        {
                            LoadScene(currentMainSceneName, callback, req.BaseScenesLoadState == BaseScenesLoadState.IncludeOutGameBaseScene);
                        };
                        transition.OnComplete = () =>
                        {
                            // Clears transitioning again at completion, although OnSceneLoaded has
                            // already cleared it when the scene loaded.
                            transitioning = false;
                            CallSceneStart(currentMainScene, transition);
                        };
                        transition.Begin();
                    }
                    else
                    {
                        // With an empty history no load will occur for OnSceneLoaded to dequeue,
                        // so the request is removed here. A fresh Next to HomeTop, with the
                        // default stack=true, goes into requestQueue and is picked up on a later
                        // frame.
                        Debug.LogError("シーンをPrevしようとしましたが履歴がありません。");
                        syncQueue.Dequeue();
                        instance.Next(UnityConstants.UnitySceneNames.HomeTop, null, new FadeTransition(FadeTransition.Control.Auto));
                    }

                    #endregion
                }
            }
        }

        #endregion

        #region Public Interface

        //! MainScene
        public Scene MainScene
        {
            // Returns a default, invalid Scene from the moment a request leaves requestQueue until
            // OnSceneLoaded stores the loaded target scene.
            get { return currentMainScene; }
        }

        /// <summary>
        /// 次シーンへの遷移を要求
        /// </summary>
        /// <param name="sceneName">遷移先のシーン名</param>
        /// <param name="context">次シーンに渡す任意の情報</param>
        public void Next(string sceneName, object context = null, Transition transition = null , bool stack = true)
        {
            // Next keeps OutGameBase, or loads it if missing. Without a transition it uses an
            // ImmediateTransition in Parallel mode, and stack=true records the current scene for a
            // later Prev.
            var request = new Request
            {
                Order = Request.Type.Next,
                BaseScenesLoadState = BaseScenesLoadState.IncludeOutGameBaseScene,
                SceneName = sceneName,
                Transition = transition ?? new ImmediateTransition(ImmediateTransition.LoadType.Parallel),
                Context = context,
                Stack = stack,
            };
            // Only queues the request; the switch happens on a later Update. Several Next calls in
            // one frame therefore run their transitions one after another, in call order.
            requestQueue.Enqueue(request);
        }

        /// <summary>
        /// 前シーンへの遷移を要求
        /// </summary>
        /// <param name="result">終了シーンに渡す情報</param>
        public void Prev(object result = null, Transition transition = null)
        {
            // The result is delivered to the scene being returned to as the result parameter of
            // SceneAwake. The target scene comes from the history, not from this request.
            var request = new Request
            {
                Order = Request.Type.Prev,
                Transition = transition ?? new ImmediateTransition(ImmediateTransition.LoadType.Parallel),
                Context = result,
            };
            requestQueue.Enqueue(request);
        }

        /// <summary>
        /// タイトルに遷移
        /// </summary>
        public void ToTitle(Transition transition = null)
        {
            // Unloads OutGameBase and goes to Title without recording history, so a Prev from
            // Title returns to whatever was already on the stack.
            var request = new Request()
            {
                Order = Request.Type.Next,
                BaseScenesLoadState = BaseScenesLoadState.UnloadOutGameBaseScene,
                SceneName = UnityConstants.UnitySceneNames.Title,
                Transition = transition ?? new ImmediateTransition(ImmediateTransition.LoadType.Parallel),
                Context = null,
            };
            requestQueue.Enqueue(request);
        }

        /// <summary>
        /// ゲーム起動シーンに遷移する
        /// </summary>
        public void ToBattle(Otogi.Battle.BattleClient.SceneStartParameters context, Transition transition = null, bool stack = true)
        {
            //! 遷移シーンの決定
            string nextScene =
                string.IsNullOrEmpty(context.NextScene)
                ? UnityConstants.UnitySceneNames.Battle
                : context.NextScene;

            // The target falls back to Battle when context.NextScene is null or empty. context
            // must not be null, because NextScene is read before any check. Battle requests unload
            // OutGameBase and pass the whole SceneStartParameters to the scene's SceneAwake.
            var request = new Request()
            {
                Order = Request.Type.Next,
                BaseScenesLoadState = BaseScenesLoadState.UnloadOutGameBaseScene,
                SceneName = nextScene,
                Transition = transition ?? new ImmediateTransition(ImmediateTransition.LoadType.Parallel),
                Context = context,
                Stack = stack,
            };
            requestQueue.Enqueue(request);
        }



        /// <summary>
        /// ゲーム起動シーンから遷移する
        /// </summary>
        public void FromBattle(Transition transition = null, object sceneContext = null)
        {
            // The top of the history is the scene to return to after a battle. On an empty stack,
            // Peek throws InvalidOperationException.
            var currentHistory = historyStack.Peek();

            // Battle-flow entries are discarded, and the method recurses on the next entry with
            // sceneContext set to null. Example: with Battle above Adventure above Tower, both
            // upper entries are popped and Tower is handled with a null sceneContext.
            if(currentHistory.SceneName == UnityConstants.UnitySceneNames.Battle || currentHistory.SceneName == UnityConstants.UnitySceneNames.Adventure || currentHistory.SceneName ==  UnityConstants.UnitySceneNames.BattleResult || currentHistory.SceneName ==  UnityConstants.UnitySceneNames.BattleClient){

                historyStack.Pop();
                FromBattle(transition, null);    
                return;
            }
            
            // After a loss the follow-up adventure ID is cleared, so the ToAdventure calls below
            // move straight to the target scene without an adventure.
            if(!Global.EventMng.IsBattleWin)
                GlobalDataManager.Instance.QuestDetailsViewModel.Value.AfterMSceneId = null; 

            // Each branch below that matches builds the context to reopen its scene with. A
            // non-null nextContext makes the method pop the entry and go through ToAdventure with
            // stack=false, so the battle scene is not pushed onto the history.
            object nextContext = null;

            if( currentHistory.SceneName == UnityConstants.UnitySceneNames.UnisonEvent){
                // Event scenes expect their history context to be their own Arguments type. The
                // cast yields null otherwise, and reading EventId then throws. Only EventId is
                // carried over, and UnisonEvent also gets IsAfterBattle.
                var contextForUnison = currentHistory.Context as UnisonEventScene.Arguments;
                nextContext = new UnisonEventScene.Arguments
                {
                    EventId = contextForUnison.EventId,
                    IsAfterBattle = true,
                };
            }
            if( currentHistory.SceneName == UnityConstants.UnitySceneNames.RewardEvent){
                var contextForReward = currentHistory.Context as RewardEventScene.Arguments;
                nextContext = new RewardEventScene.Arguments
                {
                    EventId = contextForReward.EventId
                };
            }
            if( currentHistory.SceneName == UnityConstants.UnitySceneNames.CollectionEvent){
                var contextForReward = currentHistory.Context as CollectionEventScene.Arguments;
                nextContext = new CollectionEventScene.Arguments
                {
                    EventId = contextForReward.EventId
                };
            }
            if( currentHistory.SceneName == UnityConstants.UnitySceneNames.RaidEvent){
                var contextForReward = currentHistory.Context as RaidEventScene.Arguments;
                nextContext = new RaidEventScene.Arguments
                {
                    EventId = contextForReward.EventId
                };
            }
            if( currentHistory.SceneName == UnityConstants.UnitySceneNames.TenBattleEvent){
                var contextForReward = currentHistory.Context as TenBattleEventScene.Arguments;
                nextContext = new TenBattleEventScene.Arguments
                {
                    EventId = contextForReward.EventId
                };
            }
            // Dungeon returns with a null context and skips the remaining checks.
            if(currentHistory.SceneName == UnityConstants.UnitySceneNames.Dungeon){
                historyStack.Pop();
                ToAdventure(GlobalDataManager.Instance.QuestDetailsViewModel.Value.AfterMSceneId, currentHistory.SceneName, null, false);
                return;
            }
            // CountryMap is rebuilt from the map state in Global.GameData.Map, not from the stored
            // history context, and only when a world ID is set.
            if(currentHistory.SceneName == UnityConstants.UnitySceneNames.CountryMap && Global.GameData.Map.worldID != null){
                nextContext = new CountryMapScene.Arguments
                {
                    WorldID = Global.GameData.Map.worldID.Value,
                    NormalWorldID = Global.GameData.Map.normalWorldID,
                    HardWorldId = Global.GameData.Map.hardWorldID,
                    Category = Global.GameData.Map.category,
                    IsLandingPage = Global.GameData.Map.isLandingPage,
                    Event = Global.GameData.Map.eventType,
                    BackgroundMusicNormal = Global.GameData.Map.BackgroundMusicNormal,
                    BackgroundMusicHard = Global.GameData.Map.BackgroundMusicHard,
                };
            }
            if(currentHistory.SceneName == UnityConstants.UnitySceneNames.Academy){
                // Academy is told whether the battle was won.
                nextContext = new Academy.Arguments
                {
                    IsBattleWin = Global.EventMng.IsBattleWin,
                };
            }

            // The cases matched so far return here. Tower, Temple, Stadium and WorldMap are
            // handled by a second round of checks.
            if(nextContext != null){
                historyStack.Pop();
                ToAdventure(GlobalDataManager.Instance.QuestDetailsViewModel.Value.AfterMSceneId, currentHistory.SceneName, nextContext, false);
                return;
            }        

            if (currentHistory.SceneName == UnityConstants.UnitySceneNames.Tower)
            {
                // Tower always clears the follow-up adventure, so returning to a tower plays none
                // even after a win. The sceneContext argument is passed through to TowerScene.
                GlobalDataManager.Instance.QuestDetailsViewModel.Value.AfterMSceneId = null;

                var context = currentHistory.Context as TowerScene.Arguments;

                nextContext = new TowerScene.Arguments
                {
                    TowerId = context.TowerId,
                    IsAfterBattle = true,
                    IsBattleWin = Global.EventMng.IsBattleWin,
                    SceneContext = sceneContext,
                };
            }
            if (currentHistory.SceneName == UnityConstants.UnitySceneNames.Temple && Global.GameData.Map.worldID != null)
            {
                // Temple and Stadium reopen with CountryMapScene.Arguments built from the map
                // state, again only when a world ID is set.
                nextContext = new CountryMapScene.Arguments
                {
                    WorldID = Global.GameData.Map.worldID.Value,
                    NormalWorldID = Global.GameData.Map.normalWorldID,
                    HardWorldId = Global.GameData.Map.hardWorldID,
                    Category = Global.GameData.Map.category,
                };
            }
            if (currentHistory.SceneName == UnityConstants.UnitySceneNames.Stadium && Global.GameData.Map.worldID != null)
            {
                nextContext = new CountryMapScene.Arguments
                {
                    WorldID = Global.GameData.Map.worldID.Value,
                    NormalWorldID = Global.GameData.Map.normalWorldID,
                    HardWorldId = Global.GameData.Map.hardWorldID,
                    Category = Global.GameData.Map.category,
                };
            }

            if (currentHistory.SceneName == UnityConstants.UnitySceneNames.WorldMap)
            {
                // WorldMap gets the stored key quest and weekly quest flags, plus false as the
                // third argument.
                nextContext = new WorldMapScene.Arguments
                (
                    Global.GameData.Map.showKeyQuest,
                    Global.GameData.Map.showWeekQuest,
                    false
                );
            }

            if (nextContext != null)
            {
                historyStack.Pop();
                ToAdventure(GlobalDataManager.Instance.QuestDetailsViewModel.Value.AfterMSceneId, currentHistory.SceneName, nextContext, false);
                return;
            }

            // Reached when no branch produced a context. Without a world ID, the entry is renamed
            // to WorldMap and popped, so the player lands on the world map with no context.
            // Example: a Temple entry with a null worldID falls through to here and opens
            // WorldMap.
            if (Global.GameData.Map.worldID == null)
            {
                currentHistory.SceneName = UnityConstants.UnitySceneNames.WorldMap;
                historyStack.Pop();
                ToAdventure(GlobalDataManager.Instance.QuestDetailsViewModel.Value.AfterMSceneId, currentHistory.SceneName, null, false);
                return;
            }

            // Otherwise a plain Prev returns to the history top through Update, reusing the stored
            // context and the given transition.
            Prev(null, transition);
        }

        /// <summary>
        /// 砂場に遷移する
        /// </summary>
        public void ToSandbox(string sceneName, bool includeOutGameBase)
        {
            // Sandbox requests use an immediate parallel transition and record no history.
            // includeOutGameBase chooses between keeping OutGameBase and unloading it.
            var request = new Request()
            {
                Order = Request.Type.Next,
                BaseScenesLoadState = includeOutGameBase ? BaseScenesLoadState.IncludeOutGameBaseScene : BaseScenesLoadState.UnloadOutGameBaseScene,
                SceneName = sceneName,
                Transition = new ImmediateTransition(ImmediateTransition.LoadType.Parallel),
                Context = null,
            };
            requestQueue.Enqueue(request);
        }

        /// <summary>
        /// アドベンチャーに遷移する
        /// </summary>
        public void ToAdventure(int? sceneId, string nextScene, object context, bool stack = true)
        {
            // With no adventure scene ID, the target opens at once with a fade. Battle and
            // BattleClient targets first wait for the loading screen's StartLoad and then go
            // through ToBattle, which needs context to be SceneStartParameters.
            if (!sceneId.HasValue)
            {

                //戦闘がくるときはロード画面
                if (nextScene == UnityConstants.UnitySceneNames.Battle || nextScene == UnityConstants.UnitySceneNames.BattleClient)
                {
                    NowLoadingManager
                        .Instance
                        .StartLoad()
                        .Subscribe(_ =>
                        {
                            ToBattle(context as Otogi.Battle.BattleClient.SceneStartParameters, new FadeTransition(FadeTransition.Control.Auto));
                        })
                        .AddTo(this);
                    return;
                }

                Next(nextScene, context, new FadeTransition(FadeTransition.Control.Auto), stack);

                return;
            }

            //! 演出スキップ確認
            GlobalDataManager.Instance
                .UpdateUserPreference()
                .Select(preference => preference.AdvSkip)
                .SelectMany(advSkip => 
                {
                    //! 未読数
                    int count = GlobalDataManager.Instance.QuestDetailsViewModel.Value.CompleteCount;
                    // AdvSkip is a string preference. A null value counts as no skip, and any
                    // other text must parse as a boolean, since bool.Parse throws otherwise.
                    bool skip = advSkip != null && bool.Parse(advSkip);

                    //! 未読なし
                    if (count == 0)
                    {
                        // Example: a count of 0 gives false, and the adventure plays. A count of 3
                        // with AdvSkip "True" gives true. A count of 3 with skip off shows a
                        // yes/no dialog, whose answer becomes the result; a negative count also
                        // reaches the dialog.
                        return Observable.Return(false);
                    }
                    //! 未読あり スキップ設定
                    else if (0 < count && skip)
                    {
                        return Observable.Return(true);
                    }
                    //! 未読あり 確認
                    else
                    {
                        return Dialog.ShowYesNo("確認", "要跳過對話部分嗎？");
                    }
                    
                })
                .SelectMany(confirmed => 
                {
                    // Playing the adventure emits one Unit, so the final Subscribe opens the
                    // Adventure scene. Skipping goes straight to the target and returns Empty, so
                    // that Subscribe never runs.
                    if (!confirmed)
                    {
                        return Observable.ReturnUnit();
                    }

                    //! 戦闘への遷移
                    if (nextScene == UnityConstants.UnitySceneNames.Battle || nextScene == UnityConstants.UnitySceneNames.BattleClient)
                    {
                        NowLoadingManager
                            .Instance
                            .StartLoad()
                            .Subscribe(_ =>
                            {
                                ToBattle(context as Otogi.Battle.BattleClient.SceneStartParameters, new FadeTransition(FadeTransition.Control.Auto));
                            })
                            .AddTo(this);
                    }
                    else
                    {
                        Next(nextScene, context, new FadeTransition(FadeTransition.Control.Auto), stack);
                    }

                    return Observable.Empty<Unit>();

                })
                .Subscribe(_ =>
                {
                    // The Adventure scene receives the scene ID together with the target scene
                    // name, its context and a FadeTransition.
                    var contextAdventure = new AdventureScene.Arguments
                    (
                        sceneId.Value,
                        nextScene,
                        context,
                        new FadeTransition(FadeTransition.Control.Auto)
                    );

                    // stack applies to this Adventure step, so with stack=false the scene shown
                    // before the adventure is not recorded.
                    Next(UnityConstants.UnitySceneNames.Adventure, contextAdventure, new FadeTransition(FadeTransition.Control.Auto), stack);

                })
                .AddTo(this);

        }

        /// <summary>
        /// 履歴を消去する
        /// </summary>
        public void ClearHistory()
        {
            // The history is still cleared during a transition, only with a warning. A Prev in
            // progress has already popped its entry by then.
            if (transitioning)
            {
                Debug.LogWarning("シーンの遷移中にClearHistory()が呼ばれた。");
            }
            historyStack.Clear();
        }

        #endregion

        #region Public Query

        /// <summary>
        /// エントリーシーンから飛んできたときのcontext,resultを取得するのに
        /// </summary>
        /// <returns></returns>
        public object GetHistoryContext()
        {
            // Returns the context of the most recent history entry, or null when the history is
            // empty. A null return is the same as an entry stored with a null context.
            object context = null;
            if (0 < historyStack.Count)
            {
                context = historyStack.Peek().Context;
            }
            return context;
        }

        /// <summary>
        /// 前のシーン名の取得
        /// </summary>
        public string GetPreviousSceneName()
        {
            // Unlike GetHistoryContext, this does not check for an empty history; Peek then throws
            // InvalidOperationException.
            return historyStack.Peek().SceneName;
        }

        #endregion

        /// <summary>
        /// 全てのCanvasのcameraにカメラを割り当てる
        /// </summary>
        void AttachCanvasCamera(Scene scene)
        {
            // Only Screen Space - Camera canvases without a camera get Camera.main, including
            // nested canvases found through GetComponentsInChildren. Canvases that have a camera
            // or use another render mode are left untouched.
            List<GameObject> sceneRootGameObjects = new List<GameObject>();
            scene.GetRootGameObjects(sceneRootGameObjects);

            foreach (GameObject sceneRootGameObject in sceneRootGameObjects)
            {
                Canvas[] canvases = sceneRootGameObject.GetComponentsInChildren<Canvas>();
                foreach (Canvas canvas in canvases)
                {
                    if (null == canvas.worldCamera && RenderMode.ScreenSpaceCamera == canvas.renderMode)
                    {
                        canvas.worldCamera = Camera.main;
                    }
                }
            }
        }

        #region EntryScene

        /// <summary>
        /// エントリーシーンの初期化
        /// </summary>
        IEnumerator InitializeEntrySceneCoroutine()
        {
            DebugLogRecorder.CreateInstance();

            // ApplicationBase is loaded additively, and only if it is missing. An additive load
            // does not change the active scene, so GetActiveScene below still returns the entry
            // scene.
            if (!SceneManager.GetSceneByName(UnityConstants.UnitySceneNames.ApplicationBase).IsValid())
            {
                AsyncOperation ope = SceneManager.LoadSceneAsync(UnityConstants.UnitySceneNames.ApplicationBase, LoadSceneMode.Additive);
                yield return new WaitWhile(() => !ope.isDone);
            }

            // Scene event handlers are attached only after InitializationManager reports ready, so
            // the ApplicationBase load above never reaches OnSceneLoaded.
            yield return new WaitWhile(() => !InitializationManager.Instance.Initialized);
            SceneManager.sceneLoaded += OnSceneLoaded;
            SceneManager.sceneUnloaded += OnSceneUnLoaded;
            // Whatever scene was active at launch becomes the main scene, without any load
            // request.
            var entryScene = SceneManager.GetActiveScene();

            //! エントリーポイントから開始した場合の処理を追加
            OnEntrySceneLoaded(entryScene);

            // From here on, Update starts draining requestQueue.
            initilaized = true;
        }

        /// <summary>
        /// エントリーポイントから開始したときの処理
        /// </summary>
        void OnEntrySceneLoaded(Scene scene)
        {
            // The entry scene gets SceneAwake with a null context, result and transition, then
            // SceneStart immediately. With a null transition, a start signal from a handler only
            // hides the loading screen.
            currentMainScene = scene;

            CallSceneAwake(scene, null, null, null);
            CallSceneStart(scene, null);
        }

        #endregion

        #region Event

        //! 状態遷移中かどうか
        bool transitioning;
        //! 現在のシーン名
        Scene currentMainScene;
        /// <summary>
        /// Name of the scene being loaded or shown; OnSceneLoaded compares loaded scenes with it.
        /// </summary>
        string currentMainSceneName;
        /// <summary>
        /// Context passed to the current scene's SceneAwake, and stored in the history when a later
        /// Next pushes this scene.
        /// </summary>
        object currentMainSceneContext;
        //! 一つ前のシーン名
        string beforeMainSceneName;
        //! 直前のシーンからのContext戻り値
        object beforeMainSceneResult;

        /// <summary>
        /// シーンの読み込み完了時
        /// </summary>
        void OnSceneLoaded(Scene scene, LoadSceneMode sceneMode)
        {
            // Only the target scene completes the transition. OutGameBase and other additive loads
            // pass through without effect.
            if (scene.name == currentMainSceneName)
            {
                Debug.LogFormat("OnSceneLoaded: {0}", scene.name);
                currentMainScene = scene;
                //! シーン状態遷移の完了
                var req = syncQueue.Peek();
                syncQueue.Dequeue();

                // Making the new scene active means GetActiveScene returns it when the next
                // request starts, so it is the scene unloaded next.
                SceneManager.SetActiveScene(scene);

                transitioning = false;

                // beforeMainSceneResult is written only when a Prev request starts. It carries the
                // Prev result to the reopened scene and keeps that value through later Next
                // transitions.
                CallSceneAwake(scene, currentMainSceneContext, beforeMainSceneResult, req.Transition);
            }
            
        }

        /// <summary>
        /// シーンの破棄完了
        /// </summary>
        void OnSceneUnLoaded(Scene scene)
        {

            // Only the unload of the previous main scene triggers a full garbage collection and a
            // release of unused assets. Unloading OutGameBase does not, unless it was the main
            // scene.
            if (scene.name == beforeMainSceneName)
            {
                Debug.LogFormat("OnSceneUnLoaded: {0}", scene.name);
                System.GC.Collect();
                Resources.UnloadUnusedAssets();


            }
        }

        /// <summary>
        /// Awakeへの通知
        /// </summary>
        void CallSceneAwake(Scene scene, object context, object result, Transition transition)
        {
            ActionSceneHandlers(scene, handler => handler.SceneAwake(context, result, transition));
        }

        /// <summary>
        /// Startへの通知
        /// </summary>
        void CallSceneStart(Scene scene, Transition transition)
        {
            // Handlers receive this subject. Each value a handler pushes to it hides the
            // SceneChange loading screen and calls OnScenStartFinished on the transition, so
            // several pushes repeat both.
            var startHandlers = new Subject<Unit>();
            startHandlers.Subscribe(_ =>
            {
                NowLoadingManager.Instance.Hide(NowLoadingManager.Priority.SceneChange);
                transition?.OnScenStartFinished();
            });

            ActionSceneHandlers(scene, handler => handler.SceneStart(startHandlers));
        }

        /// <summary>
        /// Destroyへの通知
        /// </summary>
        void CallSceneDestroy(Scene scene)
        {
            ActionSceneHandlers(scene, handler => handler.SceneDestroy());
        }

        /// <summary>
        /// シーン中のすべてのISceneEventHandlerに指定のActionを実行する
        /// </summary>
        void ActionSceneHandlers(Scene scene, System.Action<ISceneEventHandler> action)
        {
            // Handlers are collected from each root object and its children.
            // GetComponentsInChildren without arguments skips inactive objects, so their handlers
            // get no notification.
            foreach(var gameObject in scene.GetRootGameObjects())
            {
                foreach(var handler in gameObject.GetComponentsInChildren<ISceneEventHandler>())
                {
                    action(handler);
                }
            }
        }

        #endregion

        #region Load/Unload Action
        /// <summary>
        /// シーンの破棄
        /// </summary>
        IEnumerator UnloadSceneCoroutine(Scene scene, System.Action completeCallback)
        {
            // SceneDestroy runs on the handlers while the scene is still loaded, before the unload
            // starts.
            CallSceneDestroy(scene);

            // The name is read before unloading, so it is still available for the asset bundle
            // cleanup afterwards.
            var sceneName = scene.name;
            AsyncOperation op = SceneManager.UnloadSceneAsync(scene);
            while (!op.isDone)
            {
                yield return null;
            }
            // Build-included scenes skip this cleanup. For bundle scenes, all general voices are
            // unloaded and the scene bundle is released; for example, a scene named Battle frees
            // "scene/battle".
            if (!IncludeApkSceneNames.Contains(sceneName))
            {
                //アタッチしてるAudioClipを破棄
                AudioManager.Instance.UnloadAllGeneralVoice();
                OtogiAssetBundleManager.Instance.UnloadAssetBundle("scene/" + sceneName.ToLower());
            }

            // The callback runs only after both the unload and the cleanup, so a chained
            // OutGameBase unload or the Transition's next step starts after them.
            completeCallback?.Invoke();
        }

        /// <summary>
        /// シーンの作成
        /// </summary>
        IEnumerator LoadSceneCoroutine(string sceneName, System.Action completeCallback)
        {
            NowLoadingManager nowLoadingManager = NowLoadingManager.Instance;

            if (sceneName != UnityConstants.UnitySceneNames.Title)
            {
                nowLoadingManager.Aprilfool();
            }
            // The Aprilfool call above is skipped only for Title. The loading screen shown here at
            // SceneChange priority is hidden by CallSceneStart when a handler of the new scene
            // signals start.
            nowLoadingManager.Show(NowLoadingManager.Priority.SceneChange).Subscribe().AddTo(this);

            //! Apkの内部から読み込む
            if (IncludeApkSceneNames.Contains(sceneName))
            {
                //! シーンのロード
                var op = SceneManager.LoadSceneAsync(sceneName, LoadSceneMode.Additive);

                // Polls each frame until the additive load from the build is done.
                while (!op.isDone)
                {
                    yield return null;
                }
            }
            else
            {
                //! シーンのロード
                AssetBundleLoadOperation op = AssetBundleManager.LoadLevelAsync("scene/" + sceneName.ToLower(), LoadOptions.None, sceneName, true);

                // Bundle scenes load by name from the bundle "scene/" plus the lowercased name;
                // for example, Tower comes from "scene/tower". The load is polled each frame.
                while (!op.IsDone())
                {
                    yield return null;
                }

            }

            // Invoking the callback either chains the next load or tells the Transition that
            // loading has finished.
            completeCallback?.Invoke();
        }

        //! ロードルーチン
        void LoadScene(string sceneName, System.Action callback, bool includeOutGameScene)
        {
            // Example: a Next to HomeTop while OutGameBase is absent loads OutGameBase first, and
            // only its completion callback starts loading HomeTop. Both loads show the loading
            // screen.
            if (!SceneManager.GetSceneByName(UnityConstants.UnitySceneNames.OutGameBase).isLoaded && includeOutGameScene)
            {
                //! アウトゲームのメインメニューが開かれていない
                string outGameSceneName = UnityConstants.UnitySceneNames.OutGameBase;
                StartCoroutine(LoadSceneCoroutine(outGameSceneName, () =>
                {
                    StartCoroutine(LoadSceneCoroutine(sceneName, callback));
                }));
            }
            else
            {
                StartCoroutine(LoadSceneCoroutine(sceneName, callback));
            }
        }

        //! アンロードルーチン
        void UnloadScene(Scene scene, string nextSceneName, System.Action callback, bool unloadOutGameScene)
        {
            // OutGameBase is looked up before the main scene unloads. When it is loaded and the
            // request asks for it, it is unloaded after the main scene, and only then does the
            // callback reach the Transition.
            Scene outGameScene = SceneManager.GetSceneByName(UnityConstants.UnitySceneNames.OutGameBase);
            if (outGameScene.isLoaded && unloadOutGameScene)
            {
                //! アウトゲームのメインメニューが開かれている
                StartCoroutine(UnloadSceneCoroutine(scene, () =>
                {
                    StartCoroutine(UnloadSceneCoroutine(outGameScene, callback));
                }));
            }
            else
            {
                StartCoroutine(UnloadSceneCoroutine(scene, callback));
            }
        }

        #endregion
    }
}
