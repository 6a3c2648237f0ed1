// Stand-in for UnityEngine.EventSystems (not Unity): pointer handler interfaces and EventTrigger.
// There is no input device: the host taps an object with UnityEngine.StandIn.Pointer.Tap.
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.EventSystems
{
    public class BaseEventData { }

    public class PointerEventData : BaseEventData { }

    public interface IEventSystemHandler { }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData eventData); }
    public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }

    public enum EventTriggerType { PointerEnter, PointerExit, PointerDown, PointerUp, PointerClick }

    /// <summary>Runs the callbacks of its entries for the pointer events it receives.</summary>
    public class EventTrigger : MonoBehaviour, IPointerClickHandler, IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler
    {
        [Serializable]
        public class TriggerEvent : UnityEvent<BaseEventData> { }

        [Serializable]
        public class Entry
        {
            public EventTriggerType eventID = EventTriggerType.PointerClick;
            public TriggerEvent callback = new TriggerEvent();
        }

        [SerializeField] private List<Entry> m_Delegates = new List<Entry>();

        public List<Entry> triggers { get => m_Delegates; set => m_Delegates = value; }

        private void Execute(EventTriggerType id, BaseEventData data)
        {
            foreach (var e in m_Delegates.ToArray()) if (e.eventID == id) e.callback.Invoke(data);
        }

        public void OnPointerClick(PointerEventData eventData) => Execute(EventTriggerType.PointerClick, eventData);
        public void OnPointerDown(PointerEventData eventData) => Execute(EventTriggerType.PointerDown, eventData);
        public void OnPointerUp(PointerEventData eventData) => Execute(EventTriggerType.PointerUp, eventData);
        public void OnPointerEnter(PointerEventData eventData) => Execute(EventTriggerType.PointerEnter, eventData);
        public void OnPointerExit(PointerEventData eventData) => Execute(EventTriggerType.PointerExit, eventData);
    }
}

namespace UnityEngine.StandIn
{
    /// <summary>The host's finger: a tap is pointer enter, down, up, click and exit (as a touch is) on the enabled
    /// handlers of an active object; Input sees the mouse button pressed and released in that frame, as a touch is.</summary>
    public static class Pointer
    {
        public static void Tap(GameObject target)
        {
            if (target == null || !target.activeInHierarchy) return;
            Keys.Click(Input.mousePosition);
            var data = new PointerEventData();
            foreach (var h in Handlers<IPointerEnterHandler>(target)) h.OnPointerEnter(data);
            foreach (var h in Handlers<IPointerDownHandler>(target)) h.OnPointerDown(data);
            foreach (var h in Handlers<IPointerUpHandler>(target)) h.OnPointerUp(data);
            foreach (var h in Handlers<IPointerClickHandler>(target)) h.OnPointerClick(data);
            foreach (var h in Handlers<IPointerExitHandler>(target)) h.OnPointerExit(data);
        }

        private static IEnumerable<T> Handlers<T>(GameObject target)
        {
            foreach (var h in target.GetComponents<T>())
                if (!(h is Behaviour b) || b.isActiveAndEnabled) yield return h;
        }
    }
}
