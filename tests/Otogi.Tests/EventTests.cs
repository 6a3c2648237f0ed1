using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

namespace Otogi.Tests
{
    // Issue 7: the event scenes reached by SceneChanger with their EventId, and the home's banners, on the answers in
    // example/data (events 7 Unison, 8 Reward, 11 Collection, 5603 April Fool). Each test ends on Title.
    [Collection("game")]
    public class EventTests
    {
        private readonly StartedGame game;

        public EventTests(StartedGame game) => this.game = game;

        // The active object at a path of names from a root, as the example's tap finds it.
        private static GameObject Obj(string path)
        {
            var names = path.Split('/');
            var found = World.Roots.FirstOrDefault(r => r.activeInHierarchy && r.name == names[0]);
            foreach (var name in names.Skip(1))
            {
                if (found == null) return null;
                found = Enumerable.Range(0, found.transform.childCount).Select(i => found.transform.GetChild(i).gameObject)
                    .FirstOrDefault(c => c.activeInHierarchy && c.name == name);
            }
            return found;
        }

        private static string Text(string path) => Obj(path)?.GetComponent<Text>().text;

        private int Count(string request) => game.Printed.Split(request).Length - 1;

        private static void Open(string scene, object context)
        {
            SceneChanger.Instance.Next(scene, context);
            Assert.True(Player.RunUntil(() => SceneManager.GetActiveScene().name == scene && SceneChanger.Instance.MainScene.name == scene, 10));
        }

        private static void BackToTitle()
        {
            SceneChanger.Instance.ToTitle();
            Assert.True(Player.RunUntil(() => SceneManager.GetActiveScene().name == "Title", 10));
        }

        [Fact]
        public void UnisonEventShowsPeriodBossAndRoomAndLeavesTheParty()
        {
            Open(UnityConstants.UnitySceneNames.UnisonEvent, new UnisonEventScene.Arguments { EventId = 7 });
            Assert.True(Player.RunUntil(() => Text("UnisonEvent/roomPanel/memberText") == "2/4", 10), game.Printed);
            Assert.Equal("2026年12月01日(週二)～2026年12月31日(週四)23:59為止", Text("UnisonEvent/sceneFooter/startAndEndDateText"));
            Assert.Equal("2030/01/07 23:59", Text("UnisonEvent/exchangePanel/periodText"));
            Assert.Equal("7500/10000", Text("UnisonEvent/statusPanel/hpText"));
            Assert.Equal("Deal 5000 damage", Text("UnisonEvent/rewardPanel/missionTitleText"));

            Pointer.Tap(Obj("UnisonEvent/sceneFooter/questButton"));
            Assert.True(Player.RunUntil(() => Count("GET /api/Worlds/7") > 0, 10), game.Printed);

            var infos = Count("GET /api/Events/7 ");
            Pointer.Tap(Obj("UnisonEvent/sceneFooter/retireButton"));
            Assert.True(Player.RunUntil(() => Obj("YesNoDialog/yesButton") != null, 10));
            Pointer.Tap(Obj("YesNoDialog/yesButton"));
            Assert.True(Player.RunUntil(() => Count("POST /api/Events/7/leaveParty") == 1 && Count("GET /api/Events/7 ") > infos, 10), game.Printed);
            BackToTitle();
        }

        [Fact]
        public void HomeBannersShowTheirImagesAndATapOpensTheEvent()
        {
            Open(UnityConstants.UnitySceneNames.HomeTop, null);
            Assert.True(Player.RunUntil(() => Obj("HomeTop/bannerParent/CollaborationBanner1") != null, 10), game.Printed);
            Assert.True(Player.RunUntil(() => Obj("HomeTop/bannerParent/DownBanner1/bannerImage").GetComponent<Image>().sprite != null, 10));
            Assert.Contains("GET /static/sp/Banner/Large/reward.png", game.Printed);
            Assert.Contains("GET /static/sp/Banner/Icon/collection.png", game.Printed);

            Pointer.Tap(Obj("HomeTop/bannerParent/LeftBanner2/bannerButton"));
            Assert.True(Player.RunUntil(() => SceneManager.GetActiveScene().name == UnityConstants.UnitySceneNames.RewardEvent, 10), game.Printed);
            Assert.True(Player.RunUntil(() => Count("GET /api/Events/8 ") >= 2, 10), game.Printed); // the banner's look-up, then the scene's
            BackToTitle();
        }
    }
}
