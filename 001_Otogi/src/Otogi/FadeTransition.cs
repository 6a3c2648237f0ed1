/*
 * Runs a scene change behind a fade: Begin fades the screen out, and once the fade-out finishes,
 * the unload of the current scene and the load of the next one start side by side, each reporting
 * to a shared counter. When both have reported, Auto mode completes the transition, while Manual
 * mode sets Pause and waits for Resume to fade back in before completing.
 */
namespace Otogi
{
    /// <summary>
    /// フェードをかける状態遷移
    /// </summary>
    public class FadeTransition : Transition
    {
        public enum Control
        {
            Auto,   //! 自動で遷移
            Manual, //! 手動で遷移
        }

        public FadeTransition(Control ctrlType = Control.Auto)
        {
            ControlType = ctrlType;
            Pause = false;
        }

        public Control ControlType { get; private set; }
        public bool Pause { get; private set; }

        // 遷移開始
        public override void Begin()
        {
            // OnOut is passed as the fade-out callback, so the scene swap starts only after the
            // fade-out calls it.
            SceneFadePanel.Instance.FadeOut(OnOut);
        }

        /// <summary>
        /// 再生再開をおこなう
        /// </summary>
        public void Resume()
        {
            // Does nothing unless CompleteCount has paused a Manual transition, so an early or
            // repeated call has no effect.
            if(Pause)
            {
                SceneFadePanel.Instance.FadeIn(() => 
                {
                    OnComplete();   
                });
                Pause = false;
            }
        }

        // フェードアウト時の処理
        void OnOut()
        {
            StartUnloadScene(() => 
            {
                if (AfterStartUnloadScene != null)
                {
                    AfterStartUnloadScene(CompleteCount);
                }
                else
                {
                    CompleteCount();
                }
            });
            // The load starts without waiting for the unload; when BeforeStartLoadScene is set,
            // the load begins only once the hook invokes the continuation it receives.
            if (BeforeStartLoadScene != null)
            {
                BeforeStartLoadScene(() =>
                {
                    StartLoadScene(CompleteCount);
                });
            }
            else
            {
                StartLoadScene(CompleteCount);
            }
        }

        int completeCounter;
        // 遷移完了時のカウントアップ
        void CompleteCount()
        {
            completeCounter++;
            // Both the unload chain and the load each call this once, in either order: the first
            // report brings the counter to 1 and the second brings it to 2, which triggers
            // completion or the pause.
            if (2 <= completeCounter)
            {
                if (FadeTransition.Control.Auto == ControlType)
                {
                    OnComplete();
                }
                else
                {
                    Pause = true;
                }
            }
        }

        // シーン開始イベント時処理
        public override void OnScenStartFinished()
        {
            SceneFadePanel.Instance.FadeIn(() => 
            {
                
            });
        }
    }
}
