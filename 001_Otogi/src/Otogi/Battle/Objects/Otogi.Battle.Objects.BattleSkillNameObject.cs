/*
 * Shows a skill-name balloon above a monster. Set picks the balloon sprite and the outline and
 * shadow colors from the skill's category and records the monster's position, and Close hides the
 * balloon and clears that position. MonsterPosition doubles as the in-use marker that IsPosition
 * and IsUse read, so balloons can be reused, and Create clones this object when another is needed.
 * Initialized must run before Set, because Set writes to the cached Outline and Shadow.
 */
using Lanvinex.BattleEngine.Models;
using Otogi.Battle.Managements;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi.Battle.Objects
{
    /// <summary>
    /// スキル名表示オブジェクト
    /// </summary>
    public class BattleSkillNameObject : MonoBehaviour
    {
        /// <summary>スキル表示のスキル風船</summary>
        [SerializeField] private Image frame;

        /// <summary>スキルの名前</summary>
        [SerializeField] private Text skillName;

        /// <summary>名前表示のアウトライン</summary>
        private Outline NameOutline { get; set; }

        /// <summary>名前表示の影</summary>
        private Shadow NameShadow { get; set; }

        /// <summary>
        /// 紐づいているモンスターのポジション
        /// 使われている状態かどうか
        /// </summary>
        public MonsterPosition MonsterPosition { get; set; }

        /// <summary>
        /// 初期化
        /// </summary>
        public void Initialized()
        {
            // Cached once so Set can recolor without repeated component lookups.
            NameOutline = skillName.GetComponent<Outline>();
            NameShadow = skillName.GetComponent<Shadow>();
        }

        /// <summary>
        /// スキル名吹き出しをセットする
        /// </summary>
        /// <param name="monsterState">モンスターの状態</param>
        /// <param name="skill">スキル</param>
        public void Set(MonsterState monsterState, Skill skill, BattleSpriteManager battleSpriteManager)
        {
            SkillCategory skillCategory = skill.SkillCategory;
            // The category first selects a balloon id, which then selects the sprite; the outline
            // and shadow below share one color per category.
            frame.sprite = battleSpriteManager.GetBaloon(battleSpriteManager.SkillCategoryIds[skillCategory]);
            skillName.text = skill.Name;
            NameOutline.effectColor = global::Global.BattleMng.SkillNameColor[skillCategory];
            NameShadow.effectColor = global::Global.BattleMng.SkillNameColor[skillCategory];
            frame.enabled = true;
            skillName.enabled = true;
            // Recording the position marks this balloon as taken by that monster.
            MonsterPosition = monsterState.Position;
        }

        /// <summary>
        /// 名前をクローズ
        /// </summary>
        public void Close()
        {
            // Clearing the position makes IsUse return true again.
            MonsterPosition = null;
            frame.enabled = false;
            skillName.enabled = false;
        }

        /// <summary>
        /// 自分自身をコピーして生成
        /// </summary>
        public BattleSkillNameObject Create()
        {
            // Clones the whole GameObject, so the copy still needs Initialized before its first
            // Set.
            return Instantiate(gameObject).GetComponent<BattleSkillNameObject>();
        }

        /// <summary>
        /// ポジションが一致しているか
        /// </summary>
        public bool IsPosition(MonsterPosition monsterPosition)
        {
            // Compares with the stored position; a closed balloon holds null.
            return MonsterPosition == monsterPosition;
        }

        /// <summary>
        /// 使われているかどうか
        /// </summary>
        public bool IsUse()
        {
            // True only when no position is held, that is after Close or before the first Set.
            return MonsterPosition == null;
        }
    }
}
