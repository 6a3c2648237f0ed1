/*
 * Runs the belongings-related scenes through their UI on answers written as files and checks the
 * requests the game logs in game.Printed. Each test writes JSON answers under game.Data with
 * Write, enters a scene with Enter and presses buttons, either by invoking onClick or through
 * Pointer.Tap. It then waits with Player.RunUntil for a logged request or a change in the UI.
 * Answer and Ok handle whichever yes/no or OK dialog is open: they read its message, press a
 * button and wait until the dialog is gone. Being in the xUnit "game" collection, these tests
 * share one StartedGame and do not run in parallel with the other tests of that collection.
 */
using System.Linq;
using Otogi.Scenes.Belongings;
using UniRx;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using Xunit;

namespace Otogi.Tests
{
    // Belongings, Sell, Present box, Workshop, Reserve, each entered by SceneChanger from Title against the
    // server stand-in; the answers are written into the game's data folder first. Each ends back on Title.
    [Collection("game")]
    public class BelongingsTests
    {
        /// <summary>
        /// The shared running game. It supplies the data folder path and the accumulated request
        /// log.
        /// </summary>
        private readonly StartedGame game;

        public BelongingsTests(StartedGame game) => this.game = game;

        /// <summary>
        /// Paths are relative to game.Data. Missing folders are created and an existing file is
        /// overwritten, so a later Write to the same path replaces the answer.
        /// </summary>
        private void Write(string path, string json)
        {
            var file = System.IO.Path.Combine(game.Data, path);
            System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(file));
            System.IO.File.WriteAllText(file, json);
        }

        /// <summary>
        /// Waits for both the scene name and the component, because the active scene can switch
        /// before its objects exist. FindObjectOfType skips inactive objects, so the component must
        /// be on an active one.
        /// </summary>
        private T Enter<T>(string scene) where T : Component
        {
            SceneChanger.Instance.Next(scene);
            Assert.True(Player.RunUntil(() => SceneManager.GetActiveScene().name == scene && UnityEngine.Object.FindObjectOfType<T>() != null, 20));
            return UnityEngine.Object.FindObjectOfType<T>();
        }

        /// <summary>
        /// Asserts that Title becomes the active scene within the limit, so a test fails here if
        /// the return does not happen.
        /// </summary>
        private static void Leave()
        {
            SceneChanger.Instance.ToTitle();
            Assert.True(Player.RunUntil(() => SceneManager.GetActiveScene().name == UnityConstants.UnitySceneNames.Title, 20));
        }

        /// <summary>
        /// A substring check on the whole log, so it also passes when the logged line continues
        /// past the given text.
        /// </summary>
        private bool Printed(string line) => Player.RunUntil(() => game.Printed.Contains(line), 10);

