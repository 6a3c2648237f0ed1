/*
 * Holds the UI references for one accessory cell and forwards clicks on the Action button to
 * CallBack with the bound viewModel. The list owner assigns both, and a click while CallBack is
 * null does nothing.
 */
using System;
using Otogi.ApiClients;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi.Scenes.Belongings {
    public class BelongingsAccessoryCell : MonoBehaviour {
        public ItemIcon Image;
        public GameObject Action;
        public GameObject Lock;
        public Image DisplayLock;
        public Image SelectLock;
        public GameObject Frame;
        public GameObject Equiped;
        public GameObject Selected;
        public Action<UAccessoryViewModel> CallBack { get; set; } = null;

        public UAccessoryViewModel viewModel { get; set; } = null;

        private void Awake() {
            Action.GetComponent<Button>()
                .OnClickAsObservableWithEffect()
                .Subscribe(_ => {
                    CallBack?.Invoke(viewModel);
                });
        }
    }
}
