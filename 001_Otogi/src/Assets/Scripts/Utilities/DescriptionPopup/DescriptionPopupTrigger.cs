/*
 * Shows a DescriptionPopup while the pointer is held on this object. Pointer down optionally
 * refreshes the popup's data, activates it and scales it up from zero. Pointer up scales it down
 * and deactivates it once that animation emits. IsShown reports each change.
 */
using System;
using Otogi;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Assets.Scripts.Utilities.DescriptionPopup
{
    public class DescriptionPopupTrigger : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
    {
        [SerializeField] DescriptionPopup popup;

        readonly BehaviorSubject<bool> isShownSubject;

        public string DescriptionName { get; set; }
        public string Description { get; set; }
        public Vector3 Position { get; set; }

        public IObservable<bool> IsShown { get; private set; }

        public bool IsInitializeDataOnPointerEnter { get; set; }

        public DescriptionPopupTrigger()
        {
            // BehaviorSubject starts at false and replays its latest value, so a late subscriber
            // to IsShown gets the current state at once.
            isShownSubject = new BehaviorSubject<bool>(false);
            IsShown = isShownSubject.AsObservable();
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            if (IsInitializeDataOnPointerEnter)
            {
                popup.InitializeData(DescriptionName, Description, Position);
            }

            popup.gameObject.SetActive(true);
            isShownSubject.OnNext(true);
            popup.transform.localScale = new Vector3(0, 0, 0);
            // AddTo(this) disposes the animation subscription when this component is destroyed.
            popup.transform.DOScaleObservable(1.0f, 0.2f).Subscribe().AddTo(this);
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            isShownSubject.OnNext(false);
            popup.transform.DOScaleObservable(0.0f, 0.1f).Subscribe(_ => { popup.gameObject.SetActive(false); }).AddTo(this);
        }

        public IObservable<GameObject> Initialize(string name, string desc, Transform parent = null, Vector3 position = default)
        {
            // Maps the popup's single Unit to its GameObject. A null parent leaves the popup under
            // its current parent.
            return popup.Initialize(name, desc, parent, position).Select(_ => popup.gameObject);
        }
    }
}
