/*
 * Base for each scene's root script, receiving SceneChanger's awake, start and destroy calls. By
 * default it reports initialisation at once. Scenes that load data override SceneStart and call
 * this base only after loading is done.
 */
using UniRx;
using UnityEngine;

namespace Otogi
{
    /// <summary>
    /// シーンのルートに置くスクリプトの基底 SceneChangerからの通知を受ける
    /// </summary>
    public abstract class SceneBase : MonoBehaviour, ISceneEventHandler
    {
        public virtual void SceneAwake(object context, object result, Transition transition)
        {
        }

        //! 初期化することのないシーンはすぐに初期化完了を通知する
        public virtual void SceneStart(Subject<Unit> onSceneInitialized)
        {
            // One value followed by completion is the whole initialisation signal.
            onSceneInitialized.OnNext(Unit.Default);
            onSceneInitialized.OnCompleted();
        }

        //! シーンが破棄される前に走っているコルーチンを止める
        public virtual void SceneDestroy()
        {
            StopAllCoroutines();
        }

        //! シーンから始めたときも SceneChanger を生成する (最初の使用で生成される)
        protected virtual void Start()
        {
            SceneChanger.CreateInstance();
        }
    }
}
