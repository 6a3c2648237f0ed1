using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using Xunit;

namespace Otogi.Tests
{
    // SceneChanger's Next keeps the scene left and its context in the history, Prev goes back to it, ToSandbox
    // and ToTitle go without history; FromBattle returns to the event scene left for the battle with that event's
    // context. Starts and ends on Title.
    [Collection("game")]
    public class SceneNavigationTests
    {
        private readonly StartedGame game;

        public SceneNavigationTests(StartedGame game) => this.game = game;

        /// <summary>
        /// Both the active scene and SceneChanger's main scene must match, so a load that is still
        /// in progress does not count.
        /// </summary>
        private static bool On(string scene) =>
            Player.RunUntil(() => SceneManager.GetActiveScene().name == scene && SceneChanger.Instance.MainScene.name == scene, 10);

        [Fact]
        public void NextPrevKeepHistoryAndContexts()
        {
            var changer = SceneChanger.Instance;
            // The history is cleared so it holds only what this test adds, with Title as the scene
            // left.
            changer.ClearHistory();
            var sandboxContext = new object();
            changer.Next(UnityConstants.UnitySceneNames.CyneNixSandbox, sandboxContext);
            Assert.True(On(UnityConstants.UnitySceneNames.CyneNixSandbox));
            Assert.Equal(UnityConstants.UnitySceneNames.Title, changer.GetPreviousSceneName());

            changer.Next(UnityConstants.UnitySceneNames.Title, "to title");
            Assert.True(On(UnityConstants.UnitySceneNames.Title));
            // The context stored belongs to the scene left, so it is sandboxContext and not "to
            // title".
            Assert.Same(sandboxContext, changer.GetHistoryContext());

            changer.Prev();
            Assert.True(On(UnityConstants.UnitySceneNames.CyneNixSandbox));
            // Going back keeps the sandbox's own earlier entry, Title.
            Assert.Equal(UnityConstants.UnitySceneNames.Title, changer.GetPreviousSceneName());

            changer.Next(UnityConstants.UnitySceneNames.UnisonEvent, new UnisonEventScene.Arguments { EventId = 7 });
            Assert.True(On(UnityConstants.UnitySceneNames.UnisonEvent));
            changer.Next(UnityConstants.UnitySceneNames.CyneNixSandbox); // stands for the battle
            Assert.True(On(UnityConstants.UnitySceneNames.CyneNixSandbox));
            GlobalDataManager.Instance.InitializedQuestDetailsViewModel(); // as the quest's start leaves it
            // Each request for event 7's background shows the event scene was opened with EventId
            // 7.
            int EventImages() => game.Printed.Split("GET /static/sp/events/7/background.png").Length;
            var before = EventImages();
            // FromBattle returns to UnisonEvent and skips the sandbox that stands for the battle.
            changer.FromBattle();
            Assert.True(On(UnityConstants.UnitySceneNames.UnisonEvent));
            Assert.True(Player.RunUntil(() => EventImages() > before, 10), game.Printed); // the event's id came back
            changer.Next(UnityConstants.UnitySceneNames.CyneNixSandbox);
            Assert.True(On(UnityConstants.UnitySceneNames.CyneNixSandbox));
            before = EventImages();
            changer.Prev();
            Assert.True(On(UnityConstants.UnitySceneNames.UnisonEvent));
            Assert.True(Player.RunUntil(() => EventImages() > before, 10), game.Printed); // back with the context it was left with

            changer.ClearHistory();
            changer.ToSandbox(UnityConstants.UnitySceneNames.CyneNixSandbox, false);
            Assert.True(On(UnityConstants.UnitySceneNames.CyneNixSandbox));
            changer.ToTitle();
            Assert.True(On(UnityConstants.UnitySceneNames.Title));
            // ToSandbox and ToTitle leave no history, so there is no context.
            Assert.Null(changer.GetHistoryContext());
        }
    }
}
