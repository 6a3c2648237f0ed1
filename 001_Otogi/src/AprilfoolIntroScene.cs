/*
 * Plays a two-stage intro. SceneAwake hides the shared header, stops background music, shows only
 * the intro object and sets both objects' audio volume to the sound-effect volume. SceneStart
 * reports initialization at once. When the intro animator's end-wait observable emits, it swaps to
 * the loop object and a blinking button whose click loads the game scene with a fade.
 */
using Otogi;
using Albevio;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using Otogi.ApiClients;
using DG.Tweening;

public class AprilfoolIntroScene : SceneBase
{
    [SerializeField]
    private GameObject sceneIn;
    [SerializeField]
    private GameObject sceneLoop;
    [SerializeField]
    private Button pushCosette;

    public override void SceneAwake(object context, object result, Transition transition)
    {
        SingletonMonoBehaviour<OutGameHeader>.Instance.gameObject.SetActive(false);

        sceneIn.SetActive(true);
        sceneLoop.SetActive(false);
        pushCosette.gameObject.SetActive(false);

        SingletonMonoBehaviour<AudioManager>.Instance.StopBGM();
        sceneIn.GetComponent<AudioSource>().volume = Global.AudioMng.SE.volume;
        sceneLoop.GetComponent<AudioSource>().volume = Global.AudioMng.SE.volume;
    }

    public override void SceneStart(Subject<Unit> onSceneInitialized)
    {
        onSceneInitialized.OnNext(Unit.Default);
        onSceneInitialized.OnCompleted();

        sceneIn.GetComponent<Animator>().WaitEndAnimationObservable(1f).Subscribe(_ =>
        {
            sceneLoop.SetActive(true);
            sceneIn.SetActive(false);
            pushCosette.gameObject.SetActive(true);

            // A loop count of -1 with Yoyo fades the image to transparent and back again without
            // end.
            pushCosette.GetComponent<Image>().DOFade(0f, 1f).SetLoops(-1, LoopType.Yoyo);

            pushCosette.OnClickAsObservableWithEffect().Subscribe(__ =>
            {
                SceneChanger.Instance.Next(UnityConstants.UnitySceneNames.GameScene, null, new FadeTransition());
            });
        });
    }
}
