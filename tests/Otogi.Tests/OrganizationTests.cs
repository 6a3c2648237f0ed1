/*
 * Runs the organization scenes against data written before each test. The constructor writes
 * master tables and server answers into the data folder, then refreshes MasterDataManager so that
 * lookups see them. Tests open a scene, tap objects found by path, read their texts, and check
 * through game.Got and game.Printed that the expected requests reached the server. Answers to
 * changing requests are files whose names carry the path and, for POST, the method. Two tests load
 * a single window or manager scene additively, and the last test works on
 * OrganizationSceneUserData with no scene.
 */
using Newtonsoft.Json;
using UniRx;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;
using static Otogi.Tests.Screen;

namespace Otogi.Tests
{
    // The organization scenes (Organization, OrganizationDungeon, OrganizationSpirit) reached by SceneChanger,
    // and the quest restriction window, on answers written into the test's data folder. Each test ends on Title.
    [Collection("game")]
    public class OrganizationTests
    {
        private readonly StartedGame game;

        public OrganizationTests(StartedGame game)
        {
            this.game = game;
            // xUnit makes a new instance for every test, so the answers are rewritten and the
            // refresh repeated before each test.
            WriteAnswers();
        }

        /// <summary>
        /// Creates any missing folders, then writes the value as JSON, overwriting an existing
        /// file; the spirit test relies on this to change the slot answer during the test.
        /// </summary>
        private void Write(string path, object value)
        {
            var file = Path.Combine(game.Data, path);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, JsonConvert.SerializeObject(value));
        }

        /// <summary>
        /// SlotNo is left null unless a slot is given; every monster's native skill uses this with
        /// master skill 901, for example id 1001 for monster 1.
        /// </summary>
        private static object Skill(int id, int mSkillId, int? slotNo = null) =>
            new { Id = id, Equipped = true, Fav = false, Level = 1, SlotNo = slotNo, MSkillId = mSkillId };

        /// <summary>
        /// A dictionary rather than an anonymous object, so a copy can take extra keys, as the
        /// equip answer adds Sub1. Only monster 1 is marked InsideParty. Hp is 100 plus the level,
        /// so monster 1 at level 10 shows 110.
        /// </summary>
        private static Dictionary<string, object> Monster(int id, int mMonsterId, int level) => new Dictionary<string, object>
        {
            ["Id"] = id, ["Fav"] = false, ["InsideParty"] = id == 1, ["InsidePartyPreset"] = false, ["Level"] = level,
            ["TotalExp"] = 0, ["CurrentExp"] = 0, ["NextExp"] = 0, ["MMonsterId"] = mMonsterId, ["IsHelper"] = false,
            ["Status"] = new { Critical = 1, Defence = 20, Heal = 30, Hp = 100 + level, Magic = 40, Offence = 50, Speed = 60 },
            ["Native"] = Skill(1000 + id, 901),
        };

        private static object Party(int id, int position, object uMonster) => new { Id = id, Fav = false, Position = position, UMonster = uMonster };

        /// <summary>
        /// A party category with zero or more members, always written with Type 0.
        /// </summary>
        private static object Category(int id, int position, params object[] parties) =>
            new { Id = id, Fav = false, Position = position, Type = 0, UParties = parties };

        /// <summary>
        /// Five slots with attributes 1 to 5. Only slot 1, the slot shown as 火, can hold a spirit,
        /// and only when an id is given; that spirit is at level 12 with master spirit 301.
        /// </summary>
        private static object Slots(int? fireUSpiritId) => Enumerable.Range(1, 5).Select(a => new
        {
            Attribute = a,
            USpirit = a == 1 && fireUSpiritId.HasValue ? new { Id = fireUSpiritId.Value, Fav = false, Level = 12, MSpiritId = 301 } : null,
        });

