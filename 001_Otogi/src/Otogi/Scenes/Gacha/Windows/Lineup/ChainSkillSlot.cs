/*
 * One chain-skill slot: SetChainSkill caches the master skill and sets the icon, clicks emit that
 * cached skill, and SelectSlot toggles the highlight by id.
 */
using System;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi.Scenes.Gacha.Windows.Lineup
{
    /// <summary>
    /// スピリットの連携スキル一つの枠 押すとそのスキルを流し、選ばれているスキルなら選択表示になる
    /// </summary>
    public class ChainSkillSlot : MonoBehaviour
    {
        [SerializeField] private Button button;
        [SerializeField] private ItemIcon icon;
        [SerializeField] private GameObject selected;

        private Models.MSkill mSkill;

        public void SetChainSkill(int mSkillId)
        {
            mSkill = MasterDataManager.Instance.MSkills[mSkillId];
            icon.SetItem(ItemType.Skill, mSkillId);
        }

        public IObservable<Models.MSkill> OnClickSlotAsObservable()
        {
            // Emits the skill held at click time, which is null if SetChainSkill has not run.
            return button.OnClickAsObservableWithEffect().Select(_ => mSkill);
        }

        public void SelectSlot(int mSkillId)
        {
            // The highlight shows only when a skill is set and its Id equals the given one.
            selected.SetActive(mSkill != null && mSkill.Id == mSkillId);
        }
    }
}
