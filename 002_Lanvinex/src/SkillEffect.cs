public partial class Constant
{
    /// <summary>
    /// スキルの効果
    /// </summary>
    public enum SkillEffect
    {
        /// <summary>
        /// 効果無し
        /// </summary>
        Non = 0,

        /// <summary>
        /// 死霊の瘴気の耐性アップ効果
        /// </summary>
        ResistPoison = 1,

        /// <summary>
        /// 千蜘蛛の毒の耐性アップ効果
        /// </summary>
        ResistParalysis = 2,

        /// <summary>
        /// 夜刀神の瘴気の耐性アップ効果
        /// </summary>
        ResistConfusion = 3,

        /// <summary>
        /// 天棄桜の瘴気の耐性アップ効果
        /// </summary>
        ResistDazzle = 4,

        /// <summary>
        /// 陰摩羅鬼の瞳の耐性アップ効果
        /// </summary>
        ResistCurse = 5,

        /// <summary>
        /// 倒幕の呪詛の耐性アップ効果
        /// </summary>
        ResistSealed = 6,

        /// <summary>
        /// 大嶽丸の威圧の耐性アップ効果
        /// </summary>
        ResistFear = 7,

        /// <summary>
        /// 馬頭鬼の咆哮の耐性アップ効果
        /// </summary>
        ResistSleep = 8,

        /// <summary>
        /// 絶対瘴気防御の耐性アップ効果
        /// </summary>
        ResistAllAbnormalState = 9,

        /// <summary>
        /// 体力上昇
        /// </summary>
        MaxHpUp = 10,

        /// <summary>
        /// 攻撃力
        /// </summary>
        OffenseUp = 11,

        /// <summary>
        /// 防御力上昇
        /// </summary>
        DefenseUp = 12,

        /// <summary>
        /// 魔法攻撃力上昇
        /// </summary>
        AttackMagicalUp = 13,

        /// <summary>
        /// 回復力上昇
        /// </summary>
        HealMagicalUp = 14,

        /// <summary>
        /// スピード上昇
        /// </summary>
        SpeedUp = 15,

        /// <summary>
        /// クリティカル上昇
        /// </summary>
        CriticalRateUp = 16,

        /// <summary>
        /// 探検隊の経験値が増加する
        /// </summary>
        UserExpUp = 17,

        /// <summary>
        /// 魂の経験値が増加する
        /// </summary>
        MonsterExpUp = 18,

        /// <summary>
        /// ゴールドが増加する
        /// </summary>
        GoldUp = 19,

        /// <summary>
        /// 行動ゲージ上昇
        /// </summary>
        CTVantage = 20,
    }
}
