/*
 * Plays one adventure scene by id, then moves to the scene named in its arguments. SceneAwake
 * stores the arguments before SceneStart reads them. When no Arguments are passed, the player
 * never starts and no scene change follows.
 */
using UniRx;
using UnityEngine;

namespace Otogi
{
    /// <summary>
    /// 成人向けのシーン(スチル)を再生し、終わったら指定されたシーンへ進む
    /// </summary>
    public class StillScene : SceneBase
    {
        public class Arguments
        {
            public int SceneId { get; private set; }
            public string NextSceneName { get; private set; }
            public object NextSceneContext { get; private set; }
            public Transition NextSceneTransition { get; private set; }

            public Arguments(int sceneId, string nextSceneName, object nextSceneContext, Transition nextSceneTransition)
            {
                SceneId = sceneId;
                NextSceneName = nextSceneName;
                NextSceneContext = nextSceneContext;
                NextSceneTransition = nextSceneTransition;
            }
        }

        [SerializeField] private AdventurePlayer player;

        private Arguments arguments;

        public override void SceneAwake(object context, object result, Transition transition)
        {
            // The "as" cast leaves arguments null when the context is absent or of another type.
            // SceneStart then returns right after the base call.
            arguments = context as Arguments;
            base.SceneAwake(context, result, transition);
        }

        public override void SceneStart(Subject<Unit> onSceneInitialized)
        {
            base.SceneStart(onSceneInitialized);
            if (arguments == null)
            {
                return;
            }
            // Each value from Play calls Next with the stored name, context and transition. A null
            // transition becomes an automatic fade. AddTo disposes the subscription when this
            // component is destroyed.
            player.Play(arguments.SceneId)
                .Subscribe(_ => SceneChanger.Instance.Next(arguments.NextSceneName, arguments.NextSceneContext,
                    arguments.NextSceneTransition ?? new FadeTransition(FadeTransition.Control.Auto), false))
                .AddTo(this);
        }
    }
}
