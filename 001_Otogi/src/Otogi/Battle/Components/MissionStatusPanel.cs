/*
 * Shows the mission icons for the current battle. Initialize hides every icon, then binds one icon
 * to each entry of api.BattleState.Missions by index, so there must be no more missions than
 * icons. Later, SetMissionState(MissionState) finds the icon by MissionId and applies the matching
 * state.
 */
using System.Linq;
using Lanvinex.BattleEngine.Models;
using Otogi.Battle.Managements;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi.Battle.Components
{
    public class MissionStatusPanel : MonoBehaviour
    {
        [SerializeField]
        private Image background;
        [SerializeField]
        private Image missionLabel;
        [SerializeField]
        private MissionIcon[] missionIcons;

        private BattleClientApi api;

        public void Initialize(BattleClientApi api, bool changeBackground)
        {
            this.api = api;

            missionLabel.sprite = api.BattleSpriteManager.GetSprite((int)StageFirstBasicType.Mission1Image, BattleSpriteFileNames.Basic);

            // Swaps the background only when asked. VictoryConfirmationPanel passes false, which
            // keeps the serialized sprite.
            if (changeBackground)
            {
                background.sprite = api.BattleSpriteManager.GetSprite((int)StageFirstBasicType.Mission2Image, BattleSpriteFileNames.Basic);
            }

            // すべて非アクティブ
            foreach (var icon in missionIcons)
            {
                icon.gameObject.SetActive(false);
            }

            for (int i = 0; i < api.BattleState.Missions.Length; i++)
            {
                var state = api.BattleState.Missions[i];
                missionIcons[i].Id = state.MissionId;
                missionIcons[i].gameObject.SetActive(true);
                missionIcons[i].Initialize(api);
                SetMissionState(missionIcons[i], state);
            }
        }

        public void SetMissionState(MissionState missionState)
        {
            var icon = missionIcons.First(i => i.Id == missionState.MissionId);
            if (icon != null)
            {
                SetMissionState(icon, missionState);
            }
        }

        /// <summary>
        /// MissionRef.IsCompleted takes precedence over IsCompleted, which takes precedence over
        /// IsFailed. When none is set, the icon keeps the look Initialize gave it.
        /// </summary>
        private void SetMissionState(MissionIcon icon, MissionState missionState)
        {
            if (missionState.MissionRef.IsCompleted)
            {
                icon.SetToCompletedBeforeState();
            }
            else if (missionState.IsCompleted)
            {
                icon.SetToCompletedState();
            }
            else if (missionState.IsFailed)
            {
                icon.SetToFailedState();
            }
        }
    }
}
