/*
 * Fills one soul skill entry in the apartment UI from a SoulViewModel. The label joins the skill's
 * item name with its master-data level. A key icon appears with the lock sprite when the soul is
 * marked Fav, and an equipped badge follows IsEquipped. Callers set the sprite and the selection
 * highlight separately through SetSoulImage and Selected, and IsSelectedActive reads the highlight
 * back from the filter's active flag.
 */
using Otogi.ApiClients;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi.Scenes.Apartment
{
    public class SoulSkillButton : MonoBehaviour
    {
        [Header("SoulPanelData")]
        [SerializeField]
        private Image selectFilter;

        [SerializeField]
        private Image soulImage;

        [SerializeField]
        private Image equippedImage;

        [SerializeField]
        private Image KeyImage;

        [SerializeField]
        private Sprite lockSprite;

        [SerializeField]
        private Sprite unlockSprite;

        [SerializeField]
        private Text soulSkillNameText;

        [SerializeField]
        private Button panelButton;

        /// <summary>
        /// Mirrors viewModel.Fav after Initialized; writing this field does not change the key
        /// icon, which only SetLockActive and SetLock touch.
        /// </summary>
        public bool isLocked;

        private SoulViewModel soulViewModel { get; set; }

        public void Initialized(SoulViewModel viewModel)
        {
            // The previous model is dropped first, so a null viewModel leaves no model while the
            // label, key and badge keep what they last showed.
            soulViewModel = null;
            if ((object)viewModel != null)
            {
                soulViewModel = viewModel;
                string itemName = MasterDataManager.Instance.GetItemName(ItemType.Skill, soulViewModel.MSkillId);
                // The level is looked up in MSkills by the same MSkillId as the name; e.g. a name
                // "X" with level 3 produces the label "X Lv3".
                int level = MasterDataManager.Instance.MSkills[soulViewModel.MSkillId].Level;
                soulSkillNameText.text = itemName + " Lv" + level;
                // A favourite shows the key with the lock sprite; otherwise the key is hidden and
                // also reset to the unlock sprite, so a later SetLockActive(true) does not reveal
                // a stale lock.
                if (viewModel.Fav)
                {
                    SetLockActive(isActive: true);
                    SetLock(isLock: true);
                }
                else
                {
                    SetLockActive(isActive: false);
                    SetLock(isLock: false);
                }
                isLocked = viewModel.Fav;
                SetEquipped(viewModel.IsEquipped);
            }
        }

        public void SetSoulImage(Sprite sprite)
        {
            soulImage.sprite = sprite;
        }

        public void SetLockActive(bool isActive)
        {
            KeyImage.gameObject.SetActive(isActive);
        }

        public void SetLock(bool isLock)
        {
            if (isLock)
            {
                KeyImage.sprite = lockSprite;
            }
            else
            {
                KeyImage.sprite = unlockSprite;
            }
        }

        public void SetEquipped(bool isEquipped)
        {
            equippedImage.gameObject.SetActive(isEquipped);
        }

        public void Selected(bool isActive)
        {
            selectFilter.gameObject.SetActive(isActive);
        }

        public bool IsSelectedActive()
        {
            // activeSelf reads the filter's own flag, so it stays true even while a parent object
            // is inactive.
            return selectFilter.gameObject.activeSelf;
        }
    }
}
