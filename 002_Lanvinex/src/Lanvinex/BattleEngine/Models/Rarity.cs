/*
 * Rarity levels whose values equal their digit, from Rare1 = 1 to Rare5 = 5.
 */
namespace Lanvinex.BattleEngine.Models
{
    public enum Rarity
    {
        Rare1 = 1,
        Rare2,
        Rare3,
        Rare4,
        Rare5
    }
}
