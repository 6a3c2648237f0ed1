/*
 * Holds one shared integer constant for the battle engine.
 */
namespace Lanvinex.BattleEngine
{
    public class BattleEngineConstants
    {
        /// <summary>
        /// As a const, this value is compiled into each referencing assembly.
        /// </summary>
        public const int FreeRevivalLogId = -1;
    }
}
