/*
 * Swaps scenes with no fade, and LoadType chooses the order of unloading the current scene and
 * loading the next one. Each side goes through a helper that runs the optional
 * AfterStartUnloadScene or BeforeStartLoadScene hook and passes the continuation to it. Parallel
 * starts both sides at once and counts their completions, while First and Later chain one side
 * after the other and then call OnComplete directly.
 */
using System;

namespace Otogi
{
    /// <summary>
    /// すぐに遷移させる
    /// </summary>
    public class ImmediateTransition : Transition
    {
        //! 読み込み方法
        public enum LoadType
        {
            //! 次画面の読み込みを先に行う
            First,
            //! 次画面の読み込みを後に行う
            Later,
            //! 現在と次の画面を同時に読み込む
            Parallel,
        }

        // 状態遷移完了判定カウンター
        int completeCounter;
        // 状態遷移完了判定カウンターの加算
        void CompleteCount()
        {
            // Only the Parallel path uses this counter, so the second report completes the
            // transition no matter which side finishes first.
            completeCounter++;
            if (2 <= completeCounter)
            {
                OnComplete();
            }
        }

        // 読み込みに関する設定
        LoadType loadType;

        //! 即遷移
        public ImmediateTransition(LoadType type = LoadType.Parallel)
        {
            loadType = type;
        }

        //! 遷移の開始
        public override void Begin()
        {
            if (LoadType.Parallel == loadType)
            {
                StartUnloadSceneInternal(CompleteCount);
                StartLoadSceneInternal(CompleteCount);
            }
            else if (LoadType.First == loadType)
            {
                // With First, the unload starts only after the load, including its
                // BeforeStartLoadScene hook, has called back.
                StartLoadSceneInternal(() =>
                {
                    StartUnloadSceneInternal(OnComplete);
                });
            }
            else if (LoadType.Later == loadType)
            {
                // With Later, the order is reversed: the load waits for the unload and its
                // AfterStartUnloadScene hook.
                StartUnloadSceneInternal(() =>
                {
                    StartLoadSceneInternal(OnComplete);
                });
            }
        }

        // シーンの読み込み開始
        void StartUnloadSceneInternal(System.Action onComplete)
        {
            //! シーンの破棄開始
            StartUnloadScene(() =>
            {
                //! シーン破棄が終わった後のハンドル
                if (AfterStartUnloadScene != null)
                {
                    // When this hook is set, it takes over the continuation, and the chain moves
                    // on only if the hook invokes it.
                    AfterStartUnloadScene(onComplete);
                }
                else
                {
                    onComplete?.Invoke();
                }
            });
        }

        /// <summary>
        /// Works like StartUnloadSceneInternal, except that its hook runs before the load starts
        /// rather than inside the unload's callback.
        /// </summary>
        void StartLoadSceneInternal(System.Action onComplete)
        {
            //! シーンの生成開始前ハンドル
            if (BeforeStartLoadScene != null)
            {
                BeforeStartLoadScene(() =>
                {
                    StartLoadScene(onComplete);
                });
            }
            else
            {
                StartLoadScene(onComplete);
            }
        }

        //! シーン開始時イベント処理
        public override void OnScenStartFinished()
        {

        }
    }
}
