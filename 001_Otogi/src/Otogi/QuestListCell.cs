/*
 * Fills one quest row: the name, a single cost line, difficulty stars, a raid mark and an optional
 * key requirement, then shows the row.
 */
using Otogi.ApiClients;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi
{
    /// <summary>
    /// クエストの一行 名前、消費するAP/BP/DP、難易度、挑戦に要る鍵
    /// </summary>
    public class QuestListCell : MonoBehaviour
    {
        [SerializeField] private Text titleLabel;
        [SerializeField] private Text costLabel;
        [SerializeField] private Image[] difficultyStars;
        //! レイドのクエストの印
        [SerializeField] private GameObject raidMark;
        //! 挑戦に要る鍵 (RequiredItemId) のアイコンと数
        [SerializeField] private GameObject keyRoot;
        [SerializeField] private ItemIcon keyIcon;
        [SerializeField] private Text keyLabel;

        public void SetInfo(QuestDetailsViewModel quest, QuestType questType, bool showKeys)
        {
            titleLabel.text = quest.Name;
            // The cost shows the first positive value of DP, then BP, and otherwise AP. DpCost 0
            // with BpCost 5 shows BP 5; all three at zero shows AP 0.
            costLabel.text = quest.DpCost > 0 ? string.Format("消耗DP：{0}", quest.DpCost)
                : quest.BpCost > 0 ? string.Format("消耗BP：{0}", quest.BpCost)
                : string.Format("消耗AP：{0}", quest.ApCost);
            for (int i = 0; i < difficultyStars.Length; i++)
            {
                // Stars below Difficulty are enabled: Difficulty 3 lights stars 0-2, and any value
                // above the array length lights them all.
                difficultyStars[i].enabled = i < quest.Difficulty;
            }
            raidMark.SetActive(questType == QuestType.Raid);
            // The key shows only when the caller asks for keys and the quest requires an item.
            var hasKey = showKeys && quest.RequiredItemId.HasValue;
            keyRoot.SetActive(hasKey);
            if (hasKey)
            {
                keyIcon.SetItem(ItemType.Item, quest.RequiredItemId.Value);
                // A missing quantity is shown as ×1.
                keyLabel.text = string.Format("×{0}", quest.RequiredItemQuantity ?? 1);
            }
            gameObject.SetActive(true);
        }

        public void HideKey()
        {
            keyRoot.SetActive(false);
        }
    }
}
