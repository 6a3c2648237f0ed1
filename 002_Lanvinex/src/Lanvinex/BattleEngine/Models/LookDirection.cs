namespace Lanvinex.BattleEngine.Models
{
    /// <summary>
    /// Listing of possible look directions.
    /// </summary>
    public enum LookDirection
    {
        Right = 0,
        Left
    }
}