        // Master data (three monsters with three sub-skill slots, skills, spirits) and the server's answers:
        // party categories 10-16 at positions 0-6 (0 and 6 with 桃太郎 at 1), the user's monsters, skills and spirits.
        private void WriteAnswers()
        {
            // The same six slot values are shared by all three monsters; the detail test reads
            // them as rank E for sub slot 1 and rank D for sub slot 3.
            var slots = new { sc1 = 1, sr1 = 1, sc2 = 2, sr2 = 1, sc3 = 6, sr3 = 2 };
            Write("master/MMonsters.json.json", new object[]
            {
                new { id = 101, n = "桃太郎", d = "鬼退治の英雄", r = 3, a = 1, mlsid = 900, ce = 1, ml = 60, slots.sc1, slots.sr1, slots.sc2, slots.sr2, slots.sc3, slots.sr3 },
                new { id = 102, n = "金太郎", d = "力持ち", r = 4, a = 2, mlsid = 900, ce = 1, ml = 70, slots.sc1, slots.sr1, slots.sc2, slots.sr2, slots.sc3, slots.sr3 },
                new { id = 103, n = "浦島太郎", d = "竜宮帰り", r = 5, a = 1, mlsid = 900, ce = 1, ml = 80, slots.sc1, slots.sr1, slots.sc2, slots.sr2, slots.sc3, slots.sr3 },
            });
            Write("master/MSkills.json.json", new object[]
            {
                new { id = 900, n = "鬼退治", d = "攻撃力が上がる", il = "攻", sc = 1, sr = 1, l = 1 },
                new { id = 901, n = "斬撃", d = "敵単体に攻撃", il = "斬", sc = 1, sr = 1, l = 1 },
                new { id = 902, n = "回復", d = "味方を回復", il = "回", sc = 6, sr = 1, l = 2 },
            });
            Write("master/MSpirits.json.json", new object[]
            {
                new { id = 301, n = "火の精", a = 1, r = 3, rmsid = 301 },
                new { id = 302, n = "水の精", a = 2, r = 4, rmsid = 302 },
            });
            // Monsters with ids 1 to 3 at levels 10, 20 and 30, using master monsters 101 to 103
            // with rarities 3, 4 and 5 and attributes 1, 2 and 1.
            var monsters = new[] { Monster(1, 101, 10), Monster(2, 102, 20), Monster(3, 103, 30) };
            Write("api/UMonsters.json", monsters);
            // Categories 10 to 16 at positions 0 to 6. Positions 0 and 6 hold party 50 with
            // monster 1 in slot 1, and the other categories are empty.
            for (var position = 0; position < 7; position++)
            {
                Write($"api/UParty/Deck/{position}.json", position == 0 || position == 6
                    ? Category(10 + position, position, Party(50, 1, monsters[0]))
                    : Category(10 + position, position));
            }
            // After the add, category 10 also holds party 51 with monster 2 in slot 2; after the
            // remove it holds monster 1 alone again.
            Write("api/UParty/Add/10/2/2.POST.json", Category(10, 0, Party(50, 1, monsters[0]), Party(51, 2, monsters[1])));
            Write("api/UParty/Remove/10/2.json", Category(10, 0, Party(50, 1, monsters[0])));
            Write("api/USkills.json", new object[]
            {
                new { Id = 2001, Equipped = false, EquippedPreset = false, Native = false, Fav = false, MSkillId = 902, Level = 2 },
                new { Id = 2002, Equipped = true, EquippedPreset = false, Native = false, Fav = false, MSkillId = 901, Level = 1, SlotNo = 2, MMonsterId = 102 },
            });
            // The Dictionary constructor copies monster 1's entries, so adding Sub1 with skill
            // 2002 leaves monsters[0] itself unchanged.
            var equipped = new Dictionary<string, object>(monsters[0]) { ["Sub1"] = Skill(2002, 901, 1) };
            Write("api/USkill/Equipment/1/2002/1.POST.json", equipped);
            // Preset slot 0 is empty, with no id and Exist false, and slot 1 is the saved preset
            // 70 named Boss.
            Write("api/UPartyCategoryPresets.json", new object[]
            {
                new { Id = (int?)null, Position = 0, Name = "", Type = 0, Exist = false },
                new { Id = (int?)70, Position = 1, Name = "Boss", Type = 0, Exist = true },
            });
            Write("api/UPartyCategoryPresets/70.json", Category(70, 1, Party(80, 1, monsters[2]), Party(82, 2, monsters[0])));
            // Saving category 16 into preset slot 0 answers with the category unchanged, and
            // loading preset 1 answers with monster 3 as the only member.
            Write("api/UPartyCategories/16/save/0.POST.json", Category(16, 6, Party(50, 1, monsters[0])));
            Write("api/UPartyCategories/16/load/1.POST.json", Category(16, 6, Party(81, 1, monsters[2])));
            Write("api/USpirits.json", new object[]
            {
                new { Id = 401, Fav = false, Level = 5, MSpiritId = 301, IsInSlot = false },
                new { Id = 402, Fav = false, Level = 8, MSpiritId = 302, IsInSlot = false },
                new { Id = 403, Fav = false, Level = 12, MSpiritId = 301, IsInSlot = false },
            });
            // The slots start empty; the fire setup answer has spirit 403 in slot 1.
            Write("api/USpiritSlots.json", Slots(null));
            Write("api/USpiritSlots/Setup/Fire.POST.json", Slots(403));
            var refreshed = false;
            // Refreshes master data so that lookups use the tables just written, waiting up to 20
            // seconds.
            MasterDataManager.Instance.RequestDataRefresh().Subscribe(_ => refreshed = true);
            Assert.True(Player.RunUntil(() => refreshed, 20), game.Printed);
        }



