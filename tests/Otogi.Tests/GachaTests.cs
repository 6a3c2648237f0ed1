/*
 * Exercises the Gacha scene against answers written per test. Open copies a placeholder image as
 * the gacha pictures and writes the effect asset list, the gacha list and gacha 1's details. It
 * then enters the scene and waits for the first roll button. Each test adds its own answers before
 * or during its steps and leaves through Close in finally. Objects are looked up by path with
 * GameObject.Find, so a Null assert means the object is absent or inactive.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

namespace Otogi.Tests
{
    // The Gacha scene from Title (SceneChanger.Next): the server's gacha list as banners of a tab,
    // a gacha's panel and buttons by its type, the lineup; a roll with its confirmation, performance and result; the
    // scratch gacha. Ends on Title.
    [Collection("game")]
    public class GachaTests
    {
        private readonly StartedGame game;

        public GachaTests(StartedGame game) => this.game = game;

        /// <summary>
        /// Writes an answer file under game.Data, creating its folders first.
        /// </summary>
        private void Answer(string path, string json)
        {
            var file = Path.Combine(game.Data, path);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, json);
        }

        private static GameObject At(string path) => GameObject.Find(path);

        /// <summary>
        /// Waits up to ten for an object to be found at the path.
        /// </summary>
        private static bool Shown(string path) => Player.RunUntil(() => At(path) != null, 10);

        /// <summary>
        /// Waits up to five for the request line to appear in Printed.
        /// </summary>
        private bool Printed(string request) => Player.RunUntil(() => game.Printed.Contains(request), 5);

        private static string Label(string path) => At(path).GetComponent<Text>().text;

        private void Open()
        {
            // The same image answer is copied as the banner, card and prize pictures, overwriting
            // any older copies.
            var png = Path.Combine(game.Data, "static", "sp", "start_info.png.json");
            Directory.CreateDirectory(Path.Combine(game.Data, "static", "sp", "gacha"));
            foreach (var image in new[] { "banner1", "card", "prize" })
                File.Copy(png, Path.Combine(game.Data, "static", "sp", "gacha", image + ".png.json"), true);
            // Lists the three performance prefabs that a roll can load as GameObjects.
            Answer("assets/Android/effect/gacha/gacha_android.json",
                "{\"gacha_prm_android\": \"GameObject\", \"gacha_rare_android\": \"GameObject\", \"gacha_nom_android\": \"GameObject\"}");
            // Three gachas: the first two sit on tab 1 and the stepup on tab 2, so the first tab
            // shows only Banner1 and Banner2.
            Answer("api/UGachas.json", @"{""AvailableGachas"": [
                {""Id"": 1, ""Name"": ""Normal"", ""Order"": 1, ""BannerResourceUri"": ""gacha/banner1.png"", ""MasterBadges"": 0, ""Badges"": 1, ""Tabs"": 1},
                {""Id"": 2, ""Name"": ""Scratch"", ""Order"": 2, ""BannerResourceUri"": ""gacha/banner1.png"", ""MasterBadges"": 2, ""Badges"": 0, ""Tabs"": 1},
                {""Id"": 3, ""Name"": ""Stepup"", ""Order"": 3, ""BannerResourceUri"": ""gacha/banner1.png"", ""MasterBadges"": 0, ""Badges"": 0, ""Tabs"": 2}]}");
            // Gacha 1 has two details: 11 can roll for 5 gems, while 12 costs 500 gold, cannot
            // roll and has no rolls left.
            Answer("api/UGachas/1.json", @"{""Id"": 1, ""Name"": ""Normal"", ""BannerResourceUri"": ""gacha/banner1.png"", ""Type"": 0, ""CurrentStep"": 1, ""CloseLineup"": false,
                ""GachaDetails"": [
                {""Id"": 11, ""Step"": 1, ""GemPrice"": 5, ""PrizeCount"": 1, ""CanRoll"": true, ""ButtonShowPrice"": true, ""Order"": 1, ""Flags"": 0, ""Badges"": 0},
                {""Id"": 12, ""Step"": 1, ""MoneyPrice"": 500, ""PrizeCount"": 10, ""CanRoll"": false, ""RollsLeft"": 0, ""ButtonShowPrice"": true, ""Order"": 2, ""Flags"": 0, ""Badges"": 0}]}");
            SceneChanger.Instance.Next(UnityConstants.UnitySceneNames.Gacha);
            Assert.True(Shown("Gacha/RollButton1/button"), game.Printed);
        }

        /// <summary>
        /// Returns to Title and waits for it. It is called from finally, so a failed step still
        /// leaves the game on Title.
        /// </summary>
        private static void Close()
        {
            SceneChanger.Instance.ToTitle();
            Assert.True(Player.RunUntil(() => SceneManager.GetActiveScene().name == UnityConstants.UnitySceneNames.Title, 10));
        }

        [Fact]
        public void ListShowsTheTabsBannersAndEachGachaByItsType()
        {
            // Fails early, showing the log, if the shared game never reached Title.
            Assert.True(game.ReachedTitle, game.Printed);
            Answer("api/UGachas/3.json", @"{""Id"": 3, ""Name"": ""Stepup"", ""Type"": 4, ""CurrentStep"": 2, ""CloseLineup"": true, ""GachaDetails"": [
                {""Id"": 31, ""Step"": 1, ""GemPrice"": 10, ""PrizeCount"": 1, ""CanRoll"": true, ""ButtonShowPrice"": true, ""Order"": 1, ""Flags"": 0, ""Badges"": 0},
                {""Id"": 32, ""Step"": 2, ""GemPrice"": 20, ""PrizeCount"": 5, ""CanRoll"": true, ""ButtonShowPrice"": true, ""Order"": 2, ""Flags"": 0, ""Badges"": 0}]}");
            Answer("api/MGachas/1/lineup/11.json", @"{""MGachaId"": 1, ""Items"": [{""ItemId"": 101, ""ItemType"": 10, ""Rarity"": 5, ""Quantity"": 1}, {""ItemId"": 201, ""ItemType"": 14, ""Rarity"": 4, ""Quantity"": 1}]}");
            Open();
            try
            {
                // the first tab's banners, the first gacha's normal panel with a button per gacha detail
                Assert.NotNull(At("Gacha/Banner1"));
                Assert.NotNull(At("Gacha/Banner2/medal"));
                Assert.Null(At("Gacha/Banner3"));
                Assert.Equal("Normal", Label("Gacha/detailsController/normalGachaPanel/gachaName"));
                // Detail 11's GemPrice 5 fills the first price label. Detail 12's MoneyPrice 500
                // and RollsLeft 0 fill the second, whose button is off because CanRoll is false.
                Assert.Equal("5星寶石", Label("Gacha/RollButton1/priceLabel"));
                Assert.Equal("500黃金 (剩餘0次)", Label("Gacha/RollButton2/priceLabel"));
                Assert.False(At("Gacha/RollButton2/button").GetComponent<Button>().interactable);

                // the lineup of the first detail
                Pointer.Tap(At("Gacha/detailsController/normalGachaPanel/lineupButton"));
                Assert.True(Shown("Gacha/lineupWindow/Monster101"), game.Printed);
                Assert.NotNull(At("Gacha/lineupWindow/Spirit201"));
                Assert.True(Printed("GET /api/MGachas/1/lineup/11"));
                Pointer.Tap(At("Gacha/lineupWindow/closeButton"));
                Assert.Null(At("Gacha/lineupWindow"));

                // the footer's second tab: its stepup gacha in the stepup panel, only the current step's button
                Assert.False(At("Gacha/gachaListFooter/gachaTab1/button").GetComponent<Button>().interactable); // the shown tab
                Pointer.Tap(At("Gacha/gachaListFooter/gachaTab2/button"));
                Assert.True(Shown("Gacha/detailsController/stepupGachaPanel"), game.Printed);
                Assert.Null(At("Gacha/Banner1"));
                Assert.NotNull(At("Gacha/Banner3"));
                Assert.Null(At("Gacha/detailsController/normalGachaPanel"));
                // Gacha 3 is at step 2, so only detail 32 (step 2, 20 gems) gets a button, and
                // that button is RollButton2. Its answer sets CloseLineup, and its panel shows no
                // lineup button.
                Assert.Equal("STEP2 20星寶石", Label("Gacha/RollButton2/priceLabel"));
                Assert.Null(At("Gacha/RollButton1"));
                Assert.Null(At("Gacha/detailsController/stepupGachaPanel/lineupButton"));
            }
            finally
            {
                Close();
            }
        }

        [Fact]
        public void RollConfirmsPlaysThePerformanceAndShowsWhatWasReceived()
        {
            Assert.True(game.ReachedTitle, game.Printed);
            Answer("api/UGachas/1/roll/11.POST.json", @"{""ReceivedItems"": [
                {""HasBeenSeenBefore"": false, ""ItemId"": 101, ""Name"": ""Momotaro"", ""ItemType"": 10, ""Rarity"": 5, ""Quantity"": 1},
                {""HasBeenSeenBefore"": true, ""ItemId"": 7, ""Name"": ""Potion"", ""ItemType"": 3, ""Rarity"": 1, ""Quantity"": 3}],
                ""SentToGiftBox"": true, ""ShowGachaResult"": true}");
            Open();
            try
            {
                // Counts the roll posts so far; the split yields one piece more than the number of
                // matches.
                int Rolls() => game.Printed.Split("POST /api/UGachas/1/roll/11").Length - 1;
                var before = Rolls();
                Pointer.Tap(At("Gacha/RollButton1/button"));
                Assert.True(Shown("YesNoDialog"));
                Assert.Equal("要花費5星寶石轉蛋嗎？", Label("YesNoDialog/messageLabel"));
                Pointer.Tap(At("YesNoDialog/noButton"));
                // Lets 0.3 of player time pass so that any roll request would be logged before the
                // count is compared.
                Player.RunUntil(() => false, 0.3);
                Assert.Equal(before, Rolls()); // no: nothing sent

                Pointer.Tap(At("Gacha/RollButton1/button"));
                Assert.True(Shown("YesNoDialog/yesButton"));
                Pointer.Tap(At("YesNoDialog/yesButton"));
                Assert.True(Shown("gacha_prm_android(Clone)"), game.Printed); // the best rarity's performance, two items in its places 1 and 6
                Assert.NotNull(At("gacha_prm_android(Clone)/part1Icon"));
                Assert.Null(At("gacha_prm_android(Clone)/part2Icon"));
                // transform.Find also reaches inactive children, which GameObject.Find skips. A
                // quantity of 3 shows as the name followed by ×3.
                Assert.Equal("Potion×3", At("gacha_prm_android(Clone)").transform.Find("part6textMesh").GetComponent<TextMesh>().text);
                // Only the first item has HasBeenSeenBefore false, so only its place gets the new
                // icon.
                Assert.NotNull(At("gacha_prm_android(Clone)/part1newIcon")); // first seen
                Assert.Null(At("gacha_prm_android(Clone)/part6newIcon"));
                // Exactly one roll post follows the yes answer.
                Assert.True(Player.RunUntil(() => Rolls() == before + 1, 5));
                Player.RunFrames(120); // the animation runs to its end, then a tap finishes it
                Keys.Click(Vector3.zero);
                Assert.True(Shown("Gacha/resultWindow/closeButton"));
                Assert.Null(At("gacha_prm_android(Clone)"));
                // SentToGiftBox true gives the gift box message. An item with quantity 1 shows its
                // name alone, while quantity 3 adds ×3.
                Assert.Equal("下列道具已送至禮物箱。", Label("Gacha/resultWindow/messageLabel"));
                var cells = At("Gacha/resultWindow/list").GetComponentsInChildren<Text>().Select(t => t.text);
                Assert.Equal(new[] { "Momotaro", "Potion×3" }, cells);

                // Without the minus one this is one more than the count, which does no harm since
                // only an increase is checked. The trailing space keeps ".../1/roll" from
                // matching.
                int Details() => game.Printed.Split("GET /api/UGachas/1 ").Length;
                var details = Details();
                Pointer.Tap(At("Gacha/resultWindow/closeButton"));
                Assert.True(Player.RunUntil(() => Details() > details, 10)); // the details again, after the roll
            }
            finally
            {
                Close();
            }
        }

        [Fact]
        public void ScratchConfirmsScratchesAndShowsThePrize()
        {
            Assert.True(game.ReachedTitle, game.Printed);
            // Gacha 2 is a scratch card of three squares, the third already opened with a prize.
            Answer("api/UGachas/2.json", @"{""Id"": 2, ""Name"": ""Scratch"", ""Type"": 11, ""CurrentStep"": 1, ""CloseLineup"": true,
                ""ScratchGacha"": {""MustScratch"": true, ""CanReset"": false, ""CardResourceUri"": ""gacha/card.png"", ""CurrentRoundSquares"": [
                {""Order"": 1, ""IsOpened"": false}, {""Order"": 2, ""IsOpened"": false},
                {""Order"": 3, ""IsOpened"": true, ""ReceivedPrize"": {""ItemId"": 1, ""ItemType"": 7, ""Quantity"": 100, ""IconResourceUri"": ""gacha/prize.png""}}]}}");
            // The answer to scratching square 1: one item of 500 gold, sent to the gift box.
            Answer("api/UGachas/2/scratch/1.POST.json", @"{""ReceivedItems"": [{""HasBeenSeenBefore"": true, ""ItemId"": 0, ""Name"": ""Gold"", ""ItemType"": 7, ""Rarity"": 1, ""Quantity"": 500}],
                ""SentToGiftBox"": true, ""IconResourceUri"": ""gacha/prize.png"", ""ShowGachaResult"": true}");
            Open();
            try
            {
                Pointer.Tap(At("Gacha/Banner2/button"));
                Assert.True(Shown("Gacha/ScratchCard/Square1"), game.Printed);
                // A scratch gacha's single button starts the card instead of rolling.
                Assert.Equal("開始刮刮樂", Label("Gacha/RollButton1/priceLabel"));
                Pointer.Tap(At("Gacha/RollButton1/button")); // start: the card comes forward
                Player.RunFrames(120);
                // Tapping the opened square must post nothing, which is checked below by the
                // absence of a scratch/3 request.
                Pointer.Tap(At("Gacha/ScratchCard/Square3")); // already opened: nothing
                Pointer.Tap(At("Gacha/ScratchCard/Square1"));
                Assert.True(Shown("YesNoDialog/yesButton"));
                Assert.Equal("要刮刮刮樂嗎？", Label("YesNoDialog/messageLabel"));
                Pointer.Tap(At("YesNoDialog/yesButton"));
                // The clear button appears once the scratch answer has been received.
                Assert.True(Shown("Gacha/ScratchCard/clearButton"), game.Printed);
                Assert.True(Printed("POST /api/UGachas/2/scratch/1"));
                Assert.DoesNotContain("POST /api/UGachas/2/scratch/3", game.Printed);
                Pointer.Tap(At("Gacha/ScratchCard/clearButton"));
                Assert.True(Shown("Gacha/resultWindow/closeButton"));
                Assert.Equal("黃金x500", At("Gacha/resultWindow/list").GetComponentInChildren<Text>().text);

                int Details() => game.Printed.Split("GET /api/UGachas/2 ").Length;
                var details = Details();
                // The current card is kept so it can be told apart from the one built when the
                // details come again.
                var card = At("Gacha/ScratchCard");
                Pointer.Tap(At("Gacha/resultWindow/closeButton"));
                Assert.True(Player.RunUntil(() => Details() > details, 10)); // the card again, after the scratch

                // a scratch that receives nothing: clearing it brings the card again all the same
                Answer("api/UGachas/2/scratch/2.POST.json", @"{""ReceivedItems"": [], ""SentToGiftBox"": false, ""IconResourceUri"": ""gacha/prize.png"", ""ShowGachaResult"": true}");
                // Waits for a card object other than the kept one, which proves the card was
                // rebuilt.
                Assert.True(Player.RunUntil(() => At("Gacha/ScratchCard") is { } again && again != card, 10), game.Printed);
                Pointer.Tap(At("Gacha/RollButton1/button"));
                Player.RunFrames(120);
                Pointer.Tap(At("Gacha/ScratchCard/Square2"));
                Assert.True(Shown("YesNoDialog/yesButton"));
                Pointer.Tap(At("YesNoDialog/yesButton"));
                Assert.True(Shown("Gacha/ScratchCard/clearButton"), game.Printed);
                // No result window is awaited here; the details count is taken just before
                // clearing.
                details = Details();
                Pointer.Tap(At("Gacha/ScratchCard/clearButton"));
                // Clearing a scratch that received nothing still requests the details again.
                Assert.True(Player.RunUntil(() => Details() > details, 10));
            }
            finally
            {
                Close();
            }
        }
    }
}
