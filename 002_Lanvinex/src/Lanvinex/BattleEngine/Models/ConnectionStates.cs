/*
 * Connection steps for a battle session, from None through authentication to InBattle.
 */
namespace Lanvinex.BattleEngine.Models
{
    public enum ConnectionStates
    {
        None,
        AwaitingAuthentication,
        Authentication,
        Authenticated,
        ReadyToStartBattle,
        InBattle,
    }
}