        /// <summary>
        /// Names of the direct children of path that are active in the hierarchy, in child order,
        /// so hidden rows and tabs are left out.
        /// </summary>
        private static string[] Children(string path) =>
            Enumerable.Range(0, Obj(path).transform.childCount).Select(i => Obj(path).transform.GetChild(i).gameObject)
                .Where(c => c.activeInHierarchy).Select(c => c.name).ToArray();

        /// <summary>
        /// Path of the monster list rows in the Organization scene; the next constant is the sort
        /// window.
        /// </summary>
        private const string List = "Organization/monsterListPage/respondToLayoutElement";
        private const string Sort = "Organization/monsterListPage/sortManager";

        [Fact]
        public void PartiesAddAndRemoveMonstersAndTheListSortsAndFilters()
        {
            Open(UnityConstants.UnitySceneNames.Organization);
            Assert.True(Player.RunUntil(() => Text("Organization/topPage/memberParent/Member1/nameText") == "桃太郎", 10), game.Printed);
            Assert.Equal(new[] { "Tab1", "Tab2", "Tab3", "Tab4", "Tab5" }, Children("Organization/topPage/tabParent"));

            // an empty slot opens the list (newest first, a row to remove first); a monster goes into the slot
            Tap("Organization/topPage/memberParent/Member2/button");
            // Four rows: the Remove row and the three monsters, named by id from 3 down to 1.
            Assert.True(Player.RunUntil(() => Obj(List) != null && Children(List).Length == 4, 10), game.Printed);
            Assert.Equal(new[] { "Remove", "Monster3", "Monster2", "Monster1" }, Children(List));
            Assert.NotNull(Obj(List + "/Monster1/insidePartyMark"));
            Tap(List + "/Monster2/button");
            // The POST path must match the answer file written for adding to category 10.
            Assert.True(game.Got("POST /api/UParty/Add/10/2/2"), game.Printed);
            Assert.True(Player.RunUntil(() => Text("Organization/topPage/memberParent/Member2/nameText") == "金太郎", 10));

            // a filled slot opens the monster; changing it and removing empties the slot
            Tap("Organization/topPage/memberParent/Member2/button");
            Tap("Organization/monsterDetailPage/changeButton");
            Assert.True(Player.RunUntil(() => Obj(List + "/Remove") != null, 10));
            Tap(List + "/Remove/button");
            // Checked without a method, so a request on this path passes whatever its method.
            Assert.True(game.Got("/api/UParty/Remove/10/2"), game.Printed);
            Assert.True(Player.RunUntil(() => Text("Organization/topPage/memberParent/Member2/nameText") == "", 10));

            // sorted by rarity, fire only
            Tap("Organization/topPage/memberParent/Member3/button");
            Assert.True(Player.RunUntil(() => Obj(List + "/Remove") != null, 10));
            Tap("Organization/monsterListPage/sortButton");
            Assert.True(Player.RunUntil(() => Obj(Sort) != null, 10));
            // Two sort taps reach rarity, one order tap gives ascending, and two attribute taps
            // reach fire, as the three labels then confirm.
            Tap(Sort + "/sortButton");
            Tap(Sort + "/sortButton");
            Tap(Sort + "/orderButton");
            Tap(Sort + "/attributeButton");
            Tap(Sort + "/attributeButton");
            Assert.Equal("稀有度", Text(Sort + "/sortText"));
            Assert.Equal("升序", Text(Sort + "/orderText"));
            Assert.Equal("火", Text(Sort + "/attributeText"));
            Tap(Sort + "/decisionButton");
            Assert.True(Player.RunUntil(() => Obj(Sort) == null, 10));
            // Fire leaves monsters 1 and 3, which both have attribute 1, and ascending rarity puts
            // rarity 3 before rarity 5.
            Assert.True(Player.RunUntil(() => Children(List).SequenceEqual(new[] { "Remove", "Monster1", "Monster3" }), 10), string.Join(",", Children(List)));
            BackToTitle();
        }

