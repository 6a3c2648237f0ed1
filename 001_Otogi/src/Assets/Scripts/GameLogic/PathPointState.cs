namespace Assets.Scripts.GameLogic
{
    /// <summary>
    /// What stands on a point of the maze: the map's own states (saved in the map files as numbers, 0 the floor)
    /// and the kinds of the units that visit it.
    /// </summary>
    public enum PathPointState
    {
        Path,
        Blocked,
        Destination,
        Visited,
        Trigger,
        Door,
        Light,
        PlayerUnit,
        DestinationTypeEnemy,
        TerritoryTypeEnemy,
        DestinationTypeWithAccelerationEnemy,
        Blocker,
        MovingBlocker,
    }
}
