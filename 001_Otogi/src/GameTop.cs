/*
 * Runs the title screen. Awake makes hidden copies of the intro and loop effects under the effects
 * parent and shows the intro. Once the intro animator has played through, the start button, its
 * blinking image and the loop effect appear. Start fades a black filter from opaque to clear.
 * Pressing start turns the filter back on, hides the button and image, fades to black and then
 * loads GameScene.
 */
using System;
using System.Collections;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using DG.Tweening;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameTop : MonoBehaviour {
    [SerializeField]
    private GameObject filter;
    [SerializeField]
    private Button startButton;
    [SerializeField]
    private Image startImage;
    [Header("Effect")]
    [SerializeField]
    private Transform effects;
    [SerializeField]
    private GameObject titleInEffectObject;
    [SerializeField]
    private GameObject titleLoopEffectObject;
    private GameObject titleInEffect;
    private GameObject titleLoopEffect;
    

    void Awake()
    {
        this.startButton.GetComponent<Button>()
            .OnClickAsObservable()
            .Subscribe(_ => {
                // The filter must be reactivated here because FadeOut deactivates it when its fade
                // ends.
                this.filter.SetActive(true);
                this.startButton.gameObject.SetActive(false);
                this.startImage.gameObject.SetActive(false);
                StartCoroutine(this.FadeIn());
            }).AddTo(this);
        // The copies are kept inactive while they are parented under effects and placed at the
        // origin with 0.9 scale, and only the intro copy is activated afterwards.
        this.titleInEffect = GameObject.Instantiate(this.titleInEffectObject);
        this.titleLoopEffect = GameObject.Instantiate(this.titleLoopEffectObject);
        this.titleInEffect.SetActive(false);
        this.titleLoopEffect.SetActive(false);
        this.titleInEffect.transform.SetParent(this.effects);
        this.titleLoopEffect.transform.SetParent(this.effects);
        this.titleInEffect.transform.localPosition = new Vector3(0, 0, 0f);
        this.titleInEffect.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
        this.titleLoopEffect.transform.localPosition = new Vector3(0, 0, 0f);
        this.titleLoopEffect.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
        this.titleInEffect.SetActive(true);
        
        // Fades the start image's alpha to 0 over one second and back, looping without end.
        this.startImage.DOFade(0, 1).SetLoops(-1, DG.Tweening.LoopType.Yoyo);
        
        // A time of 1 waits until layer 0's normalized time passes 1, meaning one full play of the
        // current state; the coroutine starts only when the Subscribe below runs.
        var titleInObservable = WaitEndAnimationObservable(this.titleInEffect.GetComponent<Animator>(), 1f);
        titleInObservable.Subscribe(_ => {
                this.titleInEffect.SetActive(false);
                this.startButton.gameObject.SetActive(true);
                this.startImage.gameObject.SetActive(true);
                this.titleLoopEffect.SetActive(true);
            }).AddTo(this);
    }
    
    void Start()
    {
        StartCoroutine(this.FadeOut());
    }
    
    private IEnumerator FadeOut()
    {
        // Alpha drops by 0.02 per frame, so the fade takes about 50 frames, roughly 0.8 seconds at
        // 60 fps, and depends on frame rate.
        var alpha = 1f;
    
        while (alpha >= 0f)
        {
            alpha -= 0.02f;
            filter.GetComponent<Image>().color = new Color(0f, 0f, 0f, alpha);         
            yield return null;
        }
    
        // Deactivating the filter at the end stops it from drawing over the title.
        filter.SetActive(false);
    }
    
    // フェードイン
    private IEnumerator FadeIn()
    {
        var alpha = 0f;
    
        while (alpha < 1f)
        {
            alpha += 0.02f;
            filter.GetComponent<Image>().color = new Color(0f, 0f, 0f, alpha);
            yield return null;
        }
        // The scene loads only after alpha reaches 1, so the screen is fully black at the switch.
        SceneManager.LoadScene("GameScene");
    }
    
    void SetClickEvent(GameObject obj, AudioSource audioSource) {
        // Returns early when an EventTrigger is already present, so repeated calls never stack
        // extra sound listeners.
        if (obj.gameObject.GetComponent<EventTrigger>()) {
            return;
        }
        var eventTrigger = obj.gameObject.AddComponent<EventTrigger>();
        var triggers = eventTrigger.triggers;
        this.EventTriggerAddListener(EventTriggerType.PointerUp, triggers, () => {
            audioSource.Play();
        });
    }
    void EventTriggerAddListener(EventTriggerType type, List<EventTrigger.Entry> list, System.Action callBack) {
        var entry = new EventTrigger.Entry();
        entry.eventID = type;
        entry.callback.AddListener((eventData) => {
            callBack.Invoke();
        });
        list.Add(entry);
    }

    // アニメーション終了の検知
    private static IEnumerator WaitEndAnimationEnumerable(Animator animator, float time)
    {
        // Waits one frame before the first state read, then reads layer 0 once per frame until
        // normalizedTime exceeds time or the animator is destroyed.
        yield return null;
        var info = animator.GetCurrentAnimatorStateInfo(0);
        while (info.normalizedTime <= time)
        {
            // A destroyed Animator compares as false in Unity, so the wait ends instead of reading
            // from a dead object.
            if (!animator) break;
            info = animator.GetCurrentAnimatorStateInfo(0);

            yield return null;
        }
    }

    private static IObservable<Unit> WaitEndAnimationObservable(Animator animator, float time)
    {
        // UniRx's ToObservable runs the coroutine when subscribed and emits a single Unit when it
        // finishes.
        return WaitEndAnimationEnumerable(animator, time).ToObservable();
    }
}
