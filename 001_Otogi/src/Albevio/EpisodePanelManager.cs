/*
 * Coordinates the story collection screen: it switches between a list panel and a detail panel,
 * keeps the current selection IDs, and saves or restores screen state through a shared
 * EpisodeStack. On start, Initialize either pops the last saved state or shows the character list,
 * and the first panel to finish showing fires the scene-initialized signal exactly once. Before
 * the adventure or still scene is opened, the caller's EpisodeObject is pushed so that the next
 * Initialize in this scene can rebuild the same view.
 */
using System.Collections.Generic;

using UniRx;
using UnityEngine;

using DG.Tweening;
using Otogi;

namespace Albevio
{
    /// <summary>
    /// ストーリーコレクションのマネージャ
    /// </summary>
    public class EpisodePanelManager : SingletonMonoBehaviour<EpisodePanelManager>
    {
        [SerializeField] private EpisodePanelBase episodeCharaList;
        [SerializeField] private EpisodePanelBase episodeDetailList;
        [SerializeField] private ScenePlayWindow scenePlayWindow;
        [SerializeField] private SendGiftWindow sendGiftWindow;

        /// <summary>
        /// スキップチケットの数
        /// </summary>
        public int ticketCount { get; set; }

        /// <summary>
        /// Static, so the saved states outlive this component and survive the trip to another scene
        /// and back.
        /// </summary>
        private static EpisodeStack episodeStack;
        public EpisodeStack EpisodeStack
        {
            get
            {
                // Created lazily on first access; every instance and every later scene load shares
                // the same stack.
                if (episodeStack == null)
                {
                    episodeStack = new EpisodeStack();
                }

                return episodeStack;
            }
        }

        public enum ListType
        {
            None,
            Chara,
            Spirit,
            Scenario,
        }

        public enum PanelType
        {
            List,
            Detail
        }

        /// <summary>
        /// 編成パーティID
        /// </summary>
        public int CurrentRootId { get; set; }
        /// <summary>
        /// シナリオID
        /// </summary>
        public int CurrentScenarioId { get; set; }
        /// <summary>
        /// グループID（戻る用）
        /// </summary>
        public int CurrentGroupId { get; set; }
        /// <summary>
        /// ワールドID（戻る用）
        /// </summary>
        public int CurrentWorldId { get; set; }

        /// <summary>
        /// 編成パーティID
        /// </summary>
        public int CurrentSelectedRootId { get; set; }
        /// <summary>
        /// 「お気に入りのみ表示」か
        /// </summary>
        public bool CurrentSelectedFav { get; set; }

        /// <summary>
        /// Held only until a panel first emits; it is then set to null so later display changes do
        /// not signal the scene again.
        /// </summary>
        private Subject<Unit> sceneInitSubject;

        public void Initialize(Subject<Unit> onSceneInitialized)
        {
            sceneInitSubject = onSceneInitialized;

            // A non-empty stack means the scene was re-entered after a push, so the saved view
            // takes precedence over the default character list.
            if (this.EpisodeStack.HasStack())
            {
                RestoreDisplay();
            }
            else
            {
                UpdateDisplay(PanelType.List, ListType.Chara, false);
            }
        }

        /// <summary>
        /// 表示を更新する
        /// </summary>
        public void UpdateDisplay(PanelType panelType, ListType listType, bool isRestore = false)
        {
            // Each case hides the other panel before showing its own, so only one panel is
            // visible.
            switch (panelType)
            {
                case PanelType.List:
                    episodeDetailList.Hide();
                    episodeCharaList.OnShowAsObservable(listType)
                        .Subscribe(_ =>
                        {
                            if(sceneInitSubject != null)
                            {
                                sceneInitSubject.OnNext(Unit.Default);
                                sceneInitSubject.OnCompleted();
                                sceneInitSubject = null;
                            }
                        })
                        .AddTo(this);
                    break;
                case PanelType.Detail:
                    episodeCharaList.Hide();
                    // Tells the detail panel whether this show comes from a popped state: true
                    // from RestoreDisplay, false from the footer or scene start.
                    episodeDetailList.OnRestore(isRestore);
                    episodeDetailList.OnShowAsObservable(listType)
                        .Subscribe(_ =>
                        {
                            if (sceneInitSubject != null)
                            {
                                sceneInitSubject.OnNext(Unit.Default);
                                sceneInitSubject.OnCompleted();
                                sceneInitSubject = null;
                            }
                        })
                        .AddTo(this);
                    break;
            }
        }


