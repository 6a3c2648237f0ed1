namespace Assets.Scripts.GameLogic
{
    /// <summary>
    /// What a unit met on the point it stepped on (ContactData.ContactType).
    /// </summary>
    public enum ContactTypes
    {
        EnemyContactWithPlayer,
        EnemyContactWithBlocker,
        UnitContactWithDoor,
    }
}
