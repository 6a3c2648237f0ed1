public partial class Constant
{
    /// <summary>
    /// バトルの進行状況
    /// </summary>
    public enum BattleStatuses
    {
        Started, //開始
        Victorious,     //勝利
        Defeated        //敗北
    }
}