        [Fact]
        public void MonsterDetailShowsStatusSkillsAndEquipment()
        {
            Open(UnityConstants.UnitySceneNames.Organization);
            Assert.True(Player.RunUntil(() => Text("Organization/topPage/memberParent/Member1/nameText") == "桃太郎", 10), game.Printed);
            Tap("Organization/topPage/memberParent/Member1/button");
            const string status = "Organization/monsterDetailPage/status";
            const string skills = "Organization/monsterDetailPage/skillEquipment";
            Assert.True(Player.RunUntil(() => Text(status + "/monsterNameText") == "桃太郎", 10));
            // The values come from monster 1's Status (Hp 100 + 10, Offence 50), and the leader
            // skill is skill 900 of master monster 101.
            Assert.Equal("110", Text(status + "/hpText"));
            Assert.Equal("50", Text(status + "/offenceText"));
            Assert.Equal("鬼退治", Text(status + "/leaderSkillNameText"));
            // One rarity icon per point of rarity, so three icons for rarity 3.
            Assert.Equal(3, Children(status + "/rarityIconParent").Length);
            Assert.Equal("斬", Text(skills + "/nativeSkillIconPosition/smallSizeIconPrefab(Clone)/skillNameText"));
            Assert.Equal("E", Text(skills + "/subSkill1IconPosition/smallSizeIconPrefab(Clone)/skillSlotRankText"));
            Assert.Equal("D", Text(skills + "/subSkill3IconPosition/smallSizeIconPrefab(Clone)/skillSlotRankText"));
            Assert.Equal("武器", Text(skills + "/weaponIconPosition/smallSizeIconPrefab(Clone)/overlayText"));
            Assert.Null(Obj(skills + "/weaponSkillIconPosition/smallSizeIconPrefab(Clone)"));
            BackToTitle();
        }

