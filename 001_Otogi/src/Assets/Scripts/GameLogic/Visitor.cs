namespace Assets.Scripts.GameLogic
{
    /// <summary>
    /// One of the places of a LogicMapPoint: the unit standing there, if any.
    /// </summary>
    public class Visitor
    {
        public GameUnit Refference { get; set; }
        public bool HasValue { get; set; }
    }
}
