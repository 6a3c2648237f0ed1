using Assets.Scenes.Main.Home.Scenes.Event.MiniGames.Sukima;
using Otogi.Battle;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using Xunit;

namespace Otogi.Tests
{
    // The Sukima game (SukimaGame, as the Collection event's footer goes to it): the level from its
    // description (Resources/MiniGames/Sukima/Levels/Level1), obstacles moving, the beam and its hits (the physics
    // stand-in simulates nothing, so the test reports the contacts as the physics engine would), chains, the result,
    // replay and return. Starts and ends on Title.
    [Collection("game")]
    public class SukimaTests
    {
        /// <summary>
        /// Null until the active scene is SukimaGame and holds a SukimaGameScene, so RunUntil can
        /// poll it while the scene is still changing.
        /// </summary>
        private static GameObject Scene => SceneManager.GetActiveScene().name == "SukimaGame"
            ? UnityEngine.Object.FindObjectOfType<SukimaGameScene>()?.gameObject : null;

        private static T Part<T>(string path) => Scene.transform.Find(path).GetComponent<T>();

        [Fact]
        public void BeamHitsChainAndTheResultShowsThePoints()
        {
            SceneChanger.Instance.Next(UnityConstants.UnitySceneNames.SukimaGame, null, new FadeTransition(FadeTransition.Control.Auto), false);
            // Waits for the level to be active, not only loaded: obstacles are counted and the
            // game is played right after.
            Assert.True(Player.RunUntil(() => Scene != null && Scene.GetComponentInChildren<GameLevel>()?.IsActive == true, 10));
            var obstacles = Scene.GetComponentsInChildren<PathNavigation>().Select(o => o.gameObject).ToArray();
            Assert.Equal(3, obstacles.Length); // two gems on a turning container, a plank on its path
            // Relies on the hierarchy order GetComponentsInChildren returns, with the plank coming
            // after both gems.
            var plank = obstacles[2].transform;
            var from = plank.localPosition;
            Player.RunFrames(10);
            Assert.NotEqual(from, plank.localPosition);
            Assert.NotEqual(0f, obstacles[0].transform.parent.rotation.eulerAngles.z); // the gems' container turns

            // Inactive objects are included, as the beam is hidden between shots.
            var beam = Scene.GetComponentInChildren<ColliderTrigger2D>(true).gameObject;
            var points = Part<TexturedNumber>("points");
            void Shoot() { Pointer.Tap(Scene); Assert.True(beam.activeSelf); }
            Shoot();
            Contacts.Trigger(beam, obstacles[0]);
            Assert.False(beam.activeSelf);
            Shoot();
            Contacts.Trigger(beam, obstacles[1]);
            // The first hit gives 100 and the second 200, so the total is 300.
            Assert.Equal(100 + 200, points.Value); // the second hit of a chain scores double
            Assert.Equal(2, Part<TexturedNumber>("chainAnimation/count").Value);
            Shoot();
            Assert.True(Player.RunUntil(() => !beam.activeSelf, 10)); // faded without a hit: the chain ends

            Contacts.Collide(obstacles[0], obstacles[1]); // the gems knock: a hit effect between them
            Assert.Contains(obstacles[0].transform.parent.GetComponentsInChildren<Transform>(), t => t.name == "fire_hit(Clone)");

            // Seven more shots after the three above make ten. Each one fades without a hit.
            for (var shot = 4; shot <= 10; shot++)
            {
                Shoot();
                Assert.True(Player.RunUntil(() => !beam.activeSelf, 10));
            }
            var result = Part<ResultPanel>("resultPanel");
            // A scale of 1 means the panel is open. The points may still be counting up, so both
            // are polled.
            Assert.True(Player.RunUntil(() => result.transform.localScale.x == 1f && Part<TexturedNumber>("resultPanel/gamePoints").Value == 300, 10));
            Assert.Equal(2, Part<TexturedNumber>("resultPanel/chainCount").Value);

            Pointer.Tap(result.transform.Find("replayButton").gameObject);
            // Replay closes the panel (scale 0) and clears the points.
            Assert.True(Player.RunUntil(() => result.transform.localScale.x == 0f, 10));
            Assert.Equal(0, points.Value);
            // The beam firing again shows that input works after replay.
            Shoot();

            Pointer.Tap(result.transform.Find("returnButton").gameObject); // back to the scene before (from Title: home)
            Assert.True(Player.RunUntil(() => SceneManager.GetActiveScene().name == "HomeTop", 10), SceneManager.GetActiveScene().name);
            Player.RunFrames(30); // the fade ends: a change asked during a fade is lost
            SceneChanger.Instance.ToTitle();
            Assert.True(Player.RunUntil(() => SceneManager.GetActiveScene().name == "Title", 10));
        }
    }
}
