using Albevio;
using UniRx;
using Otogi.Settings;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

namespace Otogi.Tests
{
    // The small windows, opened as their scenes would open them, on the started game.
    [Collection("game")]
    public class SmallWindowsTests
    {
        private readonly StartedGame game;

        public SmallWindowsTests(StartedGame game) => this.game = game;

        // No scene class of the source holds these windows (scene data): each is loaded as a scene of its own beside
        // Title, its fields blank parts, and shown.
        private static T Open<T>(Window.Arguments args = null) where T : Window
        {
            // Loaded additively so Title stays loaded underneath.
            SceneManager.LoadScene(typeof(T).Name, LoadSceneMode.Additive);
            // One frame lets the loaded scene's roots appear in World.Roots.
            Player.RunFrame();
            // First throws if no root holds a T. An earlier instance that was never unloaded would
            // be found first.
            var window = World.Roots.Select(r => r.GetComponent<T>()).First(w => w != null);
            window.Show(args);
            Player.RunFrames(120); // the open animation
            return window;
        }

        private void Answer(string path, string json)
        {
            path = Path.Combine(game.Data, path);
            // Answers may go into folders the data copy doesn't have.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, json);
        }

        private static Transform Child(Component root, string name) => root.transform.Find(name);

        // The window shows the volumes kept before the start (StartedGame), which the start applied; the sliders
        // set AudioManager's volumes and their texts; OK keeps them in the local settings.
        [Fact]
        public void SoundSettingsChangeVolumesAndKeepThem()
        {
            var window = Open<SoundSettingsWindow>();
            // 75 and 25 come from the Bgm 0.75 and Voice 0.25 that StartedGame kept, shown as
            // percents.
            Assert.Equal(("75", "25"), (Child(window, "bgmVolumeText").GetComponent<Text>().text, Child(window, "voiceVolumeText").GetComponent<Text>().text));
            // Setting a Slider's value fires onValueChanged, which sets AudioManager's volume and
            // the text: 0.4 shows as "40".
            Child(window, "bgmSlider").GetComponent<Slider>().value = 0.4f;
            Child(window, "seSlider").GetComponent<Slider>().value = 0.25f;
            Assert.Equal(0.4f, AudioManager.Instance.Bgm.volume);
            Assert.Equal(0.25f, AudioManager.Instance.SE.volume);
            Assert.Equal("40", Child(window, "bgmVolumeText").GetComponent<Text>().text);
            Child(window, "okButton").GetComponent<Button>().onClick.Invoke();
            // OK closes the window by deactivating it.
            Assert.True(Player.RunUntil(() => !window.gameObject.activeSelf, 5));
            var kept = LocalUserSettings.Instance.Get<SoundVolumeSettings>(LocalSettingsType.SoundVolume);
            Assert.Equal((0.4f, 0.25f), (kept.Bgm, kept.SE));
            // Unloaded so a later Open finds a fresh window.
            SceneManager.UnloadSceneAsync(nameof(SoundSettingsWindow));
        }

        // The owned stamps listed with the favourite marked; choosing another, taking the first off and
        // confirming puts the favourites to the server's preferences.
        [Fact]
        public void StampsChosenAsFavouritesGoToThePreferences()
        {
            // BattleStamps is a string holding a JSON array, here the single favourite 2.
            Answer("api/UUser/Preferences.json", "{\"BattleStamps\": \"[2]\"}");
            Answer("api/UUser/Preference/BattleStamps.POST.json", "true");
            GlobalDataManager.Instance.UpdateUserPreference().Subscribe();
            // The preferences must be loaded before the window opens.
            Assert.True(Player.RunUntil(() => GlobalDataManager.Instance.UserPreference.Value != null));
            // Given unsorted on purpose: the cells list them by id as 1, 2, 3.
            var stamps = new[] { 3, 1, 2 }.Select(id => new Otogi.ApiClients.UserStampViewModel { MStampId = id }).ToArray();
            var window = Open<StampSetWindow>(new StampSetWindow.Arguments(stamps, new int?[] { 2 }));
            var cells = window.GetComponentsInChildren<StampListCell>();
            Assert.Equal(new[] { 1, 2, 3 }, cells.Select(c => c.Id));
            Assert.Equal(new[] { false, true, false }, cells.Select(c => c.IsSelected));
            Assert.Equal(2, Child(window, "favoriteStampContent/cell1").GetComponent<StampSetListCell>().Id); // the scene's favourite slots
            // cells[2] is stamp 3, chosen here. cells[1] is stamp 2, the old favourite, taken off
            // next, which leaves [3].
            Child(cells[2], "itemButton").GetComponent<Button>().onClick.Invoke();
            Child(cells[1], "itemButton").GetComponent<Button>().onClick.Invoke(); // taken off again
            // The cells are set up again so IsSelected is re-read from the window's choice.
            window.GetComponentInChildren<RespondToLayoutElement>().RefreshScrollContentData(); // set up again, as on a scroll
            Assert.Equal(new[] { false, false, true }, cells.Select(c => c.IsSelected));
            Child(window, "confirmButton").GetComponent<Button>().onClick.Invoke();
            Assert.True(Player.RunUntil(() => game.Printed.Contains("/api/UUser/Preference/BattleStamps")), game.Printed);
            // Searched from the request onwards, so the "[3]" found belongs to that request or one
            // after it.
            Assert.Contains("\"Value\":\"[3]\"", game.Printed.Substring(game.Printed.IndexOf("/api/UUser/Preference/BattleStamps")));
            Assert.Equal("[3]", Global.UserMng.preference.BattleStamps);
            SceneManager.UnloadSceneAsync(nameof(StampSetWindow));
        }

        // The name field prefilled with the sign-in profile's display name; the name typed is sent, the user's
        // data read again, and the tutorial popup's OK moves the tutorial on from its start.
        [Fact]
        public void RenameSendsTheNameTyped()
        {
            Answer("johren/profile.json", "{\"entry\": [{\"displayName\": \"Sora\"}]}");
            Answer("api/UUser/SetNewName.POST.json", "true");
            Answer("api/UUsers/TutorialStatus/Registration.POST.json", "1");
            var window = Open<RenameWindow>();
            var input = Child(window, "renameInputField").GetComponent<InputField>();
            Assert.True(Player.RunUntil(() => input.text == "Sora"));
            input.text = "Kaguya";
            // Split gives the count of atom requests plus one. Counting before the tap proves the
            // user's data is read again after it.
            var atoms = game.Printed.Split("GET /api/UUser/atom").Length;
            Child(window, "resultButton").GetComponent<Button>().onClick.Invoke();
            var tutorial = Child(window, "tutorialWindow");
            // The tutorial popup is a child of the window, yet it stays active while the window
            // hides.
            Assert.True(Player.RunUntil(() => tutorial.gameObject.activeSelf && !window.gameObject.activeSelf, 10), game.Printed);
            Assert.Contains("POST /api/UUser/SetNewName?newName=Kaguya", game.Printed);
            Assert.True(game.Printed.Split("GET /api/UUser/atom").Length > atoms);
            Child(tutorial, "okButton").GetComponent<Button>().onClick.Invoke();
            Assert.True(Player.RunUntil(() => game.Printed.Contains("/api/UUsers/TutorialStatus/Registration")), game.Printed);
            SceneManager.UnloadSceneAsync(nameof(RenameWindow));
        }
    }
}
