/*
 * Wires Unity UI buttons to callbacks through one scene-persistent manager that is created on
 * first access to Instance. Each Set or Replace method looks up the Button on the given object,
 * adds an onClick listener that runs the caller's action and plays a sound effect through
 * Global.AudioMng, and can then disable the Button for a while. The timed variants re-enable it
 * through the Wait coroutine, which runs on this manager. The locking variants instead hand the
 * action a callback that re-enables it. SetClickEffect adds a press-shrink animation through an
 * EventTrigger, and RemoveAction removes both the listeners and that trigger.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ButtonManager : MonoBehaviour
{
    #region
    // 싱글톤
    private static ButtonManager _instance;

    /// <summary>
    /// Only this getter assigns _instance; when it is null, a new GameObject carrying the component
    /// is made and kept across scene loads by Awake.
    /// </summary>
    public static ButtonManager Instance
    {
        get
        {
            if (_instance == null)
            {
                //new 로 객체 생성 후 해당 객체에 컴포넌트 추가
                GameObject container = new GameObject("ButtonManager");
                _instance = container.AddComponent<ButtonManager>();
            }

            return _instance;
        }
    }
    #endregion

    /// <summary>
    /// Pairs a sound-effect name with a callback; both can be changed after construction.
    /// </summary>
    public class Data // 효과음 , 함수 호출 데이터
    {
        private string _audio;
        private Action _ac;

        public string Audio
        {
            get { return _audio; }
            set { _audio = value; }
        }
        public Action Ac
        {
            get { return _ac; }
            set { _ac = value; }
        }

        public Data(string audio, Action ac)
        {
            _audio = audio;
            _ac = ac;
        }
    }

    public class ApiResponse<TData>
    {
        public bool IsSuccess { get; set; }
        public string RawData { get; set; }
        public TData Data { get; set; }
        public Exception Exception { get; set; }
        public int StatusCode { get; set; }
    }

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }
  

    // 트리거 이벤트
    void EventTriggerAddListener(EventTriggerType type, List<EventTrigger.Entry> list, Action callBack)
    {
        EventTrigger.Entry entry = new EventTrigger.Entry();
        entry.eventID = type;
        entry.callback.AddListener((eventData) => callBack());
        list.Add(entry);
    }

    // 클릭 시 사이즈 변환
    void SetClickEffect(Button btn)
    {
        // Any existing EventTrigger counts as the effect already being present, so calling again,
        // as the Replace methods do, adds no second pair of tween entries.
        if (btn.gameObject.GetComponent<EventTrigger>())
        {
            return;
        }

        List<EventTrigger.Entry> triggers = btn.gameObject.AddComponent<EventTrigger>().triggers;
        
        // The scale is captured once, at setup, and both tweens use it; with a scale of (1,1,1),
        // pressing tweens to (0.9,0.9,0.9) over 0.1 s and releasing returns to (1,1,1).
        Vector3 size = btn.transform.localScale;

        EventTriggerAddListener(EventTriggerType.PointerDown, triggers, () =>
        {
            btn.transform.DOScale(size * 0.9f,0.1f);
        });

        EventTriggerAddListener(EventTriggerType.PointerUp, triggers, () =>
        {
         
            btn.transform.DOScale(size, 0.1f);
        });
    }

    // 클릭 시 사이즈 변환 없음 
    public void SetNonEffectAction(GameObject obj, float time, Action ac, string clipName = "click_02")
    {
        Button btn = obj.GetComponent<Button>();

        btn.onClick.AddListener(() =>
        {
            // The action runs before the sound and the lock, so if it throws, the button is not
            // disabled and no sound plays.
            ac();

            // Unlike the other methods, a null or empty clip name here skips the sound instead of
            // passing it to PlaySE.
            if (!string.IsNullOrEmpty(clipName))
            {
                Global.AudioMng.PlaySE(clipName);
            }

            if (time <= 0) return;

            // Disabling the Button component stops further onClick calls until Wait sets it back
            // to enabled after time seconds.
            btn.enabled = false;
            StartCoroutine(Wait(btn,time));
        });
    }

    // 클릭 시 사이즈 변환 없음 액션 대체
    public void ReplaceNonEffectAction(GameObject obj, float time, Action ac, string clipName = "click_02")
    {
        Button btn = obj.GetComponent<Button>();

        // Only listeners added in code are cleared; the click effect is kept, because its
        // EventTrigger is separate from onClick.
        btn.onClick.RemoveAllListeners(); //액션 초기화

        btn.onClick.AddListener(() =>
        {
            ac();
            Global.AudioMng.PlaySE(clipName);

            if (time <= 0) return;

            btn.enabled = false;

            StartCoroutine(Wait(btn, time));
        });
    }

   

    // 클릭 시 사이즈 변환 있음
    public void SetAction(GameObject obj, float time, Action ac, string clipName = "click_02")
    {
        Button btn = obj.GetComponent<Button>();

        SetClickEffect(btn);
        
        btn.onClick.AddListener(() =>
        {
            ac();
            Global.AudioMng.PlaySE(clipName);
            
            if (time <= 0) return;

            btn.enabled = false;
            StartCoroutine(Wait(btn,time));
        });
    }

    // 버튼 누를 시 컴포넌트를 비활성화 시킨 뒤 action이 끝나면 다시 활성화 시킴
    // 클릭 시 사이즈 변환 없음
    public void SetLockingNonEffectAction(GameObject buttonObject, Action<Action> ac, string clipName = "click_02")
    {
        var buttonComponent = buttonObject.GetComponent<Button>();
        // The caller decides when the button works again by invoking this, for example when an
        // asynchronous step finishes; if it is never called, the button stays disabled.
        Action unlock = () => buttonComponent.enabled = true;
        
        buttonComponent.onClick.AddListener(() =>
        {
            buttonComponent.enabled = false;
            Global.AudioMng.PlaySE(clipName);
            
            // Only an exception thrown synchronously by ac is caught; it is swallowed and the
            // button is unlocked so it does not stay stuck.
            try
            {
                ac(unlock);
            }
            catch
            {
                unlock();
            }
        });
    }

    // 버튼 누를 시 컴포넌트를 비활성화 시킨 뒤 action이 끝나면 다시 활성화 시킴
    // 클릭 시 사이즈 변환 있음
    public void SetLockingAction(GameObject buttonObject, Action<Action> ac, string clipName = "click_02")
    {
        var buttonComponent = buttonObject.GetComponent<Button>();
        SetClickEffect(buttonComponent);
        Action unlock = () => buttonComponent.enabled = true;
        
        buttonComponent.onClick.AddListener(() =>
        {
            buttonComponent.enabled = false;
            Global.AudioMng.PlaySE(clipName);
            
            try
            {
                ac(unlock);
            }
            catch
            {
                unlock();
            }
        });
    }
    
    // 버튼 누를 시 컴포넌트를 비활성화 시킨 뒤 action이 끝나면 다시 활성화 시킴
    // 클릭 시 사이즈 변환 있음, action 대체
    public void ReplaceLockingAction(GameObject buttonObject, Action<Action> ac, string clipName = "click_02")
    {
        var buttonComponent = buttonObject.GetComponent<Button>();
        // Clearing before SetClickEffect replaces the click behaviour while any existing shrink
        // effect stays in place.
        buttonComponent.onClick.RemoveAllListeners();
        SetClickEffect(buttonComponent);
        Action unlock = () => buttonComponent.enabled = true;

        buttonComponent.onClick.AddListener(() =>
        {
            buttonComponent.enabled = false;
            Global.AudioMng.PlaySE(clipName);
            
            try
            {
                ac(unlock);
            }
            catch
            {
                unlock();
            }
        });
    }

    public void SetOpenTabAction(GameObject obj,float time,string url)
    {
        if (string.IsNullOrEmpty(url))
        {
            return;
        }

        Button btn = obj.GetComponent<Button>();
        SetClickEffect(btn);

        // SetClickEffect has normally just added a trigger, so this entry is appended alongside
        // the shrink tweens.
        EventTrigger trigger = obj.GetComponent<EventTrigger>();
        if (trigger == null)
        {
            trigger = obj.AddComponent<EventTrigger>();
        }
        
        List<EventTrigger.Entry> triggers = trigger.triggers;

        EventTriggerAddListener(EventTriggerType.PointerDown, triggers, () =>
        {
            if (Application.platform != RuntimePlatform.WebGLPlayer)
            {
                Debug.Log("Redirect to " + url);
            }
        });

        if (time <= 0) return;

        btn.enabled = false;
        StartCoroutine(Wait(btn, time));
    }

    public void RemoveAction(GameObject obj)
    {
        Button btn = obj.GetComponent<Button>();

        if (btn != null)
        {
            btn.onClick.RemoveAllListeners();
        }

        EventTrigger trigger = obj.GetComponent<EventTrigger>();
        if (trigger)
        {
            // Unity destroys the component at the end of the frame, so a set-up call made in the
            // same frame still finds this trigger and skips adding the click effect.
            Destroy(trigger);
        }
    }

    private IEnumerator Wait(Button btn,float time)
    {
        yield return new WaitForSeconds(time);
        // The null check also covers a Button destroyed during the wait, because Unity objects
        // compare equal to null once destroyed.
        if (btn != null) btn.enabled = true;
    }
}
