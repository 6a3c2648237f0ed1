/*
 * Asks the player whether to save a won battle. Initialize shows the mission status with its
 * default background and sets the question and caution texts. Callers react to the yes and no
 * buttons through the exposed click streams.
 */
using Lanvinex.BattleEngine.Models;
using System;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi.Battle.Components
{
    public class VictoryConfirmationPanel : MonoBehaviour
    {
        [SerializeField]
        private MissionStatusPanel missionPanel;
        [SerializeField]
        private Text description;
        [SerializeField]
        private Text caution;
        [SerializeField]
        private Button yesButton;
        [SerializeField]
        private Button noButton;

        private BattleClientApi api;

        /// <summary>
        /// Each get returns a fresh click stream from the button, and each subscriber owns its
        /// subscription.
        /// </summary>
        public IObservable<Unit> OnYesButtonClicked { get { return yesButton.OnClickAsObservable(); } }
        public IObservable<Unit> OnNoButtonClicked { get { return noButton.OnClickAsObservable(); } }

        public void Initialize(BattleClientApi api)
        {
            this.api = api;

            // 任務UI
            missionPanel.Initialize(api, false);

            // テキスト
            description.text = "戰鬥勝利。要保存此次結果嗎？";
            caution.text = "※保存後這次編組的角色將會陷入疲勞狀態。";
        }
    }
}
