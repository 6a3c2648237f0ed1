/*
 * Drives the whole game into the Battle scene and back, then checks the game's printed log and the
 * objects shown. Helpers write data files under game.Data, and With adds a battle frame only for
 * one test's run. On waits for a scene, and Printed counts log occurrences against a count taken
 * first, since the log keeps every earlier test's lines. Tower and StartFromTower set up the tower
 * and go through its panels. StartBattle jumps straight to the Battle scene. Every test ends with
 * BackToTitle, so the next one starts from Title.
 */
using Otogi.Battle;
using UniRx;
using Otogi.Battle.Objects;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;
using static Otogi.Tests.Screen;

namespace Otogi.Tests
{
    // The battle against the server stand-in's battle socket, on example/data's battle 7: BattleInfo
    // (api/Battles/7.json), quest 3's details, battle/init.json (Momotaro against an Oni) and the frames battle/*.txt.
    // The first test starts it from the tower's quest through QuestService; the others start it from Title with
    // SceneChanger.ToBattle and the battle's id, as the quest panels hand it on. Each leaves the game on Title.
    [Collection("game")]
    public class BattleTests
    {
        /// <summary>
        /// Shared by every test in the collection. Its Data folder is what the game reads, and its
        /// Printed log grows across tests.
        /// </summary>
        private readonly StartedGame game;

        public BattleTests(StartedGame game) => this.game = game;

        /// <summary>
        /// Both the active scene and SceneChanger's MainScene must carry the name before a scene
        /// counts as reached.
        /// </summary>
        private static bool On(string scene) =>
            Player.RunUntil(() => SceneManager.GetActiveScene().name == scene && SceneChanger.Instance.MainScene.name == scene, 20);

        /// <summary>
        /// Split gives one more part than there are occurrences. For example, "a x b x" split on
        /// "x" yields three parts, so the count is 2.
        /// </summary>
        private int Printed(string text) => game.Printed.Split(text).Length - 1;

        /// <summary>
        /// Only components whose object is active in the hierarchy count, so hidden panels and
        /// templates are left out.
        /// </summary>
        private static IEnumerable<T> Shown<T>() where T : Component =>
            World.Roots.SelectMany(r => r.GetComponentsInChildren<T>()).Where(c => c.gameObject.activeInHierarchy);

        /// <summary>
        /// The path is relative to game.Data, and missing folders are made first.
        /// </summary>
        private void Write(string path, string text)
        {
            path = Path.Combine(game.Data, path);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
        }

        // Plays the battle with the frame `name` added after example/data's frames, then removes it.
        private void With(string name, string frame, Action play)
        {
            // Deleted in finally, even when an assertion fails, so no later test plays this frame.
            Write("battle/" + name, frame);
            try { play(); }
            finally { File.Delete(Path.Combine(game.Data, "battle", name)); }
        }

        /// <summary>
        /// Null when nothing shown has the name, which the callers' ?. waits rely on.
        /// </summary>
        private static T Find<T>(string name) where T : Component => Shown<T>().FirstOrDefault(c => c.name == name);

        private BattleClient StartBattle(int battle = 7)
        {
            // Taken before the start because earlier tests already printed this line. The wait
            // below needs a new one.
            var starts = Printed("client Battle_ControlCommand(2) Start(2)");
            SceneChanger.Instance.ToBattle(new BattleClient.SceneStartParameters { BattleId = battle, LocationId = 1, QuestId = 3 });
            Assert.True(On(UnityConstants.UnitySceneNames.Battle));
            Assert.True(Player.RunUntil(() => Printed("client Battle_ControlCommand(2) Start(2)") > starts, 20), game.Printed);
            // Single throws unless exactly one BattleClient is shown.
            return Shown<BattleClient>().Single();
        }

