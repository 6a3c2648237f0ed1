public partial class Constant
{
    /// <summary>
    /// アイテムの効果
    /// </summary>
    public enum ItemEffect
    {
        /// <summary>
        /// 効果無し
        /// </summary>
        Non = 0,

        /// <summary>
        /// 鈍切顔の効果(HP回復)
        /// </summary>
        HealHP = 1,

        /// <summary>
        /// 死霊の瘴気の効果(猛毒回復)
        /// </summary>
        Poison = 2,

        /// <summary>
        /// 千蜘蛛の毒の効果(麻痺回復)
        /// </summary>
        Paralysis = 3,

        /// <summary>
        /// 夜刀神の瘴気の効果(幻惑回復)
        /// </summary>
        Confusion = 4,

        /// <summary>
        /// 天棄桜の瘴気の効果(魅了回復)
        /// </summary>
        Dazzle = 5,

        /// <summary>
        /// 陰摩羅鬼の瞳の効果(呪詛回復)
        /// </summary>
        Curse = 6,

        /// <summary>
        /// 倒幕の呪詛の効果(封印回復)
        /// </summary>
        Sealed = 7,

        /// <summary>
        /// 大嶽丸の威圧の効果(行動不能回復)
        /// </summary>
        Fear = 8,

        /// <summary>
        /// 馬頭鬼の咆哮の効果(睡眠回復)
        /// </summary>
        Sleep = 9,

        /// <summary>
        /// 鵺の咆哮の効果(状態異常回復)
        /// </summary>
        AllAbnormalState = 10,

        /// <summary>
        /// 攻撃力増加
        /// </summary>
        OffenseUp = 11,

        /// <summary>
        /// 防御力増加
        /// </summary>
        DefenseUp = 12,

        /// <summary>
        /// 魔法攻撃力増加
        /// </summary>
        AttackMagicalUp = 13,

        /// <summary>
        /// 魔法防御力増加
        /// </summary>
        HealMagicalUp = 14,

        /// <summary>
        /// 速さ増加
        /// </summary>
        SpeedUp = 15,

        /// <summary>
        /// クリティカル発生率増加
        /// </summary>
        CriticalRateUp = 16,

        /// <summary>
        /// クエスト報酬CT獲得増加
        /// </summary>
        CTUp = 17,

        /// <summary>
        /// 攻撃力減少
        /// </summary>
        OffenseDown = 18,

        /// <summary>
        /// 防御力減少
        /// </summary>
        DefenseDown = 19,

        /// <summary>
        /// 魔法攻撃力減少
        /// </summary>
        AttackMagicalDown = 20,

        /// <summary>
        /// 魔法防御力減少
        /// </summary>
        HealMagicalDown = 21,

        /// <summary>
        /// 速さ減少
        /// </summary>
        SpeedDown = 22,

        /// <summary>
        /// クリティカル発生率減少
        /// </summary>
        CriticalRateDown = 23,

        /// <summary>
        /// クエスト報酬CT獲得減少
        /// </summary>
        CTDown = 24,
    }
}
