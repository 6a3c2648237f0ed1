/*
 * Shows the gacha lineup details for one spirit. Given a master spirit id, it finds the
 * max-evolution form in the same evolution line and fills in the name, rarity stars, max-level
 * stats, passive skill and up to three chain skill slots, then loads the attribute icon
 * asynchronously. A null id clears and hides every field instead. The chain skill text shows the
 * selected slot's skill, and clicking any visible slot re-selects it across all visible slots and
 * swaps the text. The icon load and slot click subscriptions share one CompositeDisposable, which
 * is cleared on each new call and on destroy.
 */
using System.Linq;
using Otogi.ApiClients;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace Otogi.Scenes.Gacha.Windows.Lineup
{
    public class LineupSpiritInfo : MonoBehaviour
    {
        [Header("Character")]
        [SerializeField]
        private ItemIcon spiritIcon;
        [SerializeField]
        private Text spiritName;
        [SerializeField]
        private Image attribute;
        [SerializeField]
        private Transform rarityBlock;
        [SerializeField]
        private Text level;
        [SerializeField]
        private Text hp;
        [SerializeField]
        private Text attack;
        [SerializeField]
        private Text defence;
        [SerializeField]
        private Text magicalAttack;
        [SerializeField]
        private Text healing;
        [SerializeField]
        private Text speed;

        [Header("Passive Skill")]
        [SerializeField]
        private Text passiveSkillName;
        [SerializeField]
        private Text passiveSkillDescription;

        [Header("Other Skills")]
        [SerializeField]
        private Text chainSkillName;
        [SerializeField]
        private Text chainSkillDescription;

        [SerializeField]
        private ChainSkillSlot[] skillSlots;

        /// <summary>
        /// Holds the attribute icon load and slot click subscriptions for the spirit now shown;
        /// clearing disposes them but keeps the container usable for the next call.
        /// </summary>
        private CompositeDisposable autoDisposable = new CompositeDisposable();

        public void ShowSpiritInfo(int? mSpiritId)
        {
            // Disposes the previous spirit's subscriptions first, so a late icon load or old click
            // handlers cannot change the view of the new spirit.
            autoDisposable.Clear();

            if (mSpiritId == null)
            {
                ResetView();
                return;
            }

            var actualMasterData = MasterDataManager.Instance.MSpirits[mSpiritId.Value];

            // Name, stats and skills come from the spirit that shares the RootMSpiritId and whose
            // CurrentEvolution equals MaxEvolution, while the icon below still uses the id passed
            // in.
            var mSpirit = MasterDataManager.Instance.MSpirits
                    .Where(s => s.RootMSpiritId == actualMasterData.RootMSpiritId)
                    .Where(s => s.CurrentEvolution == actualMasterData.MaxEvolution)
                    .FirstOrDefault();

            spiritIcon.gameObject.SetActive(true);
            spiritIcon.SetItem(ItemType.Spirit, mSpiritId.Value, null);
            spiritName.text = mSpirit.Name;
            SetRarity(mSpirit.Rarity);
            // Level is shown as max over max, so a MaxLevel of 80 gives "80/80".
            level.text = $"{mSpirit.MaxLevel}/{mSpirit.MaxLevel}";
            hp.text = mSpirit.LevelStatus.MaxHp.ToString();
            attack.text = mSpirit.LevelStatus.MaxOffence.ToString();
            defence.text = mSpirit.LevelStatus.MaxDefence.ToString();
            magicalAttack.text = mSpirit.LevelStatus.MaxMagic.ToString();
            healing.text = mSpirit.LevelStatus.MaxHeal.ToString();
            speed.text = mSpirit.LevelStatus.MaxSpeed.ToString();

            var passiveSkill = MasterDataManager.Instance.MSkills[mSpirit.MPassiveSkillId.Value];
            passiveSkillName.text = passiveSkill.Name;
            passiveSkillDescription.text = passiveSkill.Description.ReplaceUnityTextNewReline();

            // chainSkill ends up as the highest-numbered skill present: skill 1 here, replaced by
            // skill 2 or 3 below when they exist, and that skill is the one selected first.
            var chainSkill = MasterDataManager.Instance.MSkills[mSpirit.MSkillId1.Value];
            skillSlots[0].gameObject.SetActive(true);
            skillSlots[0].SetChainSkill(mSpirit.MSkillId1.Value);

            skillSlots[1].gameObject.SetActive(mSpirit.MSkillId2.HasValue);
            if (mSpirit.MSkillId2.HasValue)
            {
                chainSkill = MasterDataManager.Instance.MSkills[mSpirit.MSkillId2.Value];
                skillSlots[1].SetChainSkill(mSpirit.MSkillId2.Value);
            }

            skillSlots[2].gameObject.SetActive(mSpirit.MSkillId3.HasValue);
            if (mSpirit.MSkillId3.HasValue)
            {
                chainSkill = MasterDataManager.Instance.MSkills[mSpirit.MSkillId3.Value];
                skillSlots[2].SetChainSkill(mSpirit.MSkillId3.Value);
            }

            // Relies on the SetActive calls above, so slots 2 and 3 are included only when their
            // skill ids have values.
            var activeChainSkillSlots = skillSlots.Where(s => s.gameObject.activeSelf).ToArray();
            SetChainSkill(activeChainSkillSlots, chainSkill);
            SetupButtons(activeChainSkillSlots);

            // Attribute
            SingletonMonoBehaviour<OtogiAssetBundleManager>.Instance.LoadAttributeIcon(mSpirit.Attribute, mSpirit.Flags)
                .ObserveOnMainThread()
                .Subscribe(sprite =>
                {
                    // Runs after ObserveOnMainThread because Unity components may only be changed
                    // on the main thread; the image is enabled only once a sprite arrives.
                    attribute.gameObject.SetActive(true);
                    attribute.sprite = sprite;
                })
                .AddTo(autoDisposable);
        }

        /// <summary>
        /// Used when no spirit id is given. It hides the icon, attribute, rarity block and all
        /// three slots, and blanks every text.
        /// </summary>
        private void ResetView()
        {
            spiritIcon.gameObject.SetActive(false);
            spiritName.text = string.Empty;
            attribute.gameObject.SetActive(false);
            rarityBlock.gameObject.SetActive(false);
            level.text = string.Empty;
            hp.text = string.Empty;
            attack.text = string.Empty;
            defence.text = string.Empty;
            magicalAttack.text = string.Empty;
            healing.text = string.Empty;
            speed.text = string.Empty;
            passiveSkillName.text = string.Empty;
            passiveSkillDescription.text = string.Empty;
            chainSkillName.text = string.Empty;
            chainSkillDescription.text = string.Empty;
            skillSlots[0].gameObject.SetActive(false);
            skillSlots[1].gameObject.SetActive(false);
            skillSlots[2].gameObject.SetActive(false);
        }

        /// <summary>
        /// Turns on the first N children of rarityBlock, where N is the enum's integer value; for
        /// value 3 with five children, children 0 to 2 show and 3 and 4 are hidden.
        /// </summary>
        private void SetRarity(Constant.Rarity rarity)
        {
            var iRarity = (int)rarity;
            for (var i = 0; i < rarityBlock.childCount; i++)
            {
                rarityBlock.GetChild(i).gameObject.SetActive(i + 1 <= iRarity);
            }
            rarityBlock.gameObject.SetActive(true);
        }

        /// <summary>
        /// Each click handler gets the slot's skill and re-selects across this same set of active
        /// slots; the handlers are disposed through autoDisposable on the next call.
        /// </summary>
        private void SetupButtons(ChainSkillSlot[] chainSkillSlots)
        {
            foreach (var chainSkillSlot in chainSkillSlots)
            {
                chainSkillSlot.OnClickSlotAsObservable()
                    .Subscribe(mSkill =>
                    {
                        SetChainSkill(chainSkillSlots, mSkill);
                    })
                    .AddTo(autoDisposable);
            }
        }

        /// <summary>
        /// Passes the skill id to every slot's SelectSlot so each slot can compare it with its own
        /// skill, then copies the skill's name and description into the shared text fields.
        /// </summary>
        private void SetChainSkill(ChainSkillSlot[] chainSkillSlots, Models.MSkill mSkill)
        {
            foreach (var chainSkillSlot in chainSkillSlots)
            {
                chainSkillSlot.SelectSlot(mSkill.Id);
            }
            chainSkillName.text = mSkill.Name;
            chainSkillDescription.text = mSkill.Description;
        }

        /// <summary>
        /// Disposes pending subscriptions so callbacks do not touch this component after it is
        /// destroyed.
        /// </summary>
        void OnDestroy()
        {
            autoDisposable.Clear();
        }
    }
}
