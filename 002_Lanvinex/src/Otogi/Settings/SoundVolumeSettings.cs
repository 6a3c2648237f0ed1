/*
 * Plain data holder for three volume values: BGM, sound effects and voice.
 */
namespace Otogi.Settings
{
    public class SoundVolumeSettings
    {
        public float Bgm { get; set; }
        public float SE { get; set; }
        public float Voice { get; set; }
    }
}
