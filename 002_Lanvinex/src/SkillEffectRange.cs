public partial class Constant
{
    /// <summary>
    /// スキル効果発揮対象
    /// </summary>
    public enum SkillEffectRange
    {
        /// <summary>
        /// 敵単体
        /// </summary>
        EnemyOne = 1,

        /// <summary>
        /// 敵全体
        /// </summary>
        EnemyAll = 2,

        /// <summary>
        /// 敵ランダム複数
        /// </summary>
        EnemyMultipleRandom = 3,

        /// <summary>
        /// 味方単体
        /// </summary>
        FriendOne = 4,

        /// <summary>
        /// 味方全体
        /// </summary>
        FriendAll = 5,

        /// <summary>
        /// 味方ランダム複数
        /// </summary>
        FriendMultipleRandom = 6,

        /// <summary>
        /// 自身
        /// </summary>
        Self = 7,

        /// <summary>
        /// 味方(自身含まない)
        /// </summary>
        FriendExceptSelf = 8,

        /// <summary>
        /// 全員(自身含まない)
        /// </summary>
        EveryoneExceptSelf = 9,

        /// <summary>
        /// 全員
        /// </summary>
        Everyone = 10,

        /// <summary>
        /// 炎属性味方
        /// </summary>
        FireAttributeFriend = 11,

        /// <summary>
        /// 水属性味方
        /// </summary>
        WaterAttributeFriend = 12,

        /// <summary>
        /// 木属性味方
        /// </summary>
        TreeAttributeFriend = 13,

        /// <summary>
        /// 光属性味方
        /// </summary>
        LightAttributeFriend = 14,

        /// <summary>
        /// 闇属性味方
        /// </summary>
        DarknessAttributeFriend = 15,
        
        /// <summary>
        /// パーティ全員
        /// </summary>
        PartyAll = 16,
        
        /// <summary>
        /// パーティ全員(自身含まない)
        /// </summary>
        PartyAllExceptSelf = 17,

        /// <summary>
        /// 炎属性敵
        /// </summary>
        FireAttributeEnemy = 18,

        /// <summary>
        /// 水属性敵
        /// </summary>
        WaterAttributeEnemy = 19,

        /// <summary>
        /// 木属性敵
        /// </summary>
        TreeAttributeEnemy = 20,

        /// <summary>
        /// 光属性敵
        /// </summary>
        LightAttributeEnemy = 21,

        /// <summary>
        /// 闇属性敵
        /// </summary>
        DarknessAttributeEnemy = 22,

        /// <summary>
        /// 行動対象者
        /// </summary>
        ActionContext = 23,
    }
}
