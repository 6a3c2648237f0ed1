public partial class Constant
{
    public enum SlotRank
    {
        /// <summary>
        /// Eランク
        /// </summary>
        E = 1,

        /// <summary>
        /// Dランク
        /// </summary>
        D = 2,

        /// <summary>
        /// Cランク
        /// </summary>
        C = 3,

        /// <summary>
        /// Bランク
        /// </summary>
        B = 4,

        /// <summary>
        /// Aランク
        /// </summary>
        A = 5,

        /// <summary>
        /// Sランク
        /// </summary>
        S = 6,
    }
}
