public partial class Constant
{
    /// <summary>
    /// AIのターゲットタイプ
    /// </summary>
    public enum AiTargetTypes
    {
        //ランダムに選択
        Random = 1,
        //HP最大
        MostHP = 2,
        //HP最小
        LeastHP = 3,
        //物理攻撃力最大
        MostPhysicalAttack = 4,
        //魔法攻撃力最大
        MostMagicalAttack = 5,
        //物理防御最大
        MostPhysicalDefence = 6,
        //物理防御最小
        LeastPhysicalDefence = 7,
        //魔法防御最大
        MostMagicalDefence = 8,
        //魔法防御最小
        LeastMagicalDefence = 9,
        //回復力最大
        MostRestorationPower = 10,
    }
}
