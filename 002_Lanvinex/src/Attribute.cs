public partial class Constant
{
    /// <summary>
    /// 属性
    /// </summary>
    public enum Attribute
    {
        //炎
        Fire = 1,
        //水
        Water = 2,
        //木
        Tree = 3,
        //光
        Light = 4,
        //闇
        Darkness = 5,
        // 無
        None = 6,
        // カンスト装備
        Special = 7,
    }
}
