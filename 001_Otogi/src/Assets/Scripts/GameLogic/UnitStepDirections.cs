namespace Assets.Scripts.GameLogic
{
    /// <summary>
    /// The way a unit steps; the same order as SubAnimationStates, which it is cast to.
    /// </summary>
    public enum UnitStepDirections
    {
        Up,
        Down,
        Left,
        Right,
    }
}