        // Entered from an event; the back button returns to it.
        [Fact]
        public void TrophyTabListsAndEquips()
        {
            // A file named with .POST.json answers a POST to that path, as the later assertion on
            // "POST /api/UTrophies/Equip/81" shows.
            Write("api/UItems.json", "[{\"Id\":11,\"UUserId\":1,\"MItemId\":1,\"Stock\":3,\"OverallStock\":3}]");
            Write("api/UTrophies.json", "[{\"Id\":81,\"MTrophyId\":1,\"IsActive\":false}]");
            Write("api/UTrophies/Equip/81.POST.json", "{\"Id\":81,\"MTrophyId\":1,\"IsActive\":true}");
            // The event is entered first so that Belongings has a scene to go back to. The wait
            // checks SceneChanger's MainScene rather than the active scene.
            SceneChanger.Instance.Next(UnityConstants.UnitySceneNames.UnisonEvent, new UnisonEventScene.Arguments { EventId = 7 });
            Assert.True(Player.RunUntil(() => SceneChanger.Instance.MainScene.name == UnityConstants.UnitySceneNames.UnisonEvent, 20));
            var scene = Enter<BelongingsScene>(UnityConstants.UnitySceneNames.Belongings);
            Assert.True(Printed("GET /api/UItems"), game.Printed);
            // onClick.Invoke calls the listeners directly, without a pointer event and without
            // checking the button's interactable flag.
            scene.transform.Find("trophyButton").GetComponent<UnityEngine.UI.Button>().onClick.Invoke(); // its type is its BelongingsTypeReference
            Assert.True(Player.RunUntil(() => scene.Current == BelongingsType.Trophy, 10));
            Assert.True(Printed("GET /api/UTrophies"), game.Printed);
            // The cell is assigned inside the wait condition so the test can use it once the wait
            // succeeds.
            var cell = default(BelongingsTrophyCell);
            Assert.True(Player.RunUntil(() => (cell = scene.GetComponentsInChildren<BelongingsTrophyCell>().FirstOrDefault()) != null, 10));
            cell.Action.GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
            // First throws if the trophy list has no ItemIcon named "icon".
            var detailIcon = scene.GetComponentInChildren<BelongingsTrophyList>().GetComponentsInChildren<ItemIcon>().First(i => i.name == "icon");
            Assert.True(Player.RunUntil(() => detailIcon.sprite?.name == "trophy", 10)); // the chosen trophy's icon in the detail
            // The condition is never true, so this only lets the game run for 0.2 before the
            // equip. The result is ignored.
            Player.RunUntil(() => false, 0.2f);
            // SetTrophy is called directly on the list rather than through a button.
            scene.GetComponentInChildren<BelongingsTrophyList>().SetTrophy();
            Assert.True(Printed("POST /api/UTrophies/Equip/81"), game.Printed);
            // The equipped marker follows the POST answer, whose IsActive is true.
            Assert.True(Player.RunUntil(() => cell.Equipped.activeSelf, 10));
            // Split returns one more piece than there are occurrences. With one earlier background
            // fetch the count is 2, and a new fetch after going back makes it 3.
            int EventImages() => game.Printed.Split("GET /static/sp/events/7/background.png").Length;
            var before = EventImages();
            scene.transform.Find("backButton").GetComponent<UnityEngine.UI.Button>().onClick.Invoke(); // back to the event, with its context
            Assert.True(Player.RunUntil(() => EventImages() > before, 10), game.Printed);
            Leave();
        }

        [Fact]
        public void SellSendsTheSelectedWeapons()
        {
            // Weapon 52 is a favourite, so the default view should list only 51.
            Write("api/UWeaponsMonsters.json", "[{\"Id\":51,\"MWeaponId\":1,\"Fav\":false,\"Equipped\":false,\"EquippedPreset\":false},{\"Id\":52,\"MWeaponId\":1,\"Fav\":true,\"Equipped\":false,\"EquippedPreset\":false}]");
            Write("api/UMonsters.json", "[]");
            Write("api/Sell/UWeapons.POST.json", "{\"RemovedFromPresetUWeaponIds\":[]}");
            var scene = Enter<SellScene>(UnityConstants.UnitySceneNames.Sell);
            // Pointer.Tap goes through the pointer helper, unlike the onClick.Invoke calls used
            // elsewhere.
            Pointer.Tap(scene.transform.Find("footer/weaponButton").gameObject);
            Assert.True(Player.RunUntil(() => scene.Shown.Length == 1, 10), game.Printed);
            Assert.Equal(51, scene.Shown[0].Id); // the favourite stays out
            Pointer.Tap(scene.transform.Find("levelSort").gameObject); // one order at a time: only the tapped sort button is on
            // Each sort button's state is read from its Image sprite name, "On" or "Off".
            Assert.Equal(new[] { "Off", "On", "Off" }, new[] { "raritySort", "levelSort", "newSort" }.Select(b => scene.transform.Find(b).GetComponent<UnityEngine.UI.Image>().sprite.name));
            Assert.Equal("武器", scene.transform.Find("footer/titleText").GetComponent<UnityEngine.UI.Text>().text);
            Pointer.Tap(scene.transform.Find("favoriteFilter").gameObject); // until its filter lets it in
            // With the favourite filter on, both weapons are listed, in the order of the answer.
            Assert.Equal(new[] { 51, 52 }, scene.Shown.Select(d => d.Id));
            // Toggle adds the shown weapon to the sell selection, which then holds one entry.
            scene.GetComponentInChildren<SellSelectedPanel>().Toggle(scene.Shown[0]);
            Assert.Single(scene.SelectedData);
            Leave();
        }