        [Fact]
        public void DungeonOrganizationEquipsWithConfirmationsNamesAndLoadsPresets()
        {
            Open(UnityConstants.UnitySceneNames.OrganizationDungeon);
            const string scene = "OrganizationDungeon";
            Assert.True(Player.RunUntil(() => Text(scene + "/topPage/memberParent/Member1/nameText") == "桃太郎", 10), game.Printed);
            // The dungeon organization shows a single tab, where Organization shows five.
            Assert.Equal(new[] { "Tab1" }, Children(scene + "/topPage/tabParent"));

            // the monster's profile, then its first sub-skill slot: a skill another monster wears moves over
            Tap(scene + "/topPage/memberParent/Member1/button");
            Assert.True(Player.RunUntil(() => Text(scene + "/monsterDetailPage/dungeonProfile/profileText") == "鬼退治の英雄", 10));
            Assert.Null(Obj(scene + "/monsterDetailPage/skillEquipment"));
            Tap(scene + "/monsterDetailPage/dungeonSkillEquipment/subSkill1IconPosition/smallSizeIconPrefab(Clone)/button");
            Assert.True(game.Got("GET /api/USkills"), game.Printed);
            // Skill 2002 is the one equipped on monster 102, which is why choosing it brings up
            // the move message naming 金太郎.
            Assert.True(Player.RunUntil(() => Obj(scene + "/respond/Skill2002") != null, 10));
            Tap(scene + "/respond/Skill2002/button");
            Assert.Equal("斬撃", Text(scene + "/organizationEquipmentStatus/nameText"));
            Assert.Equal("將從金太郎移動裝備。", Text(scene + "/organizationEquipmentCharacters/messageText"));

            // leaving with a choice asks; staying keeps the page; applying asks, then equips
            Tap(scene + "/monsterEquipmentPage/backButton");
            Assert.True(Player.RunUntil(() => Obj(scene + "/monsterEquipmentPage/confirmMoveWindow") != null, 10));
            Tap(scene + "/monsterEquipmentPage/confirmMoveWindow/stayEquipmentPageButton");
            Assert.True(Player.RunUntil(() => Obj(scene + "/monsterEquipmentPage/confirmMoveWindow") == null, 10));
            Assert.NotNull(Obj(scene + "/monsterEquipmentPage"));
            Tap(scene + "/monsterEquipmentPage/applyButton");
            // Apply alone sends nothing; the equip request goes out only after OK in the confirm
            // window.
            Assert.DoesNotContain("/api/USkill/Equipment/", game.Printed);
            Tap(scene + "/monsterEquipmentPage/confirmApplyWindow/okButton");
            Assert.True(game.Got("POST /api/USkill/Equipment/1/2002/1"), game.Printed);
            Assert.True(Player.RunUntil(() => Text(scene + "/monsterDetailPage/dungeonSkillEquipment/subSkill1IconPosition/smallSizeIconPrefab(Clone)/skillNameText") == "斬", 10));

            // an empty save slot takes the party under a name
            Assert.Equal("保存1", Text(scene + "/presetNameText"));
            Tap(scene + "/saveButton");
            Assert.True(Player.RunUntil(() => Obj("OrganizationNameDialog") != null, 10));
            Obj("OrganizationNameDialog/nameInput").GetComponent<InputField>().text = "速攻";
            Tap("OrganizationNameDialog/okButton");
            Assert.True(game.Got("POST /api/UPartyCategories/16/save/0"), game.Printed);
            // The save request's body carries only the chosen name.
            Assert.Contains("{\"Name\":\"速攻\"}", game.Printed);
            Assert.True(Player.RunUntil(() => Text("OKDialog/messageLabel") == "已保存編組。", 10));
            Tap("OKDialog/okButton");

            // a saved party is shown, then loaded
            Tap(scene + "/nextPresetButton");
            // The next preset is slot 1, Boss; its confirmation lists its two members in slot
            // order and the leader skill text of skill 900.
            Assert.Equal("Boss", Text(scene + "/presetNameText"));
            Tap(scene + "/loadButton");
            Assert.True(Player.RunUntil(() => Text(scene + "/confirmation/titleText") == "Boss", 10), game.Printed);
            Assert.Equal(new[] { "浦島太郎", "桃太郎" }, new[] { 1, 2 }.Select(n => Text(scene + $"/confirmation/presetMonster{n}/NameText")));
            Assert.Null(Obj(scene + "/confirmation/presetMonster3"));
            Assert.Equal("攻撃力が上がる", Text(scene + "/confirmation/leaderSkillText"));
            Tap(scene + "/confirmation/resultButton");
            Assert.True(game.Got("POST /api/UPartyCategories/16/load/1"), game.Printed);
            Assert.True(Player.RunUntil(() => Text("OKDialog/messageLabel") == "已叫出編組。", 10));
            // Member 1 now shows monster 3 from the load answer.
            Assert.Equal("浦島太郎", Text(scene + "/topPage/memberParent/Member1/nameText"));
            Tap("OKDialog/okButton");
            BackToTitle();
        }

