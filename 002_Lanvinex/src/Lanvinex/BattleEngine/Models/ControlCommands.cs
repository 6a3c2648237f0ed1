/*
 * Control commands numbered from PrepareForStart = 1 to Disconnect = 5.
 */
namespace Lanvinex.BattleEngine.Models
{
    public enum ControlCommands
    {
        PrepareForStart = 1,
        Start,
        DebugMode,
        Continue,
        Disconnect
    }
}
