/*
 * Fills one row of a battle effects list from a Skill. The name and description go straight into
 * the text labels, and a sliced background sprite comes from the battle sprite manager. The
 * EffectType then picks the icon label and the icon sprite. For the Human type, SetHumanSkillColor
 * picks the icon from the skill's own colour instead.
 */
using Otogi.Battle;
using UnityEngine;
using UnityEngine.UI;
using Lanvinex.BattleEngine.Models;

    public class AppliedEffectsPanel : MonoBehaviour
    {
        /// <summary>
        /// Source of an effect; Initialize switches on it to choose the label text and which sprite
        /// index to request.
        /// </summary>
        public enum EffectType
        {
            LeftLeader,
            RightLeader,
            Spirit,
            Food,
            Human
        }

        [SerializeField]
        private Image background;
        [SerializeField]
        private Image effectIcon;
        [SerializeField]
        private Text iconText;
        [SerializeField]
        private Text effectName;
        [SerializeField]
        private Text effectDescription;

        /// <summary>
        /// sprite変更
        /// </summary>
        public void Initialize(Skill data, EffectType type, BattleClientApi api)
        {
            effectName.text = data.Name;
            effectDescription.text = data.Description;

            background.sprite = api.BattleSpriteManager.GetSprite(19, "Pop");
            background.type = Image.Type.Sliced;

            switch (type)
            {
                case EffectType.LeftLeader:
                    iconText.text = "左方隊長技能";
                    effectIcon.sprite = api.BattleSpriteManager.GetSprite(15, "Pop");
                    break;
                case EffectType.RightLeader:
                    // Only in a OneWayMulti battle does the right leader get the side-specific
                    // label; any other battle size gets the plain leader label.
                    iconText.text = BattleSizes.OneWayMulti == api.BattleSize ? "右方隊長技能" : "隊長技能";
                    effectIcon.sprite = api.BattleSpriteManager.GetSprite(13, "Pop");
                    break;
                case EffectType.Spirit:
                    iconText.text = "精靈技能";
                    effectIcon.sprite = api.BattleSpriteManager.GetSprite(14, "Pop");
                    break;
                case EffectType.Food:
                    iconText.text = "食物";
                    effectIcon.sprite = api.BattleSpriteManager.GetSprite(20, "Pop");
                    break;
                case EffectType.Human:
                    iconText.text = "靈魂技能";
                    SetHumanSkillColor(data, api.BattleSpriteManager);
                    break;
            }

            // Set after the switch so it applies to every type, including Human, where the sprite
            // comes from SetHumanSkillColor.
            effectIcon.type = Image.Type.Sliced;
        }

        private void SetHumanSkillColor(Skill data, Otogi.Battle.Managements.BattleSpriteManager spriteManager)
        {
            // A colour with no case here leaves effectIcon.sprite as it was before this call.
            switch (data.SkillColor)
            {
                case SkillColor.White:
                    effectIcon.sprite = spriteManager.GetSprite(13, "Pop");
                    break;
                case SkillColor.Purple:
                    effectIcon.sprite = spriteManager.GetSprite(14, "Pop");
                    break;
                case SkillColor.Orange:
                    effectIcon.sprite = spriteManager.GetSprite(13, "Pop");
                    break;
                case SkillColor.Green:
                    effectIcon.sprite = spriteManager.GetSprite(15, "Pop");
                    break;
                case SkillColor.Food:
                    effectIcon.sprite = spriteManager.GetSprite(20, "Pop");
                    break;
            }
        }
    }
