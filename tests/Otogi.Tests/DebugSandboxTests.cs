using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

namespace Otogi.Tests
{
    // The debug console and the sandbox scenes, on the started game. Ends on Title.
    [Collection("game")]
    public class DebugSandboxTests
    {
        private readonly StartedGame game;

        public DebugSandboxTests(StartedGame game) => this.game = game;

        // The console lists the last logs recorded (DebugLogRecorder, which SceneChanger makes first), coloured by type; a
        // cell's tap shows its message in the detail. No scene class holds the console: it is loaded as a scene.
        [Fact]
        public void ConsoleListsTheRecordedLogs()
        {
            // Logged before the console scene exists, so the console can only show it from the
            // recorder's history.
            Debug.LogWarning("a warning for the console");
            SceneManager.LoadScene(nameof(DebugConsole), LoadSceneMode.Additive);
            Player.RunFrames(3);
            // No scene class references the console, so it is found among the root objects by its
            // component.
            var console = World.Roots.Select(r => r.GetComponent<DebugConsole>()).First(c => c != null);
            var cells = console.transform.Find("cellParentTF").Cast<Transform>().ToArray();
            // Last: the same warning may already be recorded from an earlier run, and the newest
            // cell is the one checked.
            var warning = cells.Last(c => c.Find("MessageLabel").GetComponent<Text>().text.StartsWith("a warning for the console"));
            Assert.Equal(Color.yellow, warning.Find("MessageLabel").GetComponent<Text>().color);
            warning.GetComponent<Button>().onClick.Invoke();
            Assert.StartsWith("a warning for the console", console.transform.Find("detailLabel").GetComponent<Text>().text);
            // Unloaded, with a frame run, so later tests in the collection find no leftover
            // console.
            SceneManager.UnloadSceneAsync(nameof(DebugConsole));
            Player.RunFrame();
        }

        // CyneNixSandbox, reached by SceneChanger.ToSandbox, adds its buttons once the game is initialized; its
        // GetEnemyIcon loads the enemy icons' atlas and shows each icon in turn.
        [Fact]
        public void CyneNixSandboxShowsEnemyIcons()
        {
            // The asset manifest answer that names enemy_icon as a SpriteAtlas, which GetEnemyIcon
            // then fetches.
            File.WriteAllText(Path.Combine(game.Data, "assets", "Android", "enemy_icon.json"), "{\"enemy_icon\": \"SpriteAtlas\"}");
            SceneChanger.Instance.ToSandbox(UnityConstants.UnitySceneNames.CyneNixSandbox, false);
            GameObject Button(string name) => GameObject.Find("CyneNixSandbox/" + name);
            // The sandbox adds its buttons only once the game is initialized, so the button has to
            // be waited for.
            Assert.True(Player.RunUntil(() => Button("GetEnemyIconButton") != null, 10));
            Button("GetEnemyIconButton").GetComponent<Button>().onClick.Invoke();
            var icon = GameObject.Find("CyneNixSandbox/itemIcon").GetComponent<Image>();
            Assert.True(Player.RunUntil(() => icon.sprite?.name == "2071", 10), game.Printed);
            Assert.Contains("GET /assets/Android/enemy_icon", game.Printed);
            Assert.True(Player.RunUntil(() => icon.sprite?.name == "2075", 15)); // the last, a second of real time apart
            SceneChanger.Instance.ToTitle();
            Assert.True(Player.RunUntil(() => SceneManager.GetActiveScene().name == "Title", 10));
        }
    }
}
