public partial class Constant
{
    public enum ItemCategory
    {
        /// <summary>
        /// 効果無し
        /// </summary>
        Non = 0,
        /// <summary>
        /// HP回復アイテム
        /// </summary>
        HealHP = 1,
        /// <summary>
        /// 状態異常回復アイテム
        /// </summary>
        HealAbnormalState = 2,
        /// <summary>
        /// ステータスアップアイテム  
        /// </summary>
        UpState = 3,
        /// <summary>
        /// 状態異常付与  
        /// </summary>
        AddAbnormalState = 4,
        /// <summary>
        /// ガチャチケット
        /// </summary>
        GachaTicket = 5,
        /// <summary>
        /// 重要アイテム(売却不可)
        /// </summary>
        ImportantItem = 6,
    }
}
