using UniRx;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;
using static Otogi.Tests.Screen;

namespace Otogi.Tests
{
    // The episodes. The character list and a character's episodes from MAdults (example/data), the play
    // window to Adventure and back through the stack with the gift received, then back to the scene before. Ends on Title.
    [Collection("game")]
    public class EpisodeTests : IDisposable
    {
        private const string Manager = "Episode/episodePanelManager/";
        private readonly StartedGame game;
        // after the tutorial, Adventure goes back to the scene it was given (another test may have left the tutorial's step)
        private static readonly System.Reflection.FieldInfo Step = typeof(TutorialManager).GetField("status", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
        /// <summary>
        /// A field initializer runs before the constructor body, so this reads the step before it
        /// is set to TutorialEnd; Dispose puts it back.
        /// </summary>
        private readonly object step = Step.GetValue(TutorialManager.Instance);

        public EpisodeTests(StartedGame game)
        {
            this.game = game;
            Step.SetValue(TutorialManager.Instance, Constant.Tutorialstatus.TutorialEnd);
        }

        public void Dispose() => Step.SetValue(TutorialManager.Instance, step);

        private static GameObject Obj(string path)
        {
            var names = path.Split('/');
            // Only active objects count. A root takes the first match and a child the last in
            // sibling order, so of same-named clones the later one is found. A missing step gives
            // null instead of an exception.
            var found = World.Roots.FirstOrDefault(r => r.activeInHierarchy && r.name == names[0]);
            foreach (var name in names.Skip(1))
                found = found == null ? null : Enumerable.Range(0, found.transform.childCount).Select(i => found.transform.GetChild(i).gameObject)
                    .LastOrDefault(c => c.activeInHierarchy && c.name == name);
            return found;
        }

        /// <summary>
        /// No list yet gives an empty array, so the waits stay false instead of throwing.
        /// </summary>
        private static string[] Cells(string list) => Obj(Manager + list + "/content")?.GetComponentsInChildren<Text>().Select(t => t.text).ToArray() ?? new string[0];

        /// <summary>
        /// Both the active scene and SceneChanger's main scene must have arrived within the wait of
        /// 10.
        /// </summary>
        private static bool On(string scene) => Player.RunUntil(() => SceneManager.GetActiveScene().name == scene && SceneChanger.Instance.MainScene.name == scene, 10);

        [Fact]
        public void ListsPlaysAStoryReceivesItsGiftAndGoesBackThroughTheStack()
        {
            var before = SceneManager.GetActiveScene().name; // Title when the tests before left it there
            SceneChanger.Instance.Next(UnityConstants.UnitySceneNames.Episode, null);
            Assert.True(On("Episode"));
            Assert.True(Player.RunUntil(() => Cells("episodeCharaList").Length == 1, 10), game.Printed);
            Tap(Manager + "episodeCharaList/content/cell(Clone)");
            Assert.True(Player.RunUntil(() => Cells("episodeDetailList").SequenceEqual(new[] { "First meeting", "Second visit" }), 10), game.Printed);
            Assert.Contains("GET /api/MAdults/VieableEpisodeList/101", game.Printed);
            var cells = Obj(Manager + "episodeDetailList/content").GetComponentsInChildren<Button>();
            Assert.False(cells[1].interactable); // not viewable yet

            cells[0].onClick.Invoke();
            Tap(Manager + "scenePlayWindow/first");
            Assert.True(On("Adventure"));
            Tap("Adventure/player/skipButton");
            Assert.True(On("Episode"), game.Printed);
            Assert.True(Player.RunUntil(() => Obj(Manager + "sendGiftWindow/content/rewardCell(Clone)")?.GetComponent<Text>().text == "Stamina potion×3", 10), game.Printed);
            Assert.Contains("GET /api/MSceneAdultFlow/SendGift/11", game.Printed);
            // The detail list is unchanged after the round trip through Adventure.
            Assert.Equal(new[] { "First meeting", "Second visit" }, Cells("episodeDetailList"));

            Tap(Manager + "sendGiftWindow/ok");
            // Counts occurrences in the printed log: n matches split it into n + 1 pieces.
            int Lists() => game.Printed.Split("GET /api/MAdults/AltViewableRootMMonsterIds").Length - 1;
            var lists = Lists();
            Tap("Episode/episodeSceneFooter/backButton"); // the character list from the stack
            // Going back builds the character list again with exactly one new request.
            Assert.True(Player.RunUntil(() => Obj(Manager + "episodeDetailList") == null && Lists() == lists + 1 && Cells("episodeCharaList").Length == 1, 10));
            Assert.True(Player.RunUntil(() => !UnityEngine.Object.FindObjectOfType<FadePanel>(), 10)); // the fade-in from Adventure is over
            Tap("Episode/episodeSceneFooter/backButton"); // the stack is empty: the scene before
            Assert.True(On(before), before + " " + SceneManager.GetActiveScene().name);
            SceneChanger.Instance.ToTitle();
            Assert.True(On("Title"));
        }
    }
}