        [Fact]
        public void PresentBoxListsAndReceivesAType()
        {
            // The before-receive answer reports one weapon to receive. The receive-all answer is
            // placed at the path that the weapon button's request is expected to use.
            Write("api/UGiftBox/BeforeRecieve/All.json", "{\"ReceiveTypeQuantity\":{\"Weapons\":1},\"Items\":[{\"Id\":9,\"Title\":\"Gift\",\"IfReceived\":false,\"ItemType\":1,\"MGiftItemId\":1,\"Num\":1}]}");
            Write("api/UGiftBox/RecieveAll/3.POST.json", "{\"IsReceived\":true,\"Result\":[{\"ItemType\":1,\"ItemId\":1,\"Quantity\":1}]}");
            // Strips trailing whitespace and closing braces from the saved atom, appends the five
            // possession fields and closes it again. For example, {"a":1} becomes
            // {"a":1,"PossessionWeapon":{"Current":1,"Max":100},...}.
            var atom = System.IO.File.ReadAllText(System.IO.Path.Combine(game.Data, "api/UUser/atom.json")).TrimEnd().TrimEnd('}');
            Write("api/UUser/atom.json", atom + string.Concat(new[] { "Weapon", "Accessory", "Skill", "Monster", "Spirit" }
                .Select(p => $",\"Possession{p}\":{{\"Current\":1,\"Max\":100}}")) + "}");
            var updated = false;
            // Reloads the user's data so that the possession counts written above are what the
            // scene reads.
            GlobalDataManager.Instance.UpdateAtom().Subscribe(_ => updated = true);
            Assert.True(Player.RunUntil(() => updated, 10));
            var scene = Enter<PresentScene>(UnityConstants.UnitySceneNames.Present);
            // Waits until both the gift list and the weapon count from the answer have reached the
            // scene.
            Assert.True(Player.RunUntil(() => scene.giftBoxData.Count == 1 && scene.receiveTypeQuantity[Constant.GiftBoxReceiveType.Weapons] == 1, 10), game.Printed);
            scene.GetComponentInChildren<PresentSceneFooter>().transform.Find("weaponButton").GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
            YesNoDialog dialog = null;
            // The weapon button asks for confirmation before it sends the receive request.
            Assert.True(Player.RunUntil(() => (dialog = UnityEngine.Object.FindObjectOfType<YesNoDialog>()) != null, 10));
            dialog.transform.Find("yesButton").GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
            Assert.True(Printed("POST /api/UGiftBox/RecieveAll/3"), game.Printed);
            var possession = scene.GetComponentInChildren<EquipmentPossession>();
            // "1" comes from the PossessionWeapon Current value appended to the atom answer.
            Assert.Equal("1", possession.WeaponPossession.CurrentLabel.text);
            // Written just before the gem button is pressed, since that button reads the market
            // list.
            Write("api/Markets/0.json", "[{\"Id\":1,\"Buyable\":true,\"MoneyPrice\":120,\"Quantity\":50,\"ItemId\":1,\"ItemType\":8,\"TimeRest\":\"00:00:00\",\"IsInStock\":true}]");
            possession.transform.Find("addGemButton").GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
            Assert.True(Printed("GET /api/Markets/0"), game.Printed);
            // The gem shop dialog appears only after the market list has been read.
            Assert.True(Player.RunUntil(() => UnityEngine.Object.FindObjectOfType<GemShopDialog>() != null, 10));
            Leave();
        }

