/*
 * Holds one skill cell's icon, lock, equipped and selection widgets, and on a click of the Action
 * button sends the bound viewModel to CallBack, so rebinding the cell changes what later clicks
 * report.
 */
using System;
using Otogi.ApiClients;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi.Scenes.Belongings {
    public class BelongingsSkillCell : MonoBehaviour {
        public ItemIcon Image;
        public GameObject Action;
        public GameObject Lock;
        public Image DisplayLock;
        public Image SelectLock;
        public GameObject Equiped;
        public GameObject Selected;
        public Action<USkillViewModel> CallBack { get; set; } = null;

        public USkillViewModel viewModel { get; set; } = null;

        private void Awake() {
            Action.GetComponent<Button>()
                .OnClickAsObservableWithEffect()
                .Subscribe(_ => {
                    CallBack?.Invoke(viewModel);
                });
        }
    }
}
