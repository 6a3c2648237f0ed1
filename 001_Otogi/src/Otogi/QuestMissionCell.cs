/*
 * Fills one mission row, either from a mission view model or as a placeholder when there is no
 * mission; both paths finish by activating the row's GameObject.
 */
using Otogi.ApiClients;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi
{
    public class QuestMissionCell : MonoBehaviour
    {
        [SerializeField]
        private Image labelIcon;
        [SerializeField]
        private Text titleLabel;
        [SerializeField]
        private Text rewardLabel;
        [SerializeField]
        private ItemIcon rewardIcon;
        [SerializeField]
        private Image clear;

        public void SetInfo(QuestMissionViewModel model)
        {
            // The label icon and the clear image below both follow IsCompleted, so they appear and
            // disappear together.
            labelIcon.enabled = model.IsCompleted;
            titleLabel.text = model.Name;

            var reward = model.Reward;
            rewardLabel.text = reward.ItemName;
            rewardIcon.SetItem(reward.ItemType, reward.ItemId);
            // Re-enabled because SetEmptyMission disables it, so a cell that showed the
            // placeholder shows its reward icon again when refilled.
            rewardIcon.enabled = true;

            clear.enabled = model.IsCompleted;

            gameObject.SetActive(true);
        }

        public void SetEmptyMission()
        {
            labelIcon.enabled = false;
            titleLabel.text = "沒有任務";
            rewardLabel.text = string.Empty;
            rewardIcon.enabled = false;
            clear.enabled = false;
            
            gameObject.SetActive(true);
        }
    }
}
