namespace Otogi
{
    /// <summary>
    /// The scopes that LockableObservable locks; while Global is locked, every scope is.
    /// </summary>
    public enum LockScopes
    {
        Global,
        Scene,
        Dungeon,
        UGacha,
    }
}