        // FromBattle goes back to the scene the battle left (Title here) or, with no map chosen yet, to the world map.
        private static bool LeftBattle() =>
            On(Global.GameData.Map.worldID == null ? UnityConstants.UnitySceneNames.WorldMap : UnityConstants.UnitySceneNames.Title);

        private void BackToTitle()
        {
            // Each test ends here so the next one starts from Title.
            SceneChanger.Instance.ToTitle();
            Assert.True(On(UnityConstants.UnitySceneNames.Title));
        }

        // A party (Momotaro leading each of the seven) and the tower whose start answers battle 7, as the quest tests have them.
        private void Tower()
        {
            // Seven decks with ids 100 to 106. Each holds one unit at position 1: UMonster 50 of
            // master monster 1.
            for (var i = 0; i < 7; i++)
                Write($"api/UParty/Deck/{i}.json", $"{{\"Id\":{100 + i},\"Fav\":false,\"Position\":{i},\"Type\":0,\"UParties\":[{{\"Id\":1,\"Fav\":false,\"Position\":1,"
                    + "\"UMonster\":{\"Id\":50,\"Fav\":false,\"InsideParty\":true,\"InsidePartyPreset\":false,\"Level\":10,\"TotalExp\":0,\"CurrentExp\":0,\"NextExp\":10,\"MMonsterId\":1,\"IsHelper\":false}}]}");
            // Five spirit slots, one for each attribute 1 to 5. Each slot's USpirit has the
            // attribute as its id and master spirit 5.
            Write("api/USpiritSlots.json", "[" + string.Join(",", Enumerable.Range(1, 5).Select(a =>
                $"{{\"Attribute\":{a},\"USpirit\":{{\"Id\":{a},\"Fav\":false,\"MSpiritId\":5,\"Level\":1}}}}")) + "]");
            Write("master/MSpirits.json.json", "[{\"id\":5,\"n\":\"Spirit\",\"a\":1,\"rmsid\":5,\"mpsid\":11,\"ls\":{}}]");
            Write("api/UUser/Preferences.json", "{\"SelectedPartyIndex\":\"0\"}");
            // Answers the PUT that saves the chosen party.
            Write("api/UUser/Preference/SelectedPartyIndex.PUT.json", "true");
            Write("api/UFoods.json", "[]");
            Write("api/UItems.json", "[]");
            Write("master/MMonsters.json.json", "[{\"id\":1,\"n\":\"Momotaro\",\"a\":1,\"rmid\":1,\"mlsid\":10,\"ls\":{}}]");
            Write("master/MSkills.json.json", "[{\"id\":10,\"n\":\"Oni Slayer\",\"d\":\"Attack up\"},{\"id\":11,\"n\":\"Blessing\",\"d\":\"HP up\"}]");
            // Twelve levels. Only level 1 names quest 3, and the exit points are the level times
            // 100, so level 3 gives 300.
            var levels = string.Join(",", Enumerable.Range(1, 12).Select(l => $"{{\"Id\":{l},\"Level\":{l},{(l == 1 ? "\"MQuestId\":3," : "")}\"ExitTowerPointsQuantity\":{l * 100},"
                + "\"IsRewardReceived\":false,\"ClearReward\":{\"ItemType\":3,\"ItemId\":8001,\"ItemName\":\"AP Potion\",\"Quantity\":1}}"));
            // At level 1 with five tickets and the boss open, so the boss button starts level 1's
            // quest.
            Write("api/Towers/1.json", "{\"Id\":1,\"CurrentLevel\":1,\"LimitBreakLevel\":0,\"LimitBreakStep\":0,\"CurrentTickets\":5,\"CurrentPoints\":0,\"CanFightBoss\":true,"
                + "\"RareBossExist\":false,\"CurrentLevelReward\":{\"ItemType\":3,\"ItemId\":8001,\"ItemName\":\"AP Potion\",\"Quantity\":1},\"Levels\":[" + levels + "]}");
            Write("api/Towers/1/rivals.json", "{\"TimeUntilNextRefresh\":\"00:10:00\",\"PointsOnDefeat\":100,\"Rivals\":[]}");
            // The start request answers battle id 7.
            Write("api/Towers/1/start.POST.json", "7");
            var done = 0;
            MasterDataManager.Instance.RequestDataRefresh().Subscribe(_ => done++);
            GlobalDataManager.Instance.UpdateUPartys().Subscribe(_ => done++);
            GlobalDataManager.Instance.UpdateUSpirits().Subscribe(_ => done++);
            // Each of the three refreshes adds one when it reports, so the wait ends once all
            // three have come back.
            Assert.True(Player.RunUntil(() => done == 3, 20), game.Printed);
        }

        // The tower's battle button and its party-select panel start the quest through QuestService; the Battle
        // scene reads battle 7 and quest 3, authenticates with the battle's token, and shows the party, the enemy with
        // their HP gauges, the wave and turn counters and the background.
        // From the tower's scene: its boss button and the party-select panel start the floor's quest (battle 7).
        private void StartFromTower()
        {
            Tower();
            SceneChanger.Instance.Next(UnityConstants.UnitySceneNames.Tower, new TowerScene.Arguments { TowerId = 1 });
            Assert.True(On(UnityConstants.UnitySceneNames.Tower));
            // A "1" on currentLevel shows the tower's data has arrived.
            Assert.True(Player.RunUntil(() => Find<Text>("currentLevel")?.text == "1", 10), game.Printed);
            Tap("Tower/bossButton"); // the current floor's quest
            Assert.True(Player.RunUntil(() => game.Printed.Contains("GET /api/UItems?excludeHidden=True"), 10), game.Printed); // the panel has the party
            // The condition never holds, so this just runs frames for the whole timeout of 1.
            Player.RunUntil(() => false, 1);
            // Counted before the OK tap, so the wait below sees this battle's own Start.
            var starts = Printed("client Battle_ControlCommand(2) Start(2)");
            Tap("Tower/partySelectPanel/okButton");
            Assert.True(Player.RunUntil(() => game.Printed.Contains("POST /api/Towers/1/start"), 10), game.Printed);
            Assert.True(On(UnityConstants.UnitySceneNames.Battle), game.Printed);
            Assert.True(Player.RunUntil(() => Printed("client Battle_ControlCommand(2) Start(2)") > starts, 20), game.Printed);
        }

        [Fact]
        public void StartsFromTheQuestAndShowsPartyEnemiesAndWave()
        {
            // Counted before, so the check after proves the tower start fetched battle 7's info
            // exactly once.
            var infos = Printed("GET /api/Battles/7 ");
            StartFromTower();
            Assert.Equal(infos + 1, Printed("GET /api/Battles/7 "));
            Assert.Contains("GET /api/Quests/3 ", game.Printed);
            // The token comes from battle 7's info.
            Assert.Contains("client Client_Credentials(1) token=battle-token-7", game.Printed);
            // Two clones: one status object for the party and one for the enemy.
            Assert.True(Player.RunUntil(() => Shown<BattleStatusObject>().Count(s => s.name.EndsWith("(Clone)")) == 2, 20));
            // Wave 1 of the two waves.
            Assert.True(Player.RunUntil(() => Shown<Text>().Any(t => t.name == "wave" && t.text == "1/2"), 20));
            // Both gauges are full before any attack.
            Assert.Equal(1f, Hp(1));
            Assert.Equal(1f, Hp(2));
            Assert.Contains("NotifyBattleStartAnimationEnded(14)", game.Printed);
            // The party-select panel's BattlePreloadManager loaded the battle's sprite sheets (assets/Android/ui/*).
            Assert.Equal("41", World.Roots.SelectMany(r => r.GetComponentsInChildren<Image>(true)).Single(i => i.name == "monsterLock").sprite?.name);
            // Digits are laid out lowest first. At turn 1 the second digit stays off.
            Assert.True(Player.RunUntil(() => Find<Image>("turnDigit1")?.sprite?.name == "1", 20)); // turn 1, lowest digit first
            Assert.False(Find<Image>("turnDigit2").enabled);
            Assert.Equal(new[] { "bg_battle_0053_back", "bg_battle_0053_middle", "bg_battle_0053_front" }, new[] { "bgBack", "bgMiddle", "bgFront" }.Select(n => Find<Image>(n).sprite.name));
            BackToTitle();
        }

        /// <summary>
        /// The fill of the hpGage image on the cloned status object with that entity id. Single
        /// throws if there isn't exactly one.
        /// </summary>
        private static float Hp(int entity) =>
            Shown<BattleStatusObject>().Single(s => s.name.EndsWith("(Clone)") && s.EntityId == entity)
                .GetComponentsInChildren<Image>().Single(i => i.name == "hpGage").fillAmount;

        [Fact]
        public void TurnsAttackAndHpGauges()
        {
            With("4-hits.txt", """
                after EndTurnTransition
                packet Battle_Event
                byte 11     # MonsterAttacked: attacker 2, two attacks of one effect each on entity 1: 111, then 222
                int 2
                int 2
                int 1
                int 1
                byte 0
                long 111
                byte 0
                bool false
                byte 0
                byte 0
                bool false
                int 1
                int 1
                byte 0
                long 222
                byte 0
                bool false
                byte 0
                byte 0
                bool false
                int 0
                int 0
                packet Battle_Event
                byte 54
                """, () =>
            {
                StartBattle();
                // Waits until the turn has ended and the example turn-2 frame was sent, after
                // which the added frame plays.
                Assert.True(Player.RunUntil(() => Printed("EndTurnTransition(4)") > 0 && game.Printed.Contains("sent 3-turn2.txt"), 20), game.Printed);
                Assert.True(Player.RunUntil(() => Shown<Text>().Any(t => t.name == "number" && t.text == "200"), 20)); // the damage number
                // 0.8 is compared exactly, so the gauge must land on that float.
                Assert.True(Player.RunUntil(() => Hp(1) == 0.8f, 20));
                Assert.Equal(1f, Hp(2));
                var numbers = new HashSet<string>(); // a multi-hit attack on one target shows each hit
                // Each damage number shows only for a while, so the texts are gathered across
                // frames until both 111 and 222 have appeared.
                Assert.True(Player.RunUntil(() => { numbers.UnionWith(Shown<Text>().Where(t => t.name == "number").Select(t => t.text)); return numbers.IsSupersetOf(["111", "222"]); }, 20),
                    string.Join(",", numbers));
                BackToTitle();
            });
        }

        [Fact]
        public void PlayerActionsAreSent()
        {
            StartBattle();
            // Skill cards take time to become ready, so the test waits for one.
            Assert.True(Player.RunUntil(() => Shown<BattleSkillCardObject>().Any(c => c.IsReady), 20), game.Printed);
            var card = Shown<BattleSkillCardObject>().Single(c => c.IsReady);
            card.GetComponentsInChildren<Button>().Single(b => b.name == "action").onClick.Invoke();
            Assert.True(Player.RunUntil(() => game.Printed.Contains("UseSkill(7) 00-00-00-01-00-00-00-00-00"), 10), game.Printed);

            // Counted first because later taps send the same prefix again.
            var speeds = Printed("SetSpeed(5) 02-");
            Find<Button>("speed").onClick.Invoke();
            Assert.True(Player.RunUntil(() => Printed("SetSpeed(5) 02-") > speeds, 10));
            // One tap moves the speed to x2.
            Assert.Equal("x2", Find<Text>("speedText").text);
            Find<Button>("speed").onClick.Invoke();
            Find<Button>("speed").onClick.Invoke(); // 4, then back to 1 for the other tests
            // Turning auto-skill on sends ConfigureAutoSkill with 01. Turning it off again keeps
            // the setting from carrying into later battles.
            Find<Toggle>("autoSkill").isOn = true;
            Assert.True(Player.RunUntil(() => game.Printed.Contains("ConfigureAutoSkill(12) 01-"), 10), game.Printed);
            Find<Toggle>("autoSkill").isOn = false;
            BackToTitle();
        }

        [Fact]
        public void VictoryShowsTheResultAndGoesBack()
        {
            // Loot item 1 needs a master name, so master data is refreshed before the battle.
            Write("master/MMaterials.json.json", "[{\"id\": 1, \"n\": \"Oni Horn\"}]");
            var refreshed = false;
            MasterDataManager.Instance.RequestDataRefresh().Subscribe(_ => refreshed = true);
            Assert.True(Player.RunUntil(() => refreshed, 20));
            // The victory answer that the result screen's texts are drawn from.
            Write("api/Battles/7/victory.POST.json", """
                {"IsConfirmed": true, "MoneyReward": 300, "UserExperience": {"Current": 40, "ExperienceReward": 25},
                 "LootRewards": [{"ItemId": 1, "ItemType": 5, "Quantity": 2, "BoxType": 1}],
                 "Missions": [{"Name": "Win the battle", "IsCompleted": true, "WasCompletedBefore": false}]}
                """);
            With("9-victory.txt", """
                after EndTurnTransition
                packet Battle_Event
                byte 4      # BattleEnded: Victory
                byte 1
                packet Battle_Event
                byte 54     # UpdateEnd
                """, () =>
            {
                StartFromTower();
                Assert.True(On(UnityConstants.UnitySceneNames.BattleResult), game.Printed);
                Assert.Contains("POST /api/Battles/7/victory", game.Printed);
                Assert.Equal("EXP +25", Find<Text>("userExperience").text);
                Assert.Equal("+300", Find<Text>("money").text);
                // The loot's master name is followed by "x" and the quantity, 2.
                Assert.Equal("Oni Hornx2", Find<Text>("loot").text);
                Assert.Equal("★ Win the battle", Find<Text>("missions").text);
                // The next button is tapped only after the fade-in is over.
                Assert.True(Player.RunUntil(() => !Shown<FadePanel>().Any(), 10)); // the fade-in is over
                Find<Button>("nextButton").onClick.Invoke();
                // The result goes back to Tower because the battle was started there.
                Assert.True(On(UnityConstants.UnitySceneNames.Tower)); // where the battle was started from
                Assert.True(Player.RunUntil(() => Find<Text>("messageLabel")?.text?.StartsWith("已取得道具。") == true, 10)); // the floor's reward
                // The name doorImge is used as it stands.
                Assert.Equal("openDoor", World.Roots.SelectMany(r => r.GetComponentsInChildren<Image>(true)).Single(i => i.name == "doorImge").sprite.name);
                Find<Button>("okButton").onClick.Invoke();
                BackToTitle();
            });
        }
    

        [Fact]
        public void AlmostDefeatedRetireAndDefeat()
        {
            // The frames are nested so that both exist during the run. The defeat frame follows
            // the client's AcceptDefeat.
            With("4-almost.txt", """
                after EndTurnTransition
                packet Battle_Event
                byte 10     # PlayerAlmostDefeated
                packet Battle_Event
                byte 54
                """, () => With("5-defeat.txt", """
                after AcceptDefeat
                packet Battle_Event
                byte 4      # BattleEnded: Defeat
                byte 2
                packet Battle_Event
                byte 54
                """, () =>
            {
                GlobalDataManager.Instance.InitializedQuestDetailsViewModel();
                StartBattle();
                // The darkened field is the sign that the almost-defeated event arrived.
                Assert.True(Player.RunUntil(() => Find<Image>("FieldFilter")?.enabled == true, 20), game.Printed); // the field darkens
                Find<Button>("menu").onClick.Invoke();
                Find<Button>("retire").onClick.Invoke();
                // Answering no closes the confirmation, so no yes button is shown any more.
                Find<Button>("no").onClick.Invoke(); // plays on
                Assert.Null(Find<Button>("yes"));
                Find<Button>("menu").onClick.Invoke();
                Find<Button>("retire").onClick.Invoke();
                // Confirming sends AcceptDefeat, and the game then reports the surrender to the
                // API.
                Find<Button>("yes").onClick.Invoke();
                Assert.True(Player.RunUntil(() => game.Printed.Contains("AcceptDefeat(11)"), 10), game.Printed);
                Assert.True(Player.RunUntil(() => game.Printed.Contains("POST /api/Battles/7/surrender"), 20), game.Printed);
                // LeftBattle expects the world map when no map was ever chosen, and Title
                // otherwise.
                Assert.True(LeftBattle());
                BackToTitle();
            }));
        }
    

        // Almost won: the confirmation panel (its prefab from Resources/BattlePrefabs) asks to keep the result; yes accepts the victory.
        [Fact]
        public void AlmostVictoriousAcceptsTheVictory()
        {
            With("4-almost.txt", """
                after EndTurnTransition
                packet Battle_Event
                byte 60     # PlayerAlmostVictorious
                packet Battle_Event
                byte 54
                """, () =>
            {
                GlobalDataManager.Instance.InitializedQuestDetailsViewModel();
                StartBattle();
                // The confirmation panel shows this text once the almost-victorious event has been
                // played.
                Assert.True(Player.RunUntil(() => Find<Text>("description")?.text == "戰鬥勝利。要保存此次結果嗎？", 20), game.Printed);
                Find<Button>("yesButton").onClick.Invoke();
                Assert.True(Player.RunUntil(() => game.Printed.Contains("AcceptVictory(16)"), 10), game.Printed);
                // Accepting closes the panel.
                Assert.True(Player.RunUntil(() => !Shown<Otogi.Battle.Components.VictoryConfirmationPanel>().Any(), 10));
                BackToTitle();
            });
        }

        [Fact]
        public void StampsListedAndSent()
        {
            var init = Path.Combine(game.Data, "battle", "init.json");
            // Kept so finally can restore it for later tests. The stamp list is also cleared there
            // so the next battle loads it again.
            var original = File.ReadAllText(init);
            Write("api/UStamps.json", """[{"MStampId": 3, "IsInUse": true}, {"MStampId": 4, "IsInUse": true}]""");
            // If the text "\"BattleMode\": 1" is absent, Replace changes nothing and the mode
            // stays as it was.
            File.WriteAllText(init, original.Replace("\"BattleMode\": 1", "\"BattleMode\": 2")); // a tower battle (the raid's mode) has stamps
            // Stamp 19 is saved as the favourite.
            Write("api/UUser/Preferences.json", """{"BattleStamps": "[19]"}"""); // a favourite, as the stamp settings window saves it
            var preferences = false;
            GlobalDataManager.Instance.UpdateUserPreference().Subscribe(_ => preferences = true); // as the party-select panel leaves them
            Assert.True(Player.RunUntil(() => preferences, 10));
            try
            {
                StartBattle();
                Assert.Contains("GET /api/UStamps?isInUse=true", game.Printed);
                var stampObject = Shown<BattleStampObject>().Single();
                // Only the clones count, and there is one per in-use stamp: ids 3 and 4.
                var stamps = stampObject.GetComponentsInChildren<ItemIcon>(true).Where(i => i.name.EndsWith("(Clone)")).ToArray();
                Assert.Equal(2, stamps.Length);
                // The second icon is stamp 4, so its id goes out as 00-00-00-04.
                stamps[1].GetComponent<Button>().onClick.Invoke();
                Assert.True(Player.RunUntil(() => game.Printed.Contains("SendStamp(15) 00-00-00-04"), 10), game.Printed);
                stampObject.GetComponentsInChildren<Toggle>(true).Single(t => t.name == "toggle").isOn = true; // the list with the favourites
                // The favourite is 19, which is 0x13, hence 00-00-00-13.
                Find<ItemIcon>("favStamp1").GetComponent<Button>().onClick.Invoke();
                Assert.True(Player.RunUntil(() => game.Printed.Contains("SendStamp(15) 00-00-00-13"), 10), game.Printed);
                BackToTitle();
            }
            finally { File.WriteAllText(init, original); Global.BattleMng.StampList = null; }
        }
    

        // The server drops the battle socket when the skill is used: the client reconnects with the battle's token and
        // starts again; the stand-in sends the initialization data and the battle start again, then the frames after the
        // drop, and the battle goes on to its victory. Refused (DIR/battle.status; battle 8, whose drop stays unresumed),
        // it gives up after its retries and the network error leads out.
        [Fact]
        public void DroppedSocketReconnectsOrLeaves()
        {
            // Battle 7's victory after the reconnect needs an answer to its POST.
            Write("api/Battles/7/victory.POST.json", "{\"IsConfirmed\": true, \"MoneyReward\": 300}");
            // Battle 8 has its own token. The server keeps battle 8's drop unresumed, so it serves
            // the refused case.
            Write("api/Battles/8.json", "{\"Id\": 8, \"UUserId\": 1001, \"MQuestId\": 3, \"BattleBackgroundId\": 1, \"AccessToken\": \"battle-token-8\", \"Status\": 0}");
            // The drop follows the used skill, and the victory frame follows the next turn's end.
            With("4-drop.txt", "after UseSkill\ndrop\n", () => With("5-victory.txt", "after EndTurnTransition\npacket Battle_Event\nbyte 4\nbyte 1\npacket Battle_Event\nbyte 54\n", () =>
            {
                GlobalDataManager.Instance.InitializedQuestDetailsViewModel();
                // Taps the first ready skill card, waiting until one is ready.
                void UseSkill()
                {
                    Assert.True(Player.RunUntil(() => Shown<BattleSkillCardObject>().Any(c => c.IsReady), 20), game.Printed);
                    Shown<BattleSkillCardObject>().First(c => c.IsReady).GetComponentsInChildren<Button>().Single(b => b.name == "action").onClick.Invoke();
                }
                StartBattle();
                // Counted before the drop: the reconnect must add exactly one token send and one
                // Start.
                var tokens = Printed("token=battle-token-7");
                var starts = Printed("Start(2)");
                UseSkill();
                Assert.True(Player.RunUntil(() => Printed("token=battle-token-7") == tokens + 1 && Printed("Start(2)") == starts + 1, 30), game.Printed);
                Assert.Contains("battle: dropped the connection", game.Printed);
                // After the reconnect the frames played are the init, the start and the victory,
                // skipping the ones before the drop.
                Assert.Contains("battle: reconnected: 1-init.txt, 2-start.txt, 5-victory.txt", game.Printed);
                Assert.True(On(UnityConstants.UnitySceneNames.BattleResult), game.Printed);
                Assert.Contains("POST /api/Battles/7/victory", game.Printed);
                BackToTitle();

                StartBattle(8);
                // While this file says 503, the battle socket refuses connections, so every
                // reconnect attempt fails.
                Write("battle.status", "503");
                try
                {
                    var refused = Printed("(refused)");
                    UseSkill();
                    Assert.True(Player.RunUntil(() => Find<Button>("okButton") != null, 60), game.Printed);
                    // More than ten new refusals show the client retried before giving up.
                    Assert.True(Printed("(refused)") > refused + 10);
                    Find<Button>("okButton").onClick.Invoke();
                    Assert.True(LeftBattle());
                }
                finally { File.Delete(Path.Combine(game.Data, "battle.status")); }
                BackToTitle();
            }));
        }
    }
}
