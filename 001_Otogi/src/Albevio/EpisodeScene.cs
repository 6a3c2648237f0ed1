/*
 * Scene entry for the story collection. On awake it reads optional arguments and sets up the
 * header and footer; on start it begins the BGM and hands the scene-initialized signal to
 * EpisodePanelManager. When arguments are given, the footer starts on their footer type and the
 * panel manager is then switched to the detail panel for their list type. Without arguments, the
 * character tab is used.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UniRx;
using Otogi;

namespace Albevio
{
    /// <summary>
    /// ストーリーコレクションシーン
    /// </summary>
    public class EpisodeScene : SceneBase
    {
        public class Arguments
        {
            public EpisodeSceneFooter.FooterType FooterType { get; private set; }
            public EpisodePanelManager.ListType ListType{ get; private set; }
            public Arguments(EpisodeSceneFooter.FooterType footerType, EpisodePanelManager.ListType listType)
            {
                this.FooterType = footerType;
                this.ListType = listType;
            }
        }

        [SerializeField] private EpisodeSceneFooter episodeSceneFooter;
        [SerializeField] private EpisodePanelManager episodePanelManager; // the scene's manager (scene data; EpisodePanelManager.Instance finds it)
        [SerializeField] private Sprite leftTopSprite;
        [SerializeField] private Sprite titleSprite;


        EpisodeScene.Arguments args = null;

        public override void SceneAwake(object context, object result, Transition transition)
        {
            // Null when the context is missing or of another type; later steps treat null as the
            // default character view.
            args = context as EpisodeScene.Arguments;

            //ヘッダの初期化
            InitializeHeader();

            //フッターの初期化
            InitializeFooter();
        }

        public override void SceneStart(Subject<Unit> onSceneInitialized)
        {
            // BGMを読み込んでから再生
            var bgmName = "vt_mypage";
            // Playback waits for the load to emit, while the rest of SceneStart runs without
            // waiting for the audio.
            AudioManager.Instance.LoadBGM(bgmName)
                .Subscribe(_ => 
                {
                    AudioManager.Instance.PlayBGM(bgmName);
                });
            EpisodePanelManager.Instance.Initialize(onSceneInitialized);

            // Runs after Initialize, so with arguments the detail panel is shown even over a
            // restored or default list view; whichever panel emits first completes the
            // scene-initialized signal.
            if (this.args != null)
            {
                EpisodePanelManager.Instance.UpdateDisplay(EpisodePanelManager.PanelType.Detail, this.args.ListType);
            }
        }

        /// <summary>
        /// ヘッダの初期化
        /// </summary>
        private void InitializeHeader()
        {
            OutGameHeader outGameHeader = OutGameHeader.Instance;
            outGameHeader.SetLeftTopButtonView(string.Empty, leftTopSprite);
            outGameHeader.SetTitle(string.Empty, titleSprite);

            // The top-left button always leaves for the home scene and does not touch the saved
            // episode states.
            outGameHeader.OnLeftTopButtonClick()
                .Subscribe(_ => SceneChanger.Instance.Next(UnityConstants.UnitySceneNames.HomeTop, null, new FadeTransition(FadeTransition.Control.Auto), true))
                .AddTo(this);
        }

        /// <summary>
        /// フッターの初期化
        /// </summary>
        private void InitializeFooter()
        {
            if(this.args != null)
            {
                this.episodeSceneFooter.Initialize(this, this.args.FooterType);
            }
            else
            {
                this.episodeSceneFooter.Initialize(this, EpisodeSceneFooter.FooterType.Chara);
            }
        }
    }
}
