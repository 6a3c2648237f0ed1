using Otogi.ApiClients;
using Otogi.Scenes.Apartment;
using UniRx;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

namespace Otogi.Tests
{
    // The apartment's windows and panels. No scene class of the source holds them (the apartment scene is
    // scene data): each is loaded as a scene of its own beside Title.
    [Collection("game")]
    public class ApartmentTests
    {
        private readonly StartedGame game;

        public ApartmentTests(StartedGame game) => this.game = game;

        /// <summary>
        /// Each window is a scene of its own, loaded additively so Title stays. The load runs only
        /// in the next frame, so RunFrame comes before the roots are searched. First throws if no
        /// root holds T.
        /// </summary>
        private static T Load<T>() where T : Component
        {
            SceneManager.LoadScene(typeof(T).Name, LoadSceneMode.Additive);
            Player.RunFrame();
            return World.Roots.Select(r => r.GetComponent<T>()).First(c => c != null);
        }

        private static string TextAt(Component root, string path) => root.transform.Find(path).GetComponent<Text>().text;
        private static void Tap(Component root, string path) => root.transform.Find(path).GetComponent<Button>().onClick.Invoke();

        // Choosing a trainer: the ticket's name and stock shown, the count raised up to the least of the stock, the
        // trainer's use limit and the souls that can train; OK answers Yes with that count.
        [Fact]
        public void TrainerWindowCountsTicketsWithinTheLimits()
        {
            // The window reads the ticket's name from master data. So the item is written to the
            // data folder, and master data is refreshed before the window loads.
            File.WriteAllText(Path.Combine(game.Data, "master", "MItems.json.json"), "[{\"id\": 40, \"n\": \"Training Ticket\", \"r\": 1}]");
            Assert.True(SkillTopTests.RefreshMasterData());
            var window = Load<TrainerSelectConfirmWindow>();
            TrainerSelectConfirmWindow.ResultUseTicketCount answer = null;
            // The count's ceiling is the least of the stock (3), the use limit (5) and the souls
            // that can train (2), which is 2.
            window.ShowAsObservable("Lesson", new SoulTrainerViewModel { TicketMItemId = 40, TicketStock = 3, MaxUseCount = 5 }, 2)
                .Subscribe(r => answer = r);
            Assert.Equal(("Lesson", "Training Ticket", "1"), (TextAt(window, "labelTitleName"), TextAt(window, "useItemName"), TextAt(window, "useCount")));
            // The count starts at 1, the lowest, so the down arrow is off from the start.
            Assert.False(window.transform.Find("downArrowButton").GetComponent<Button>().interactable);
            Tap(window, "upArrowButton");
            Tap(window, "upArrowButton"); // past the two souls: stays at two
            Assert.Equal("2", TextAt(window, "useCount"));
            // At the ceiling the up arrow turns off.
            Assert.False(window.transform.Find("upArrowButton").GetComponent<Button>().interactable);
            Tap(window, "okButton");
            Assert.Equal((TrainerSelectConfirmWindow.Result.Yes, 2), (answer.result, answer.useTicketCount));
            SceneManager.UnloadSceneAsync(nameof(TrainerSelectConfirmWindow));
        }

        // The training result: each trained status with its value before and after (the arrow where it changed); OK answers Yes.
        [Fact]
        public void TrainingResultShowsTheTrainedStatuses()
        {
            var window = Load<TrainingResultWindow>();
            TrainingResultWindow.Result? answer = null;
            // Only HP and Speed are flagged, so only those two parameters appear, in that order.
            // HP goes from 100 to 120, and Speed stays at 7.
            window.ShowAsObservable(Constant.SoulStatusFlags.HP | Constant.SoulStatusFlags.Speed, new GrowingSoulViewModel(), new TrainHumanResultViewModel
            {
                StatusBeforeTraining = new SoulStatusViewModel { Hp = 100, Speed = 7 },
                StatusAfterTraining = new SoulStatusViewModel { Hp = 120, Speed = 7 },
            }).Subscribe(r => answer = r);
            Assert.Equal(new[] { "hp", "speed" }, window.GetComponentsInChildren<TrainingResultParameter>().Select(p => p.name));
            Assert.Equal(("HP", "100", "120"), (TextAt(window, "hp/statusTypeText"), TextAt(window, "hp/beforeParamText"), TextAt(window, "hp/afterParamText")));
            // The arrow shows only where the value changed: on for hp, off for speed.
            Assert.Equal(("速度", true, false), (TextAt(window, "speed/statusTypeText"), window.transform.Find("hp/arrow").gameObject.activeSelf, window.transform.Find("speed/arrow").gameObject.activeSelf));
            Tap(window, "okButton");
            Assert.Equal(TrainingResultWindow.Result.Yes, answer);
            SceneManager.UnloadSceneAsync(nameof(TrainingResultWindow));
        }

        // The equipped soul's panel: its skill from master data, its status, its picture by colour and slot rank.
        [Fact]
        public void SoulInformationShowsTheSoulsSkillAndStatus()
        {
            // The soul's name, skill level and description come from this master-data entry for
            // skill 610.
            File.WriteAllText(Path.Combine(game.Data, "master", "MSkills.json.json"), "[{\"id\": 610, \"n\": \"Soul of Flame\", \"d\": \"Burns.\", \"l\": 3, \"c\": 2}]");
            Assert.True(SkillTopTests.RefreshMasterData());
            var info = Load<EquipmentSoulInformation>();
            info.Initalized();
            info.SelectSoul(new EquippedSoul { Position = 1, MSkillId = 610, SlotRank = (Constant.SlotRank)2, Status = new SoulStatusViewModel { Hp = 120, Offence = 30, Speed = 7 } });
            Assert.Equal(("Soul of Flame", "技能等級：3", "Burns."), (TextAt(info, "soulName"), TextAt(info, "skillLevel"), TextAt(info, "description")));
            Assert.Equal(("120", "30", "7"), (TextAt(info, "hp"), TextAt(info, "attack"), TextAt(info, "speed")));
            Assert.Equal("soul_2_2", info.transform.Find("soulImage").GetComponent<Image>().sprite.name);
            SceneManager.UnloadSceneAsync(nameof(EquipmentSoulInformation));
        }
    }
}
