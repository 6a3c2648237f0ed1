public partial class Constant
{
    /// <summary>
    /// レアリティ
    /// </summary>
    public enum Rarity
    {
        /// <summary>
        /// Rarity runs 1 to 5; 0 is not a defined rarity.
        /// </summary>
        Rare1 = 1,
        Rare2 = 2,
        Rare3 = 3,
        Rare4 = 4,
        Rare5 = 5,
    }
}
