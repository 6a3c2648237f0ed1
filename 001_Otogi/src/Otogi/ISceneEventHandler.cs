using UniRx;

namespace Otogi
{
    /// <summary>
    /// シーンの開始・終了をSceneChangerから受け取る
    /// </summary>
    public interface ISceneEventHandler
    {
        //! シーンが読み込まれた (context: 次シーンへの引継ぎ情報, result: 終了したシーンからの戻り値)
        void SceneAwake(object context, object result, Transition transition);

        //! シーンの開始 初期化が終わったらonSceneInitializedへ通知する
        void SceneStart(Subject<Unit> onSceneInitialized);

        //! シーンの破棄の直前
        void SceneDestroy();
    }
}
