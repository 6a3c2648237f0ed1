/*
 * Swaps six master tables on disk for small fixtures, refreshes master data, and drives the
 * Encyclopedia scene through its lists, sort window, filters, detail views, back button and home
 * button. The original tables are saved before the swap and written back in a finally block,
 * followed by another refresh, so later tests see the real master data even when an assertion
 * fails. A second test calls the sort manager's Apply directly on hand-built cell data. That test
 * checks each filter kind, ascending and descending order, and the HP and resistance sorts without
 * loading a scene.
 */
using Otogi.Models;
using UniRx;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;
using Filter = Otogi.EncyclopediaSortManager;

namespace Otogi.Tests
{
    // The Encyclopedia from Title (SceneChanger.Next, as HomeTop goes there): its lists from master
    // data, the sort window and the filters, a monster's and a spirit's chain skills' details, back and home; and the
    // sort manager's rules. Ends on Title with the master tables as they were.
    [Collection("game")]
    public class EncyclopediaTests
    {
        private readonly StartedGame game;

        public EncyclopediaTests(StartedGame game) => this.game = game;

        /// <summary>
        /// The keys are table names; the file written is the key plus ".json.json". Monsters 101
        /// and 102 share rmid 101, so they form one list cell; 201 stands alone with rarity 3.
        /// Spirit 302 is 301's evolution, and its msid1 and msid2 point at skills 3 and 4.
        /// </summary>
        private static readonly Dictionary<string, string> Tables = new Dictionary<string, string>
        {
            ["MSkills"] = @"[{""id"": 1, ""n"": ""Leader"", ""d"": ""Attack +10%""}, {""id"": 2, ""n"": ""Guard"", ""d"": ""Defence +5%""},
                {""id"": 3, ""n"": ""Chain Blaze"", ""d"": ""Fire""}, {""id"": 4, ""n"": ""Chain Frost"", ""d"": ""Water""}]",
            ["MMonsters"] = @"[
                {""id"": 101, ""n"": ""Momotaro"", ""d"": ""A hero."", ""r"": 5, ""a"": 1, ""wc"": 1, ""rmid"": 101, ""ce"": 0, ""ml"": 60, ""mlsid"": 1, ""ls"": {""mahp"": 1000}},
                {""id"": 102, ""n"": ""Momotaro+"", ""d"": ""Evolved."", ""r"": 5, ""a"": 1, ""wc"": 1, ""rmid"": 101, ""ce"": 1, ""ml"": 80, ""mlsid"": 1, ""ls"": {""mahp"": 1500}},
                {""id"": 201, ""n"": ""Urashima"", ""d"": ""A fisherman."", ""r"": 3, ""a"": 2, ""wc"": 3, ""rmid"": 201, ""ce"": 0, ""ml"": 40, ""mlsid"": 1, ""ls"": {""mahp"": 1200}}]",
            ["MSpirits"] = @"[
                {""id"": 301, ""n"": ""Kitsune"", ""t"": 1, ""ce"": 0, ""me"": 1, ""a"": 4, ""r"": 4, ""rmsid"": 301, ""ml"": 50, ""mpsid"": 2, ""msid1"": 3, ""ls"": {}},
                {""id"": 302, ""n"": ""Kitsune+"", ""t"": 1, ""ce"": 1, ""me"": 1, ""a"": 4, ""r"": 4, ""rmsid"": 301, ""ml"": 70, ""mpsid"": 2, ""msid1"": 3, ""msid2"": 4, ""ls"": {}}]",
            ["MWeapons"] = @"[{""id"": 401, ""n"": ""Peach Sword"", ""r"": 4, ""wc"": 1, ""s"": {""Hp"": 0, ""Offence"": 120, ""Defence"": 0, ""Magic"": 0, ""Heal"": 0, ""Speed"": 0, ""Critical"": 0}}]",
            ["MAccessory"] = @"[{""id"": 501, ""n"": ""Jade Charm"", ""r"": 2, ""s"": {""Hp"": 50, ""Offence"": 0, ""Defence"": 0, ""Magic"": 0, ""Heal"": 0, ""Speed"": 0, ""Critical"": 0}, ""rg"": {""Poison"": 30}}]",
            ["MItems"] = @"[{""id"": 601, ""n"": ""Potion"", ""d"": ""Heals."", ""r"": 1}]",
        };

        private static GameObject At(string path) => GameObject.Find(path);

        /// <summary>
        /// Polls for the object for up to 10 and reports whether it appeared, so the caller's
        /// assertion fails instead of throwing.
        /// </summary>
        private static bool Shown(string path) => Player.RunUntil(() => At(path) != null, 10);

        /// <summary>
        /// When the object is missing, this throws rather than returning null, so call it only on
        /// paths known to exist.
        /// </summary>
        private static string Label(string path) => At(path).GetComponent<Text>().text;

        private const string List = "Encyclopedia/encyclopediaPanelManager";

        // the list's cells once the frame has removed the ones destroyed
        private static string[] Cells()
        {
            // The children are filtered to active ones with an EncyclopediaListCell. This leaves
            // out the list's other children, such as selectedName and detailPanel. Their sibling
            // order is the display order the asserts compare.
            Player.RunFrame();
            return Enumerable.Range(0, At(List).transform.childCount).Select(i => At(List).transform.GetChild(i).gameObject)
                .Where(c => c.activeSelf && c.GetComponents<EncyclopediaListCell>().Any()).Select(c => c.name).ToArray();
        }

        private static bool On(string scene) => Player.RunUntil(() => SceneManager.GetActiveScene().name == scene, 10);

        /// <summary>
        /// Reports whether the refresh emitted within the time allowed. Callers assert on it,
        /// except in the finally block.
        /// </summary>
        private static bool Refresh()
        {
            var done = false;
            MasterDataManager.Instance.RequestDataRefresh().Subscribe(_ => done = true);
            return Player.RunUntil(() => done, 20);
        }

        [Fact]
        public void ListsSortFilterDetailsBackAndHome()
        {
            // Every step below begins from Title, and SceneChanger.Next records Title as the scene
            // to go back to.
            Assert.True(game.ReachedTitle, game.Printed);
            var master = Path.Combine(game.Data, "master");
            // The original tables are read before any file is overwritten, so the finally block
            // can always write them back.
            var kept = Tables.Keys.ToDictionary(t => t, t => File.ReadAllText(Path.Combine(master, t + ".json.json")));
            foreach (var table in Tables) File.WriteAllText(Path.Combine(master, table.Key + ".json.json"), table.Value);
            try
            {
                // Without this refresh, MasterDataManager would keep the tables it had loaded and
                // the list would show the real data.
                Assert.True(Refresh(), game.Printed);
                SceneChanger.Instance.Next(UnityConstants.UnitySceneNames.Encyclopedia);
                Assert.True(Shown(List + "/Chara101"), game.Printed);
                // Momotaro+ shares Momotaro's rmid, so it adds no cell of its own.
                Assert.Equal(new[] { "Chara101", "Chara201" }, Cells()); // one cell per monster and its evolutions

                // the sort window: descending, then its result re-sorts the list
                Pointer.Tap(At("Encyclopedia/encyclopediaHeader/sortButton"));
                Assert.True(Shown("Encyclopedia/sortWindow/resultButton"));
                // This switches the order to descending. The setting stays for later uses of the
                // window, and the HP sort below depends on it.
                Pointer.Tap(At("Encyclopedia/sortWindow/orderButton"));
                Pointer.Tap(At("Encyclopedia/sortWindow/resultButton"));
                Assert.Null(At("Encyclopedia/sortWindow"));
                // Sorted by entry order, the two cells are simply reversed.
                Assert.Equal(new[] { "Chara201", "Chara101" }, Cells());

                // the window's filter: only the rarity-3 monster; then all again, by HP
                Pointer.Tap(At("Encyclopedia/encyclopediaHeader/sortButton"));
                Pointer.Tap(At("Encyclopedia/sortWindow/rarityRare3"));
                // The toggle shows its state through its sprite's name, which is checked before
                // the window is applied.
                Assert.Equal("On", At("Encyclopedia/sortWindow/rarityRare3Image").GetComponent<Image>().sprite.name);
                Pointer.Tap(At("Encyclopedia/sortWindow/resultButton"));
                // Only Urashima has rarity 3.
                Assert.Equal(new[] { "Chara201" }, Cells());
                Pointer.Tap(At("Encyclopedia/encyclopediaHeader/sortButton"));
                // A second tap on the same rarity toggle turns it off again, so all rarities pass.
                Pointer.Tap(At("Encyclopedia/sortWindow/rarityRare3"));
                Pointer.Tap(At("Encyclopedia/sortWindow/sortHp"));
                Pointer.Tap(At("Encyclopedia/sortWindow/resultButton"));
                // The descending order chosen earlier still holds, so the higher HP comes first.
                // The 1500 is Momotaro+'s value, counted for the Momotaro cell.
                Assert.Equal(new[] { "Chara101", "Chara201" }, Cells()); // HP 1500, 1200

                var manager = EncyclopediaPanelManager.Instance;
                // a monster's details: its last evolution, opened with the detail button, closed with back
                Pointer.Tap(At(List + "/Chara101/cellButton"));
                // The selection names the group's last evolution, not the monster the cell is
                // named for.
                Assert.Equal("Momotaro+", Label(List + "/selectedName"));
                Assert.True(At(List + "/Chara101/selectImage").activeSelf);
                // Only one cell at a time shows the selection mark.
                Assert.False(At(List + "/Chara201").transform.Find("selectImage").gameObject.activeSelf);
                Player.RunFrame(); // the footer enables its detail button for the selection
                Pointer.Tap(At("Encyclopedia/encyclopediaFooter/detailButton"));
                // A monster opens the monster detail view, not the spirit one, and the list panel
                // is gone while the detail is shown.
                Assert.NotNull(At(List + "/detailPanel/encyclopediaDetailView"));
                Assert.Null(At(List + "/detailPanel/spiritDetailView"));
                Assert.Null(At(List + "/listPanel"));
                Assert.Equal(EncyclopediaType.Detail, manager.CurrentEncyclopediaType);
                Pointer.Tap(At("Encyclopedia/encyclopediaFooter/backButton"));
                // Back from a detail view returns to the list and to the Chara type; it does not
                // leave the scene.
                Assert.Null(At(List + "/detailPanel"));
                Assert.Equal(EncyclopediaType.Chara, manager.CurrentEncyclopediaType);

                // the spirits' tab and a spirit's chain skills
                Pointer.Tap(At("Encyclopedia/encyclopediaFooter/spiritTab"));
                // Kitsune+ is grouped under Kitsune, so the spirits tab has one cell.
                Assert.Equal(new[] { "Spirit301" }, Cells());
                Pointer.Tap(At(List + "/Spirit301/cellButton"));
                Player.RunFrame(); // the footer enables its detail button for the selection
                Pointer.Tap(At("Encyclopedia/encyclopediaFooter/detailButton"));
                const string Chain = List + "/detailPanel/spiritDetailView/encyclopediaChainSkill/";
                // These skill names come from Kitsune+'s msid1 and msid2: skills 3 and 4.
                Assert.Equal("Chain Blaze", Label(Chain + "chain1skillNameLabel"));
                Assert.Equal("Chain Frost", Label(Chain + "chain2skillNameLabel"));
                // With no third chain skill, no third image exists.
                Assert.Null(At(Chain + "chain3chainSkillImage"));
                Pointer.Tap(At("Encyclopedia/encyclopediaFooter/backButton"));

                // back from the list: the scene left; home from the header's left-top button
                Pointer.Tap(At("Encyclopedia/encyclopediaFooter/backButton"));
                Assert.True(On(UnityConstants.UnitySceneNames.Title));
                SceneChanger.Instance.Next(UnityConstants.UnitySceneNames.Encyclopedia);
                Assert.True(Shown(List + "/Chara101"));
                // The header's left-top button goes to HomeTop, not to the scene before.
                Pointer.Tap(OutGameHeader.Instance.transform.Find("leftTopButton").gameObject);
                Assert.True(On(UnityConstants.UnitySceneNames.HomeTop));
            }
            finally
            {
                // Runs even when an assertion above failed, so the real tables are always back on
                // disk.
                foreach (var table in kept) File.WriteAllText(Path.Combine(master, table.Key + ".json.json"), table.Value);
                // The result is not asserted here, so a failed refresh cannot hide the assertion
                // that caused the jump into finally.
                Refresh();
                SceneChanger.Instance.ToTitle();
                Assert.True(On(UnityConstants.UnitySceneNames.Title));
            }
        }

        /// <summary>
        /// Builds one cell's data with evolution ids id, id + 1, and so on, one per evolution. For
        /// example, Data(3, m, 3) gives ids 3, 4 and 5, and Data(2, m) gives just 2.
        /// </summary>
        private static EncyclopediaListCell.EncyclopediaObjectData Data(int id, object master, int evolutions = 1) =>
            new EncyclopediaListCell.EncyclopediaObjectData
            {
                Id = id, MasterData = master, Owned = true,
                EvolutionIdList = Enumerable.Range(0, evolutions).Select(e => new EncyclopediaListCell.EncyclopediaEvolutionObject { Id = id + e }).ToList(),
            };

        [Fact]
        public void SortManagerFiltersEachKindAndSorts()
        {
            // With every filter set to All, all three monsters pass, and the order comes from the
            // sort type and the descending flag alone.
            var all = new Filter.SortStatus
            {
                FilterRarityType = FilterRarityType.All, FilterEvolutionType = Filter.FilterEvolutionType.All, FilterAttributeType = FilterAttributeType.All,
                FilterSpiritType = Filter.FilterSpiritType.All, FilterEquipmentType = Filter.FilterEquipmentType.All,
            };
            var monsters = new[]
            {
                Data(1, new MMonster { Rarity = Constant.Rarity.Rare5, Attribute = Constant.Attribute.Fire, WeaponCategory = Constant.WeaponCategory.Sword, LevelStatus = new LevelStatus { MaxHp = 10 } }, 2),
                Data(2, new MMonster { Rarity = Constant.Rarity.Rare1, Attribute = Constant.Attribute.Water, WeaponCategory = Constant.WeaponCategory.Bow, LevelStatus = new LevelStatus { MaxHp = 30 } }),
                Data(3, new MMonster { Rarity = Constant.Rarity.Rare1, Attribute = Constant.Attribute.Fire, WeaponCategory = Constant.WeaponCategory.Bow, LevelStatus = new LevelStatus { MaxHp = 20 } }, 3),
            };
            int[] Ids(Filter.SortStatus s, bool desc = false) => Filter.Apply(monsters, s, desc).Select(o => o.Id).ToArray();

            // A null status keeps the input order.
            Assert.Equal(new[] { 1, 2, 3 }, Ids(null));
            Assert.Equal(new[] { 1, 2, 3 }, Ids(all));
            // Descending reverses the entry order.
            Assert.Equal(new[] { 3, 2, 1 }, Ids(all, true));
            all.SortStatusType = SortStatusType.Hp;
            // HP sorts ascending when not descending: 10, 20, 30 gives ids 1, 3, 2.
            Assert.Equal(new[] { 1, 3, 2 }, Ids(all));
            all.SortStatusType = SortStatusType.Entry;
            all.FilterRarityType = FilterRarityType.Rare1;
            // Rarity 1 keeps monsters 2 and 3; adding Fire below leaves only 3.
            Assert.Equal(new[] { 2, 3 }, Ids(all));
            all.FilterAttributeType = FilterAttributeType.Fire;
            Assert.Equal(new[] { 3 }, Ids(all));
            all.FilterRarityType = FilterRarityType.All;
            all.FilterEvolutionType = Filter.FilterEvolutionType.Two;
            // Only monster 1 has exactly two evolution entries. Monster 3, with three, is left
            // out, so the evolution filter matches the exact count.
            Assert.Equal(new[] { 1 }, Ids(all));
            all.FilterEvolutionType = Filter.FilterEvolutionType.All;
            all.FilterAttributeType = FilterAttributeType.All;
            all.FilterEquipmentType = Filter.FilterEquipmentType.Bow;
            // The equipment filter also applies to monsters, through their weapon category: Bow
            // keeps 2 and 3.
            Assert.Equal(new[] { 2, 3 }, Ids(all));

            // spirits by their type; equipment by weapon kind, accessories by their resistances
            var spirits = new[] { Data(5, new MSpirit { Type = Constant.SpiritTypes.Weapon, Rarity = Constant.Rarity.Rare2, Attribute = Constant.Attribute.Light }),
                Data(6, new MSpirit { Type = Constant.SpiritTypes.Character, Rarity = Constant.Rarity.Rare2, Attribute = Constant.Attribute.Light }) };
            var spiritFilter = new Filter.SortStatus
            {
                FilterRarityType = FilterRarityType.All, FilterEvolutionType = Filter.FilterEvolutionType.All, FilterAttributeType = FilterAttributeType.All,
                FilterSpiritType = Filter.FilterSpiritType.Weapon,
            };
            // Spirit 6 has the Character type, so only the Weapon-type spirit 5 passes.
            Assert.Equal(new[] { 5 }, Filter.Apply(spirits, spiritFilter, false).Select(o => o.Id));
            var equipment = new[]
            {
                Data(7, new MWeapon { Rarity = Constant.Rarity.Rare3, WeaponCategory = Constant.WeaponCategory.Sword, Status = new ApiClients.StatusViewModel() }),
                Data(8, new MAccessory { Rarity = Constant.Rarity.Rare3, ResistGroup = new ResistGroup { Poison = 10 }, Status = new ApiClients.StatusViewModel() }),
                Data(9, new MAccessory { Rarity = Constant.Rarity.Rare3, ResistGroup = new ResistGroup { Seal = 50 }, Status = new ApiClients.StatusViewModel() }),
            };
            // The attribute, evolution and spirit filters are left unset here, yet all three items
            // pass the first check.
            var equipmentFilter = new Filter.SortStatus { FilterRarityType = FilterRarityType.All, FilterEquipmentType = Filter.FilterEquipmentType.All };
            Assert.Equal(new[] { 7, 8, 9 }, Filter.Apply(equipment, equipmentFilter, false).Select(o => o.Id));
            equipmentFilter.FilterEquipmentType = Filter.FilterEquipmentType.Accessory;
            // The Accessory filter drops the sword, item 7.
            Assert.Equal(new[] { 8, 9 }, Filter.Apply(equipment, equipmentFilter, false).Select(o => o.Id));
            equipmentFilter.FilterResistType = FilterResistType.Seal;
            // Only item 9 has a Seal resistance.
            Assert.Equal(new[] { 9 }, Filter.Apply(equipment, equipmentFilter, false).Select(o => o.Id));
            equipmentFilter.FilterResistType = FilterResistType.None;
            equipmentFilter.SortStatusType = SortStatusType.Poison;
            // Sorting by Poison in descending order puts 8, with 10, before 9, which has none.
            // Item 7 is removed before comparing, so its place in the order is not checked.
            Assert.Equal(new[] { 8, 9 }, Filter.Apply(equipment, equipmentFilter, true).Where(o => o.Id != 7).Select(o => o.Id));
        }
    }
}
