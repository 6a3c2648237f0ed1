public partial class Constant
{
    public enum EnemyMonsterFlags
    {
        /// <summary>
        /// フラグなし
        /// </summary>
        NoFlags,

        /// <summary>
        /// ボスキャラ
        /// </summary>
        Boss
    }
}
