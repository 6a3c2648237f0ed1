/*
 * Holds the UI references for one food cell, including its count text, and passes the bound
 * viewModel to CallBack when the Action button is clicked; a null CallBack makes the click do
 * nothing.
 */
using System;
using Otogi.ApiClients;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi.Scenes.Belongings {
    public class BelongingsFoodCell : MonoBehaviour {
        public ItemIcon Image;
        public Text Count;
        public GameObject Action;
        public GameObject Selected;
        public Action<UFoodViewModel> CallBack { get; set; } = null;

        public UFoodViewModel viewModel { get; set; } = null;

        private void Awake() {
            Action.GetComponent<Button>()
                .OnClickAsObservableWithEffect()
                .Subscribe(_ => {
                    CallBack?.Invoke(viewModel);
                });
        }
    }
}