        [Fact]
        public void SpiritSlotTakesASpiritFromTheList()
        {
            Open(UnityConstants.UnitySceneNames.OrganizationSpirit);
            const string slot = "OrganizationSpirit/slotsHeader/organizationListPageHeaderElementBase(Clone)";
            Assert.True(Player.RunUntil(() => Text(slot + "/nameText") == "火", 10), game.Printed);
            Tap(slot + "/button");
            const string list = "OrganizationSpirit/respond";
            Assert.True(Player.RunUntil(() => Obj(list + "/Spirit403") != null, 10));
            Assert.Equal(new[] { "Spirit401", "Spirit403" }, Children(list)); // the fire slot's spirits
            Assert.Equal("選擇精靈", Text("OrganizationSpirit/header/titleText"));

            // The slot answer is rewritten before the tap, so any later read of the slots finds
            // spirit 403; it is set back to empty before the test leaves.
            Write("api/USpiritSlots.json", Slots(403));
            Tap(list + "/Spirit403/button");
            Assert.True(game.Got("POST /api/USpiritSlots/Setup/Fire"), game.Printed);
            // The setup request's body names only the spirit to set.
            Assert.Contains("{\"USpiritIdToSet\":403}", game.Printed);
            Assert.True(Player.RunUntil(() => Text(slot + "/levelText") == "Lv.12", 10), game.Printed);
            Assert.Equal("精靈編組", Text("OrganizationSpirit/header/titleText"));
            Write("api/USpiritSlots.json", Slots(null));
            BackToTitle();
        }

        [Fact]
        public void QuestRestrictionNamesTheMonstersOutsideTheRarityAndLeadsToOrganization()
        {
            // The window's scene is loaded on top of the current one and unloaded at the end of
            // the test.
            SceneManager.LoadScene(nameof(QuestRestrictionWindow), LoadSceneMode.Additive);
            Assert.True(Player.RunUntil(() => Obj(nameof(QuestRestrictionWindow)) != null, 10));
            var window = Obj(nameof(QuestRestrictionWindow)).GetComponent<QuestRestrictionWindow>();
            // A JSON round trip turns the test objects into the API view model: category 11 with
            // monster 1 (master 101, rarity 3) and monster 3 (master 103, rarity 5).
            var party = JsonConvert.DeserializeObject<ApiClients.UPartyCategoryViewModel>(JsonConvert.SerializeObject(
                Category(11, 1, Party(60, 1, Monster(1, 101, 10)), Party(61, 2, Monster(3, 103, 30)))));

            Assert.False(window.CheckRestriction(party, 3, 5)); // rarities 3 and 5 are inside
            Assert.True(window.CheckRestriction(party, null, 2)); // both are above 2
            Assert.Contains("限定稀有度2以下", Text("QuestRestrictionWindow/caution"));
            // One restriction icon for each monster outside the range; here both monsters are
            // outside.
            Assert.Equal(new[] { "restrictionIcon1", "restrictionIcon2" }, Children("QuestRestrictionWindow").Where(n => n.StartsWith("restrictionIcon")));
            // Close hides the window, which is then used again for a check with fewer icons.
            window.Close();
            Assert.True(Player.RunUntil(() => !window.gameObject.activeSelf, 10));
            Assert.True(window.CheckRestriction(party, 4, null)); // 桃太郎 (3) is below 4
            Assert.Equal(new[] { "restrictionIcon1" }, Children("QuestRestrictionWindow").Where(n => n.StartsWith("restrictionIcon")));

            Tap("QuestRestrictionWindow/organizationButton");
            Assert.True(Player.RunUntil(() => SceneManager.GetActiveScene().name == "Organization", 10));
            // The organization scene opens on the restricted party's category, 11.
            Assert.True(Player.RunUntil(() => UnityEngine.Object.FindObjectOfType<OrganizationScene>()?.CurrentUPartyCategoryId == 11, 10), game.Printed);
            SceneManager.UnloadSceneAsync(nameof(QuestRestrictionWindow));
            BackToTitle();
        }

        /// <summary>
        /// Builds the view model through the same JSON round trip of Monster.
        /// </summary>
        private static ApiClients.UMonsterDetailViewModel UMonster(int id, int mMonsterId, int level) =>
            JsonConvert.DeserializeObject<ApiClients.UMonsterDetailViewModel>(JsonConvert.SerializeObject(Monster(id, mMonsterId, level)));

