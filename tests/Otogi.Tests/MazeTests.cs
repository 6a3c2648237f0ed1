/*
 * Plays the maze scene through its UI. Each test goes from Title to GameScene with an automatic
 * fade, picks a character, and waits for the timer to read 00:01. It then taps buttons, presses
 * keys or reads labels found by path under the GameScene object. Scene is null while another scene
 * is active, so At may only be used once the maze is loaded. The score test rewrites the login
 * bonus answers in the data folder and restores them in a finally block, and the editor test
 * deletes the map file it saved.
 */
using Assets.Scripts;
using Assets.Scripts.GameLogic;
using Assets.Scripts.GameVisualization;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;
using static Otogi.Tests.Screen;

namespace Otogi.Tests
{
    // The Cosette maze (GameScene, reached by SceneChanger as the April Fool scenes go to it): the
    // play, the score sent and shown, the map editor. Each starts the maze from Title and ends on Title.
    [Collection("game")]
    public class MazeTests
    {
        private readonly StartedGame game;

        public MazeTests(StartedGame game) => this.game = game;

        /// <summary>
        /// Null while another scene is active or before a GameScene component is found; each load
        /// gives a new object, which the retry check compares by reference.
        /// </summary>
        private static GameObject Scene => SceneManager.GetActiveScene().name == "GameScene"
            ? UnityEngine.Object.FindObjectOfType<GameScene>()?.gameObject : null;

        private static GameObject At(string path) => Scene.transform.Find(path).gameObject;

        /// <summary>
        /// The unit whose type is PlayerUnit, or null when none exists yet, which StartMaze relies
        /// on to recognise character select.
        /// </summary>
        private static GameUnit PlayerUnit =>
            Scene.GetComponentsInChildren<GameUnit>().FirstOrDefault(u => u.UnitType == PathPointState.PlayerUnit);

        // Title -> GameScene, Dorothy chosen, until the timer runs.
        private static void StartMaze()
        {
            SceneChanger.Instance.Next(UnityConstants.UnitySceneNames.GameScene, null, new FadeTransition(FadeTransition.Control.Auto), true);
            Assert.True(Player.RunUntil(() => Scene != null && PlayerUnit == null, 10));
            Pointer.Tap(At("characterSelect/dorothyButton"));
            Pointer.Tap(At("characterSelect/okButton"));
            // Waits up to 20 seconds for the timer label to read 00:01, which is when the tests
            // begin to act on the running game.
            Assert.True(Player.RunUntil(() => At("timer/timerLabel").GetComponent<Text>().text == "00:01", 20));
        }

        [Fact]
        public void PlayerMovesLightRunsDownAndContactEndsTheGame()
        {
            StartMaze();
            var player = PlayerUnit;
            Assert.True(player.Unstopable); // Dorothy's gift
            Assert.Contains(Scene.GetComponentsInChildren<GameUnit>(), u => u.UnitType == PathPointState.DestinationTypeEnemy);
            // The start position is kept in its own Coord so it can be compared with
            // player.Position after the moves.
            var from = new Coord(player.Position);
            Pointer.Tap(At("playerInputController/rightButton"));
            Assert.Equal(UnitStepDirections.Right, player.Direction);
            // The arrow key is held across exactly one frame and released before the direction is
            // checked, so the keyboard path is tested apart from the on-screen button.
            Keys.Press(KeyCode.DownArrow);
            Player.RunFrame();
            Keys.Release(KeyCode.DownArrow);
            Assert.Equal(UnitStepDirections.Down, player.Direction);
            // Passes when the player has moved on either axis, or when the game ended before any
            // move could be seen.
            Assert.True(Player.RunUntil(() => player.Position.x != from.x || player.Position.y != from.y || At("gameOver").activeSelf, 10));

            var gauge = At("lightGage/lightGage").GetComponent<Image>();
            Assert.True(gauge.fillAmount < 1f); // 1/49 a second for Dorothy's 50 seconds of light
            // The Cosette chases the player by path finding until they touch.
            Assert.True(Player.RunUntil(() => At("result").activeSelf, 60));
            Assert.True(At("gameOver").activeSelf);
            BackToTitle();
        }

