/*
 * Confirmation window shown before playing an episode. It offers cancel, play-from-start, and a
 * still-image button whose look and target depend on the adult ID and the app build. Play and
 * still both build an EpisodeObject from the manager's current selection and hand it to the
 * manager, which saves it and changes scene, so the episode scene can rebuild the same detail view
 * when it loads again. Show expects ScenePlayWindow.Arguments, since it reads their fields
 * straight away.
 */
using System.Linq;

using UnityEngine;
using UnityEngine.UI;

using UniRx;
using System;
using Otogi;

namespace Albevio
{
    public class ScenePlayWindow : Window
    {
        /// <summary>
        /// RootId is not set by the constructor; SceneId drives the adventure, AdultId the still
        /// button, and ListType the restored list.
        /// </summary>
        public class Arguments : Window.Arguments
        {
            public int RootId { get; set; }
            public int SceneId { get; set; }

            public int AdultId { get; set; }

            public EpisodePanelManager.ListType ListType { get; set; }

            public Arguments(int sceneId, int adultId, EpisodePanelManager.ListType listType)
            {
                this.SceneId = sceneId;
                this.AdultId = adultId;
                this.ListType = listType;
            }
        }

        [SerializeField] private Button cancel;
        [SerializeField] private Button first;
        [SerializeField] private Button cross;
        [SerializeField] private Image crossButtonImage;
        /// <summary>
        /// Sprites swapped into crossButtonImage: the default one for adult stills, the store one
        /// for other builds, and the no-ero one for listed IDs.
        /// </summary>
        [SerializeField] private Sprite crossButtonSprite;
        [SerializeField] private Sprite goGamesStoreButtonSprite;

        [SerializeField] private Sprite noEroStillButtonSprite;

        public override void Show(Window.Arguments args = null)
        {
            // Disposes the previous Show's subscriptions first, so reopening the window does not
            // stack extra click handlers.
            this.autoDisposable.Clear();

            base.Show(args);
            var data = args as Arguments;

            // Take(1) ends the subscription after one press, so a double tap cannot close twice.
            this.cancel.OnClickAsObservableWithEffect()
                .Take(1)
                .Subscribe(_ =>
                {
                    Close();
                })
                .AddTo(this.autoDisposable);

            // The saved state points at the detail panel with this scenario; group and world IDs
            // stay null and so restore as -1.
            this.first.OnClickAsObservableWithEffect()
                .Take(1)
                .Subscribe(__ =>
                {
                    //エピソードスタックコマンドを生成する
                    EpisodeObject obj = new EpisodeObject()
                    {
                        PanelType = EpisodePanelManager.PanelType.Detail,
                        ListType = data.ListType,
                        CurrentRootId = EpisodePanelManager.Instance.CurrentRootId,
                        CurrentScenarioId = data.SceneId,
                        CurrentSelectedRootId = EpisodePanelManager.Instance.CurrentSelectedRootId,
                        CurrentSelectedFav = EpisodePanelManager.Instance.CurrentSelectedFav,
                    };

                    // The manager pushes obj and starts the adventure scene with a fade.
                    EpisodePanelManager.Instance.TranslateAdventureScene(data.SceneId, obj);
                })
                .AddTo(this.autoDisposable);

            // NoEro画像IDの場合
            if (Constant.NO_ERO_STILL_IDS.Contains(data.AdultId))
            {
                //全年齢版のスチルボタン
                cross.gameObject.SetActive(true);

                //ボタン画像
                crossButtonImage.sprite = noEroStillButtonSprite;

                // No-ero still IDs always show the button; ThrottleFirst lets one press through
                // per second and keeps listening, and the saved state carries no scenario ID.
                this.cross.OnClickAsObservableWithEffect()
                    .ThrottleFirst(TimeSpan.FromSeconds(1))
                    .Subscribe(_ =>
                    {
                        //エピソードスタックコマンドを生成する
                        EpisodeObject obj = new EpisodeObject()
                        {
                            PanelType = EpisodePanelManager.PanelType.Detail,
                            ListType = data.ListType,
                            CurrentRootId = EpisodePanelManager.Instance.CurrentRootId,
                            CurrentScenarioId = null,
                            CurrentSelectedRootId = EpisodePanelManager.Instance.CurrentSelectedRootId,
                            CurrentSelectedFav = EpisodePanelManager.Instance.CurrentSelectedFav,
                        };

                        //スチルへの切り替え
                        EpisodePanelManager.Instance.TranslateStilScene(data.AdultId, obj);
                    })
                    .AddTo(this.autoDisposable);
            }
            else
            {
                // 通常画像スチルボタン
                if (!EnvironmentManager.Instance.IsAdultApplication)
                {
                    //全年齢版のスチルボタン
                    crossButtonImage.sprite = goGamesStoreButtonSprite;

                    //OnClick.Invokeで呼び出される
                    cross.onClick.RemoveAllListeners();

                    // ストーリーは非活性
                    if (data.AdultId == 0)
                    {
                        // AdultId 0 hides the button; any other value shows it.
                        cross.gameObject.SetActive(false);
                    }
                    else
                    {
                        cross.gameObject.SetActive(true);
                    }

                    this.cross.OnClickAsObservableWithEffect(TimeSpan.FromSeconds(1))
                        .Subscribe(_ =>
                        {
                            switch (EnvironmentManager.Instance.Platform)
                            {
                                default:
                                    break;
                            }
                        })
                        .AddTo(this.autoDisposable);

                    // Returning here skips the adult still sprite and scene wiring below in builds
                    // that are not the adult application.
                    return;
                }


                //アダルトスチル
                crossButtonImage.sprite = this.crossButtonSprite;

                //OnClick.Invokeで呼び出される
                cross.onClick.RemoveAllListeners();

                //ストーリーが活性
                if (data.AdultId == 0)
                {
                    this.cross.gameObject.SetActive(false);
                }
                else
                {
                    // For a nonzero AdultId the button is shown and, below, wired with Take(1) to
                    // open the still scene once per Show, saving a state with no scenario ID.
                    this.cross.gameObject.SetActive(true);
                }

                //スチルへのリスナーを引き直す
                this.cross.OnClickAsObservableWithEffect(TimeSpan.FromSeconds(1))
                    .Take(1)
                    .Subscribe(_ =>
                    {
                        //エピソードスタックコマンドを生成する
                        EpisodeObject obj = new EpisodeObject()
                        {
                            PanelType = EpisodePanelManager.PanelType.Detail,
                            ListType = data.ListType,
                            CurrentRootId = EpisodePanelManager.Instance.CurrentRootId,
                            CurrentScenarioId = null,
                            CurrentSelectedRootId = EpisodePanelManager.Instance.CurrentSelectedRootId,
                            CurrentSelectedFav = EpisodePanelManager.Instance.CurrentSelectedFav,
                        };

                        //スチルへの切り替え
                        EpisodePanelManager.Instance.TranslateStilScene(data.AdultId, obj);
                    })
                    .AddTo(this.autoDisposable);
            }
        }
    }
}
