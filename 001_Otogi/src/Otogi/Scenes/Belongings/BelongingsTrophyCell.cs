/*
 * Holds one trophy cell's icon, name and equipped widgets; the Action button's click is subscribed
 * once in Awake and hands the viewModel held at click time to CallBack, if one is set.
 */
using System;
using Otogi.ApiClients;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi.Scenes.Belongings {
    public class BelongingsTrophyCell : MonoBehaviour {
        public ItemIcon Image;
        public Text Name;
        public GameObject Equipped;
        public GameObject Action;
        public GameObject Selected;
        public Action<UTrophyViewModel> CallBack { get; set; } = null;

        public UTrophyViewModel viewModel { get; set; } = null;

        private void Awake() {
            Action.GetComponent<Button>()
                .OnClickAsObservableWithEffect()
                .Subscribe(_ => {
                    CallBack?.Invoke(viewModel);
                });
        }
    }
}
