public partial class Constant
{
    public enum EffectItemId
    {
        /// <summary>
        /// AP回復
        /// </summary>
        HealAP = 8001,
        /// <summary>
        /// BP回復
        /// </summary>
        HealBP = 8002,
        /// <summary>
        /// 養成所・神社入院費用話晴れ
        /// </summary>
        PossetionMonster = 8003,
        /// <summary>
        /// 防具強化費用無料化
        /// </summary>
        PossetionWeaponAccessory = 8004,
        /// <summary>
        /// スキル強化費用無料化
        /// </summary>
        PossetionSkill = 8005,
    }
}