        [Fact]
        public void ScoreGoesToTheServerWithTheSignaturesAndTheResultShowsIt()
        {
            StartMaze();
            // The result is only complete once the point label has text, so the wait covers both
            // the window and its score.
            Assert.True(Player.RunUntil(() => At("result").activeSelf && At("result/pointLabel").GetComponent<Text>().text != "", 60));
            var timer = Scene.GetComponentInChildren<Assets.Scripts.GameVisualization.Timer>();
            // Whole seconds of play; for example, 1 minute and 7.8 seconds gives 60 + 7 = 67, the
            // Score expected in the posted body.
            var seconds = timer.Minutes * 60 + (int)timer.Seconds;
            Assert.Contains("POST /api/MiniGames/ping", game.Printed);
            Assert.DoesNotContain("\"ReferenceLoopHandling\"", game.Printed.Split("POST /api/MiniGames/ping")[1].Split('\n')[1]); // the line after: no settings as its body
            // The exact JSON body: the score in whole seconds, CharacterId 2, and one signature
            // under the key "1".
            Assert.Contains($"{{\"Score\":{seconds},\"CharacterId\":2,\"Sushi\":{{\"1\":\"signature-1\"}}}}", game.Printed);
            // The result timer shows the same minutes and whole seconds, each padded to two
            // digits, for example 01:07.
            Assert.Equal($"{timer.Minutes:D2}:{(int)timer.Seconds:D2}", At("result/timerLabel").GetComponent<Text>().text);
            Assert.Equal("120", At("result/pointLabel").GetComponent<Text>().text);
            Assert.Equal("コゼコゼ", At("result/serifLabel").GetComponent<Text>().text);
            // For 120 points, rarity icons 1 to 3 are shown and 4 and 5 are hidden.
            Assert.Equal(new[] { true, true, true, false, false },
                new[] { 1, 2, 3, 4, 5 }.Select(i => At($"result/rarity{i}").activeSelf).ToArray());
            // The pings stop with the game.
            int Pings() => game.Printed.Split("POST /api/MiniGames/ping").Length;
            // Splitting on the ping line gives one more piece than the pings printed so far; only
            // whether the count changes matters.
            var pings = Pings();
            var since = Player.Time;
            // Waits until Player.Time is 25 seconds past the start, bounded by the 20-second
            // limit; no new ping may be printed in that time.
            Player.RunUntil(() => Player.Time > since + 25, 20);
            Assert.Equal(pings, Pings());

            // Retry plays again; the title button leaves for the login bonus that the server has today (else the event).
            var first = Scene;
            Pointer.Tap(At("result/retryButton"));
            // Retry loads the scene again, seen as a non-null GameScene object that differs by
            // reference from the first.
            Assert.True(Player.RunUntil(() => Scene != null && Scene != first, 10));
            Player.RunFrames(30); // the fade ends: a change asked during a fade is lost
            var users = Path.Combine(game.Data, "api", "UUsers");
            // The user answers are rewritten so the title button finds a login bonus; the finally
            // block puts back false and an empty list for later tests.
            File.WriteAllText(Path.Combine(users, "HasLoginBonus.json"), "true");
            File.WriteAllText(Path.Combine(users, "LoginBonus.json"), "[{\"GroupId\": 3, \"NavigationMMonsterId\": 1, \"Order\": 1, \"CurrentLoginCount\": 2}]");
            try
            {
                Pointer.Tap(At("result/titleButton"));
                // Args is set once the login bonus scene has its data, and the single bonus
                // written above must arrive with GroupId 3.
                Assert.True(Player.RunUntil(() => UnityEngine.Object.FindObjectOfType<LoginBonusScene>()?.Args != null, 10));
                Assert.Equal(3, UnityEngine.Object.FindObjectOfType<LoginBonusScene>().Args.LoginBonuses.Single().GroupId);
                // Lets the login bonus scene's fade end before BackToTitle asks for another scene
                // change.
                Player.RunFrames(30);
            }
            finally
            {
                File.WriteAllText(Path.Combine(users, "HasLoginBonus.json"), "false");
                File.WriteAllText(Path.Combine(users, "LoginBonus.json"), "[]");
            }
            BackToTitle();
        }

        [Fact]
        public void MapEditorResetsSavesAndLoadsTheMap()
        {
            StartMaze();
            var map = Scene.GetComponentInChildren<MapManager>().LogicMap;
            Assert.Equal(PathPointState.Blocked, map.GetPoint(new Coord(15, 12)).State); // from Resources/AOMap
            Pointer.Tap(At("editButton"));
            Assert.True(Scene.GetComponent<GameScene>().Edit);
            Assert.False(At("gameUI").activeSelf);

            // A fresh GUID in the name keeps the saved file apart from any other map file with the
            // same prefix.
            var name = "maze-test-" + Guid.NewGuid().ToString("N");
            Scene.transform.Find("fileName").GetComponent<InputField>().text = name;
            Pointer.Tap(At("saveButton"));
            // Reset turns the blocked point at (15, 12) into Path, and load then brings back
            // Blocked, so the saved file must have held the map from before the reset.
            Pointer.Tap(At("resetButton"));
            Assert.Equal(PathPointState.Path, map.GetPoint(new Coord(15, 12)).State);
            Pointer.Tap(At("loadButton"));
            Assert.Equal(PathPointState.Blocked, map.GetPoint(new Coord(15, 12)).State);
            BackToTitle();
            // Searches the folder of Desktop\name.json; the leading * in the pattern also matches
            // a file whose name has a prefix. The files are deleted before the count is checked,
            // so a failed check leaves nothing behind.
            var saved = Directory.GetFiles(Path.GetDirectoryName(Path.GetFullPath(
                $@"{Environment.GetFolderPath(Environment.SpecialFolder.Desktop)}\{name}.json")), "*" + name + ".json");
            foreach (var file in saved) File.Delete(file);
            Assert.Single(saved);
        }
    }
}
