/*
 * Checks the friend list against answers written in the test. Two friends, a trophy master and one
 * friend's deck are placed under game.Data, master data is refreshed, and the Friend scene is
 * entered through SceneChanger. Private FriendData fields are read by reflection to check each
 * cell's labels, and buttons are pressed by invoking their onClick rather than by pointer taps.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

namespace Otogi.Tests
{
    // The friend list, reached by SceneChanger.Next from the started game. Ends on Title.
    [Collection("game")]
    public class FriendTests
    {
        private readonly StartedGame game;

        public FriendTests(StartedGame game) => this.game = game;

        /// <summary>
        /// Writes an answer file under game.Data, creating its folders first and overwriting any
        /// file already there.
        /// </summary>
        private void Answer(string path, string json)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(game.Data, path)));
            File.WriteAllText(Path.Combine(game.Data, path), json);
        }

        /// <summary>
        /// True once both the active scene and SceneChanger's main scene carry the name, waiting up
        /// to ten.
        /// </summary>
        private static bool On(string scene) =>
            Player.RunUntil(() => SceneManager.GetActiveScene().name == scene && SceneChanger.Instance.MainScene.name == scene, 10);

        /// <summary>
        /// Reads a private Button field of a cell by reflection; a renamed field makes GetField
        /// return null and GetValue throw.
        /// </summary>
        private static Button ButtonOf(FriendData cell, string field) =>
            (Button)typeof(FriendData).GetField(field, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(cell);

        // Each friend's rank, name, trophy and last-login text; choosing one enables the request button; the
        // detail button shows the friend's deck from the server.
        [Fact]
        public void FriendsListedWithLastLoginAndTheirDeck()
        {
            Answer("master/MTrophies.json.json", "[{\"id\": 4, \"n\": \"Dragon Slayer\"}]");
            // The refresh makes the new trophy master visible, so trophy id 4 can show its name.
            Assert.True(SkillTopTests.RefreshMasterData());
            // The first friend's last login is three days back, in round-trip format; the second
            // friend's is the current time.
            var login = System.DateTime.UtcNow.AddDays(-3).ToString("o");
            Answer("api/UFriend.json", $"[{{\"Id\": 501, \"TorvatraUserId\": \"501\", \"Name\": \"Kintaro\", \"Level\": 40, \"MMonsterId\": 10011, \"UMonsterId\": 9, \"LastLogin\": \"{login}\", \"FriendStatus\": 1, \"MTrophyId\": 4}}," +
                $"{{\"Id\": 502, \"TorvatraUserId\": \"502\", \"Name\": \"Urashima\", \"Level\": 8, \"MMonsterId\": 10011, \"UMonsterId\": 10, \"LastLogin\": \"{System.DateTime.UtcNow:o}\", \"FriendStatus\": 1}}]");
            Answer("api/UFriend/Deck/501/0.json", "{\"UParty\": {\"Id\": 1, \"Fav\": false, \"Position\": 0, \"Type\": 0, \"UParties\": [" +
                "{\"Id\": 11, \"Fav\": false, \"Position\": 1, \"UMonster\": {\"Id\": 9, \"Fav\": false, \"InsideParty\": true, \"InsidePartyPreset\": false, \"Level\": 40, \"TotalExp\": 0, \"CurrentExp\": 0, \"NextExp\": 0, \"MMonsterId\": 10011, \"IsHelper\": false}}]}," +
                "\"USpiritSlots\": [{\"Attribute\": 1, \"USpirit\": {\"Id\": 3, \"Fav\": false, \"Level\": 5, \"MSpiritId\": 31}}]}");
            SceneChanger.Instance.ClearHistory();
            SceneChanger.Instance.Next(UnityConstants.UnitySceneNames.Friend);
            Assert.True(On(UnityConstants.UnitySceneNames.Friend), game.Printed);
            var scene = GameObject.Find("Friend").transform;
            // Cells are found by object name, "Friend" plus the friend id; SingleOrDefault throws
            // if two cells share a name.
            FriendData Cell(int id) => scene.GetComponentsInChildren<FriendData>().SingleOrDefault(c => c.gameObject.name == "Friend" + id);
            Assert.True(Player.RunUntil(() => Cell(502) != null), game.Printed);
            string TextOf(FriendData cell, string field) => ((Text)typeof(FriendData).GetField(field, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(cell)).text;
            // Level 40 shows as the rank and trophy id 4 as its master name, while the second
            // friend has no trophy id.
            Assert.Equal(("40", "Kintaro", "Dragon Slayer", "3天前"), (TextOf(Cell(501), "rank"), TextOf(Cell(501), "name"), TextOf(Cell(501), "trophy"), TextOf(Cell(501), "lastLogin")));
            Assert.Equal(("無設定", "登入中"), (TextOf(Cell(502), "trophy"), TextOf(Cell(502), "lastLogin")));

            var request = scene.Find("requestButton").GetComponent<Button>();
            Assert.False(request.interactable);
            // Choosing one friend enables the request button and puts that friend's id, and only
            // it, in SelectedIds.
            ButtonOf(Cell(501), "toggleButton").onClick.Invoke();
            Assert.True(request.interactable);
            Assert.Equal(new[] { 501 }, scene.GetComponent<FriendScene>().SelectedIds);

            ButtonOf(Cell(501), "detailButton").onClick.Invoke();
            Assert.True(Player.RunUntil(() => scene.Find("detailPanel").gameObject.activeSelf), game.Printed);
            Assert.Contains("GET /api/UFriend/Deck/501/0", game.Printed);
            Assert.Equal("Kintaro", scene.Find("detailNameText").GetComponent<Text>().text);
            // The deck holds one party member and one spirit slot, so only the first party object
            // and the first spirit object are active.
            Assert.Equal(new[] { true, false, false }, new[] { "party1", "party2", "party3" }.Select(n => scene.Find(n).gameObject.activeSelf));
            Assert.Equal(new[] { true, false }, new[] { "spirit1", "spirit2" }.Select(n => scene.Find(n).gameObject.activeSelf));
            SceneChanger.Instance.ToTitle();
            Assert.True(On(UnityConstants.UnitySceneNames.Title));
        }
    }
}
