public partial class Constant
{
    public enum MonsterTypes
    {
        /// <summary>
        /// モンスター
        /// </summary>
        Monster = 0,
        
        /// <summary>
        /// 魂
        /// </summary>
        Spirit = 1,
    }
}