        public void RestoreDisplay()
        {
            // Stack.Pop throws on an empty stack, so callers check HasStack first, as Initialize
            // and the footer's back button do.
            var obj = this.EpisodeStack.Pop();
            // Missing IDs become -1; for example, a still-scene snapshot with CurrentScenarioId
            // null restores CurrentScenarioId as -1.
            this.CurrentGroupId = obj.CurrentGroupId == null ? -1 : obj.CurrentGroupId.Value;
            this.CurrentWorldId = obj.CurrentWorldId == null ? -1 : obj.CurrentWorldId.Value;
            this.CurrentRootId = obj.CurrentRootId == null ? -1 : obj.CurrentRootId.Value;
            this.CurrentScenarioId = obj.CurrentScenarioId == null ? -1 : obj.CurrentScenarioId.Value;
            this.CurrentSelectedRootId = obj.CurrentSelectedRootId == null ? -1 : obj.CurrentSelectedRootId.Value;
            // A null favourite flag leaves the current flag untouched instead of forcing a
            // default.
            this.CurrentSelectedFav = obj.CurrentSelectedFav == null ? this.CurrentSelectedFav : obj.CurrentSelectedFav.Value;

            // The popped entry is gone from the stack, so pressing back again restores the entry
            // beneath it.
            UpdateDisplay(obj.PanelType, obj.ListType, true);
        }

        public void ShowWindow(ScenePlayWindow.Arguments args)
        {
            scenePlayWindow.Show(args);
        }

        public void ShowWindow(SendGiftWindow.Arguments args)
        {
            sendGiftWindow.Show(args);
        }

        /// <summary>
        /// アドベンチャーシーンを再生する
        /// </summary>
        /// <param name="sceneId">シナリオID</param>
        /// <param name="obj">戻り先の表示状態</param>
        public void TranslateAdventureScene(int sceneId, EpisodeObject obj)
        {
            // Pushed before the scene change so that, when the Episode scene loads again,
            // Initialize finds the stack non-empty and restores this view.
            this.EpisodeStack.Push(obj);
            var adventureArgs = new AdventureScene.Arguments(sceneId, UnityConstants.UnitySceneNames.Episode, null, null);
            SceneChanger.Instance.Next(UnityConstants.UnitySceneNames.Adventure, adventureArgs, new FadeTransition(FadeTransition.Control.Auto), false);
        }

        /// <summary>
        /// スチールシーンを再生する
        /// </summary>
        /// <param name="adultId">adultId</param>
        /// <param name="episodeObject">episodeObject</param>
        public void TranslateStilScene(int adultId, EpisodeObject episodeObject)
        {
            this.EpisodeStack.Push(episodeObject);
            var stillArgs = new StillScene.Arguments(adultId, UnityConstants.UnitySceneNames.Episode, null, null);
            SceneChanger.Instance.Next(UnityConstants.UnitySceneNames.Still, stillArgs, new FadeTransition(FadeTransition.Control.Auto), false);
        }


        /// <summary>
        /// 編成キャラの永続化
        /// </summary>
        /// <param name="rootId"></param>
        /// <param name="fav"></param>
        public void SetSelected(int rootId, bool fav)
        {
            // Stored on the manager so that the next EpisodeObject built by ScenePlayWindow
            // captures this selection.
            this.CurrentSelectedRootId = rootId;
            this.CurrentSelectedFav = fav;
        }
    }
}