        [Fact]
        public void SortManagerOrdersByKeyThenIdFiltersByAttributeAndDecidesOnce()
        {
            SceneManager.LoadScene(nameof(MonsterSortManager), LoadSceneMode.Additive);
            // The root is looked up by name among World.Roots; it starts inactive.
            Assert.True(Player.RunUntil(() => World.Roots.Any(r => r.name == nameof(MonsterSortManager)), 10));
            var root = World.Roots.First(r => r.name == nameof(MonsterSortManager));
            var manager = root.GetComponent<MonsterSortManager>();
            Assert.False(root.activeSelf); // closed until a list opens it
            // Levels 20, 20 and 10, with rarities 3, 4 and 5 and attributes 1, 2 and 1 taken from
            // their master monsters.
            var monsters = new List<ApiClients.UMonsterDetailViewModel> { UMonster(1, 101, 20), UMonster(2, 102, 20), UMonster(3, 103, 10) };

            Assert.Equal(new[] { 3, 2, 1 }, manager.GetSortList(monsters).Select(m => m.Id)); // newest first
            root.SetActive(true);
            Pointer.Tap(root.transform.Find("sortButton").gameObject); // by level: ties newest first
            // Level descending: monsters 1 and 2 tie at 20 and the higher id, 2, comes first, then
            // monster 3 at level 10.
            Assert.Equal(new[] { 2, 1, 3 }, manager.GetSortList(monsters).Select(m => m.Id));
            Pointer.Tap(root.transform.Find("orderButton").gameObject);
            // Ascending reverses the whole ordering, the id tie-break included: 3 at level 10,
            // then 1 before 2.
            Assert.Equal(new[] { 3, 1, 2 }, manager.GetSortList(monsters).Select(m => m.Id));
            Pointer.Tap(root.transform.Find("attributeButton").gameObject);
            Pointer.Tap(root.transform.Find("attributeButton").gameObject); // fire
            // Fire keeps monsters 1 and 3, still in ascending order.
            Assert.Equal(new[] { 3, 1 }, manager.GetSortList(monsters).Select(m => m.Id));

            var decided = new List<List<ApiClients.UMonsterDetailViewModel>>();
            // Every list emitted on a decision is collected, so the count shows how many decisions
            // were passed on.
            manager.DecisionAsObservable(monsters).Subscribe(decided.Add);
            Pointer.Tap(root.transform.Find("decisionButton").gameObject);
            root.SetActive(true);
            // The root is reopened and decided again, yet only one list may arrive, and it is the
            // sorted, fire-only list.
            Pointer.Tap(root.transform.Find("decisionButton").gameObject);
            Assert.Single(decided);
            Assert.Equal(new[] { 3, 1 }, decided[0].Select(m => m.Id));
            Assert.False(root.activeSelf);
            SceneManager.UnloadSceneAsync(nameof(MonsterSortManager));
        }

        [Fact]
        public void EquippedMonsterReplacesItselfInPartiesAndListKeepingItsPlaceInParty()
        {
            // The user data object is used with no scene loaded.
            var data = new OrganizationSceneUserData();
            var party = JsonConvert.DeserializeObject<ApiClients.UPartyCategoryViewModel>(JsonConvert.SerializeObject(
                Category(10, 0, Party(50, 1, Monster(1, 101, 10)))));
            // Position 0 is mapped to the category's id, 10.
            data.SetUPartyCategories(new[] { 0 }, new[] { party });
            Assert.Equal(10, data.UpartyCategoryPosition_Id[0]);
            // The user's monsters are downloaded as a task, and monster 1 comes back marked as
            // inside a party.
            var listed = data.GetOrDownloadUMonsters();
            Assert.True(Player.RunUntil(() => listed.IsCompleted, 10), game.Printed);
            Assert.True(listed.Result[0].InsideParty);

            var equipped = UMonster(1, 101, 10);
            equipped.InsideParty = false;
            equipped.Sub1 = new ApiClients.UMonsterDetailUSkillViewModel { Id = 2001, MSkillId = 902 };
            // ReplaceUMonster puts this same object into category 10's member and into the monster
            // list, and sets InsideParty to true because the monster sits in a party.
            data.ReplaceUMonster(equipped);
            Assert.Same(equipped, data.UpartyCategories[10].UParties[0].UMonster);
            Assert.Same(equipped, data.UMonsters[0]);
            Assert.True(equipped.InsideParty);
        }
    }
}
