using UniRx;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

namespace Otogi.Tests
{
    // Issue 12 job 5: the episodes. The character list and a character's episodes from MAdults (example/data), the play
    // window to Adventure and back through the stack with the gift received, then back to the scene before. Ends on Title.
    [Collection("game")]
    public class EpisodeTests : IDisposable
    {
        private const string Manager = "Episode/episodePanelManager/";
        private readonly StartedGame game;
        private readonly string atom, atomText;

        public EpisodeTests(StartedGame game)
        {
            this.game = game;
            atom = Path.Combine(game.Data, "api/UUser/atom.json");
            atomText = File.ReadAllText(atom);
        }

        public void Dispose()
        {
            File.WriteAllText(atom, atomText);
            var done = false;
            GlobalDataManager.Instance.UpdateAtom().Subscribe(_ => done = true);
            Player.RunUntil(() => done, 20);
        }

        private static GameObject Obj(string path)
        {
            var names = path.Split('/');
            var found = World.Roots.FirstOrDefault(r => r.activeInHierarchy && r.name == names[0]);
            foreach (var name in names.Skip(1))
                found = found == null ? null : Enumerable.Range(0, found.transform.childCount).Select(i => found.transform.GetChild(i).gameObject)
                    .LastOrDefault(c => c.activeInHierarchy && c.name == name);
            return found;
        }

        private static string[] Cells(string list) => Obj(Manager + list + "/content")?.GetComponentsInChildren<Text>().Select(t => t.text).ToArray() ?? new string[0];

        private static void Tap(string path)
        {
            Assert.True(Obj(path) != null, path);
            Pointer.Tap(Obj(path));
        }

        private static bool On(string scene) => Player.RunUntil(() => SceneManager.GetActiveScene().name == scene && SceneChanger.Instance.MainScene.name == scene, 10);

        [Fact]
        public void ListsPlaysAStoryReceivesItsGiftAndGoesBackThroughTheStack()
        {
            File.WriteAllText(atom, atomText.Replace("\"TutorialStatus\": 0", "\"TutorialStatus\": 99")); // after the tutorial, Adventure goes back
            var done = false;
            GlobalDataManager.Instance.UpdateAtom().Subscribe(_ => done = true);
            Assert.True(Player.RunUntil(() => done, 10));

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
            Assert.True(On("Episode"));
            Assert.True(Player.RunUntil(() => Obj(Manager + "sendGiftWindow/content/rewardCell(Clone)")?.GetComponent<Text>().text == "Stamina potion×3", 10), game.Printed);
            Assert.Contains("GET /api/MSceneAdultFlow/SendGift/11", game.Printed);
            Assert.Equal(new[] { "First meeting", "Second visit" }, Cells("episodeDetailList"));

            Tap(Manager + "sendGiftWindow/ok");
            Tap("Episode/episodeSceneFooter/backButton"); // the character list from the stack
            Assert.True(Player.RunUntil(() => Obj(Manager + "episodeDetailList") == null && Cells("episodeCharaList").Length == 1, 10));
            Tap("Episode/episodeSceneFooter/backButton"); // the stack is empty: the scene before
            Assert.True(On("Title"));
        }
    }
}