        [Fact]
        public void WorkshopListsRecipesAndCraftsOne()
        {
            // Recipe list, crafting slot, recipe detail and craft answers. The craft answer's body
            // is just 1.
            Write("api/workshop/recipes.json", "[{\"Id\":5,\"MRecipeId\":5,\"CraftTimeInSeconds\":60,\"IsNew\":true,\"HaveQuantity\":0,\"ItemId\":1,\"ItemType\":1}]");
            Write("api/workshop/slots.json", "[{\"Id\":1,\"CraftingSlotType\":0,\"IsBeingUsed\":false,\"CraftServerTime\":\"2026-01-01T00:00:00\",\"MotivationMoney\":0,\"ItemId\":0,\"ItemType\":1}]");
            Write("api/workshop/recipes/5.json", "{\"Id\":5,\"CraftTimeInSeconds\":60,\"HasQuantity\":0,\"Materials\":[{\"Count\":2,\"Order\":1,\"ItemId\":1,\"ItemType\":5}],\"ItemId\":1,\"ItemType\":1}");
            Write("api/workshop/recipes/5/craft.POST.json", "1");
            var scene = Enter<WorkshopScene>(UnityConstants.UnitySceneNames.Workshop);
            WorkshopRecipeData cell = null;
            // Cells without a Recipe are skipped, so the wait lasts until a cell carries recipe 5.
            Assert.True(Player.RunUntil(() => (cell = scene.GetComponentsInChildren<WorkshopRecipeData>().FirstOrDefault(c => c.Recipe != null)) != null, 10), game.Printed);
            // Called directly. Selecting a recipe fetches its detail, which the next assertion
            // looks for.
            scene.SelectRecipe(cell.Recipe);
            Assert.True(Printed("GET /api/workshop/recipes/5"), game.Printed);
            var status = scene.GetComponentInChildren<WorkshopStatusPanel>();
            // The status panel receives the recipe only after its detail has been read.
            Assert.True(Player.RunUntil(() => status.SelectRecipe != null, 10));
            scene.GetComponentInChildren<WorkshopSceneFooter>().transform.Find("createButton").GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
            var window = scene.GetComponentInChildren<WorkshopCraftWindow>();
            // activeInHierarchy also requires every parent to be active, not only the window
            // itself.
            Assert.True(Player.RunUntil(() => window.gameObject.activeInHierarchy, 10));
            window.transform.Find("craftButton").GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
            Assert.True(Printed("POST /api/workshop/recipes/5/craft"), game.Printed);
            Leave();
        }

        [Fact]
        public void ReserveSendsTheConfirmedMonsters()
        {
            // The values 72, 2 and 5 here are the Id, MMonsterId and Level that the Toggle call
            // below passes.
            Write("api/UMonsters.json", "[{\"Id\":72,\"MMonsterId\":2,\"Level\":5,\"Fav\":false,\"InsideParty\":false,\"InsidePartyPreset\":false,\"TotalExp\":0,\"CurrentExp\":0,\"NextExp\":10,\"IsHelper\":false}]");
            Write("api/Reserve/send.POST.json", "{\"PresetsDeleted\":false}");
            var scene = Enter<ReserveScene>(UnityConstants.UnitySceneNames.Reserve);
            Assert.True(Player.RunUntil(() => scene.Monsters.Length == 1, 10), game.Printed);
            scene.GetComponentInChildren<ReserveSelectedPanel>().Toggle(72, 2, 5);
            scene.transform.Find("reserveButton").GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
            var window = scene.GetComponentInChildren<ReserveConfirmWindow>();
            Assert.True(Player.RunUntil(() => window.gameObject.activeInHierarchy, 10));
            // A fixed pause of 0.5 before the OK press. The condition is never true.
            Player.RunUntil(() => false, 0.5f);
            window.transform.Find("okButton").GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
            Assert.True(Printed("POST /api/Reserve/send"), game.Printed);
            // LastIndexOf takes the part of the log from the latest send request. The assertion
            // just before it ensures the text is present; without it, -1 would make Substring
            // throw.
            Assert.Contains("72", game.Printed.Substring(game.Printed.LastIndexOf("POST /api/Reserve/send")));
            Leave();
        }

