using Albevio;
using Otogi.Settings;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

namespace Otogi.Tests
{
    // Issue 12's small windows, opened as their scenes would open them, on the started game.
    [Collection("game")]
    public class SmallWindowsTests
    {
        private readonly StartedGame game;

        public SmallWindowsTests(StartedGame game) => this.game = game;

        // No scene class of the source holds these windows (scene data): each is loaded as a scene of its own beside
        // Title, its fields blank parts, and shown.
        private static T Open<T>(Window.Arguments args = null) where T : Window
        {
            SceneManager.LoadScene(typeof(T).Name, LoadSceneMode.Additive);
            Player.RunFrame();
            var window = World.Roots.Select(r => r.GetComponent<T>()).First(w => w != null);
            window.Show(args);
            Player.RunUntil(() => false, 0.2f); // the open animation
            return window;
        }

        private static Transform Child(Component root, string name) => root.transform.Find(name);

        // Job 9: the sliders set AudioManager's volumes and their texts; OK keeps them in the local settings.
        [Fact]
        public void SoundSettingsChangeVolumesAndKeepThem()
        {
            var window = Open<SoundSettingsWindow>();
            Child(window, "bgmSlider").GetComponent<Slider>().value = 0.4f;
            Child(window, "seSlider").GetComponent<Slider>().value = 0.25f;
            Assert.Equal(0.4f, AudioManager.Instance.Bgm.volume);
            Assert.Equal(0.25f, AudioManager.Instance.SE.volume);
            Assert.Equal("40", Child(window, "bgmVolumeText").GetComponent<Text>().text);
            Child(window, "okButton").GetComponent<Button>().onClick.Invoke();
            Assert.True(Player.RunUntil(() => !window.gameObject.activeSelf, 5));
            var kept = LocalUserSettings.Instance.Get<SoundVolumeSettings>(LocalSettingsType.SoundVolume);
            Assert.Equal((0.4f, 0.25f), (kept.Bgm, kept.SE));
            SceneManager.UnloadSceneAsync(nameof(SoundSettingsWindow));
        }
    }
}
