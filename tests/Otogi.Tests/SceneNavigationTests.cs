using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using Xunit;

namespace Otogi.Tests
{
    // Job 6: SceneChanger's Next keeps the scene left and its context in the history, Prev goes back to it, ToSandbox
    // and ToTitle go without history. Starts and ends on Title.
    [Collection("game")]
    public class SceneNavigationTests
    {
        public SceneNavigationTests(StartedGame game) => Assert.True(game.ReachedTitle, game.Printed);

        private static bool On(string scene) =>
            Player.RunUntil(() => SceneManager.GetActiveScene().name == scene && SceneChanger.Instance.MainScene.name == scene, 10);

        [Fact]
        public void NextPrevKeepHistoryAndContexts()
        {
            var changer = SceneChanger.Instance;
            changer.ClearHistory();
            var sandboxContext = new object();
            changer.Next(UnityConstants.UnitySceneNames.CyneNixSandbox, sandboxContext);
            Assert.True(On(UnityConstants.UnitySceneNames.CyneNixSandbox));
            Assert.Equal(UnityConstants.UnitySceneNames.Title, changer.GetPreviousSceneName());

            changer.Next(UnityConstants.UnitySceneNames.Title, "to title");
            Assert.True(On(UnityConstants.UnitySceneNames.Title));
            Assert.Same(sandboxContext, changer.GetHistoryContext());

            changer.Prev();
            Assert.True(On(UnityConstants.UnitySceneNames.CyneNixSandbox));
            Assert.Equal(UnityConstants.UnitySceneNames.Title, changer.GetPreviousSceneName());

            changer.ClearHistory();
            changer.ToSandbox(UnityConstants.UnitySceneNames.CyneNixSandbox, false);
            Assert.True(On(UnityConstants.UnitySceneNames.CyneNixSandbox));
            changer.ToTitle();
            Assert.True(On(UnityConstants.UnitySceneNames.Title));
            Assert.Null(changer.GetHistoryContext());
        }
    }
}