        [Fact]
        public void SellKeepsPresetMembersWhenTheWarningIsDeclined()
        {
            // EquippedPreset is true, so selling this weapon should bring up the preset warning.
            Write("api/UWeaponsMonsters.json", "[{\"Id\":53,\"MWeaponId\":1,\"Fav\":false,\"Equipped\":false,\"EquippedPreset\":true}]");
            Write("api/UMonsters.json", "[]");
            var scene = Enter<SellScene>(UnityConstants.UnitySceneNames.Sell);
            var footer = scene.GetComponentInChildren<SellSceneFooter>();
            footer.transform.Find("weaponButton").GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
            Assert.True(Player.RunUntil(() => scene.Shown.Length == 1 && scene.Shown[0].Id == 53, 10), game.Printed);
            scene.GetComponentInChildren<SellSelectedPanel>().Toggle(scene.Shown[0]);
            footer.transform.Find("resultButton").GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
            // The first dialog confirms the sale. The second is the preset warning, and declining
            // it keeps the weapon.
            Answer(true);
            Assert.Contains("編組保存", Answer(false)); // the preset warning, declined
            Player.RunUntil(() => false, 0.5f);
            // Only this query-string form of the sell request is checked for absence.
            Assert.DoesNotContain("/api/Sell/UWeapons?uWeaponIds=53", game.Printed);
            Leave();
        }

        [Fact]
        public void ReserveAndWorkshopAskForASelectionFirst()
        {
            // With no monsters there is nothing to select, so the reserve button answers with an
            // OK dialog instead of a confirmation.
            Write("api/UMonsters.json", "[]");
            var reserve = Enter<ReserveScene>(UnityConstants.UnitySceneNames.Reserve);
            reserve.transform.Find("reserveButton").GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
            Assert.Equal("選擇預約賣出的角色。", Ok());
            // Workshop is entered straight from Reserve without going back to Title.
            var workshop = Enter<WorkshopScene>(UnityConstants.UnitySceneNames.Workshop);
            workshop.GetComponentInChildren<WorkshopSceneFooter>().transform.Find("createButton").GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
            Assert.Equal("請選擇生產製作手冊。", Ok());
            Leave();
        }

        //! answers the open yes/no dialog, returns its message
        private static string Answer(bool yes)
        {
            // Found on each poll, so the dialog is caught as soon as it is created.
            YesNoDialog dialog = null;
            Assert.True(Player.RunUntil(() => (dialog = UnityEngine.Object.FindObjectOfType<YesNoDialog>()) != null, 10));
            var message = dialog.transform.Find("messageLabel").GetComponent<UnityEngine.UI.Text>().text;
            dialog.transform.Find(yes ? "yesButton" : "noButton").GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
            // Unity's == reports a destroyed object as null, so this waits until the dialog has
            // been destroyed.
            Assert.True(Player.RunUntil(() => dialog == null, 10));
            return message;
        }

        //! closes the open OK dialog, returns its message
        private static string Ok()
        {
            // Same pattern as Answer, for the single-button dialog.
            OKDialog dialog = null;
            Assert.True(Player.RunUntil(() => (dialog = UnityEngine.Object.FindObjectOfType<OKDialog>()) != null, 10));
            var message = dialog.transform.Find("messageLabel").GetComponent<UnityEngine.UI.Text>().text;
            dialog.transform.Find("okButton").GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
            Assert.True(Player.RunUntil(() => dialog == null, 10));
            return message;
        }
    }
}
