using System;

namespace Otogi
{
    /// <summary>
    /// シーンの状態遷移
    /// </summary>
    public abstract class Transition
    {
        //! シーンの読み込みを開始する直前に実行する処理を登録する
        public Action<System.Action> BeforeStartLoadScene;

        //! シーンを開始させる処理 と onComplete
        public Action<System.Action> StartLoadScene;

        //! シーンを破棄する処理 と onComplete
        public Action<System.Action> StartUnloadScene;

        //! シーンを破棄した直後に実行する処理を登録する
        public Action<System.Action> AfterStartUnloadScene;

        //! 開始への遷移完了
        public Action OnComplete;

        //! 遷移開始
        public abstract void Begin();

        //! シーン開始イベント時処理
        public abstract void OnScenStartFinished();
    }
}
