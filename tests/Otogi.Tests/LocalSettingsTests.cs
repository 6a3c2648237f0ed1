using Otogi.Settings;
using UnityEngine;
using Xunit;

namespace Otogi.Tests
{
    // LocalUserSettings keep their values through PlayerPrefs' file and read them back after a restart.
    public class LocalSettingsTests
    {
        [Fact]
        public void ValuesSurviveARestart()
        {
            var dir = Directory.CreateTempSubdirectory("otogi-prefs").FullName;
            // A fresh temporary directory holds PlayerPrefs' file, so no value from another run
            // can pass the checks.
            Application.persistentDataPath = dir;
            LocalUserSettings.Instance.Set(LocalSettingsType.SoundVolume, new SoundVolumeSettings { Bgm = 0.25f, SE = 0.5f, Voice = 0.75f });
            LocalUserSettings.Instance.Set(LocalSettingsType.AssetBundleVersion, 42);

            // A restart: PlayerPrefs read their file again, and the settings start with an empty cache.
            Application.persistentDataPath = dir;
            // The constructor isn't public; a new instance is made because Instance still has the
            // values cached and would prove nothing.
            var restarted = (LocalUserSettings)Activator.CreateInstance(typeof(LocalUserSettings), nonPublic: true);

            var volume = restarted.Get<SoundVolumeSettings>(LocalSettingsType.SoundVolume);
            Assert.Equal((0.25f, 0.5f, 0.75f), (volume.Bgm, volume.SE, volume.Voice));
            Assert.Equal(42, restarted.GetInt(LocalSettingsType.AssetBundleVersion));
        }
    }
}
