using Otogi.ApiClients;

namespace Assets.Scripts.GameVisualization
{
    /// <summary>
    /// The character chosen in CharacterSelect: its step time (the player unit's speed) and how many seconds its light lasts.
    /// </summary>
    public class SelectedCharacterData
    {
        public MiniGameCosetteCharacter CharacterType { get; set; }
        public float StepTime { get; set; }
        public float LightTime { get; set; }
    }
}
