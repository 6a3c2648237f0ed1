using Otogi.Settings;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using Xunit;

namespace Otogi.Tests
{
    // The game started once for the tests of the "game" collection, as the example starts it: the server stand-in
    // in-process on a copy of example/data (tests may add answers to Data), OTOGI_SERVER pointing at it, the entry
    // scene Startup, frames run until the Title scene is active.
    public sealed class StartedGame : IDisposable
    {
        private readonly StringWriter log = new StringWriter();
        private readonly TextWriter printing; // the server prints from its own threads
        private readonly Otogi.ServerStandIn.RunningServer server;
        private readonly Dictionary<string, string> replaced = new Dictionary<string, string>();

        public StartedGame()
        {
            var root = AppContext.BaseDirectory;
            while (!Directory.Exists(Path.Combine(root, "example", "data"))) root = Path.GetDirectoryName(root);
            // A copy, so answers the tests write never touch example/data.
            Data = Directory.CreateTempSubdirectory("otogi-data").FullName;
            foreach (var file in Directory.GetFiles(Path.Combine(root, "example", "data"), "*", SearchOption.AllDirectories))
            {
                var copy = Path.Combine(Data, Path.GetRelativePath(Path.Combine(root, "example", "data"), file));
                Directory.CreateDirectory(Path.GetDirectoryName(copy));
                File.Copy(file, copy);
            }
            // The server prints from its own threads. The synchronized wrapper locks on itself, so
            // Printed locks on the same object to read whole writes.
            printing = TextWriter.Synchronized(log);
            server = Otogi.ServerStandIn.ServerStandIn.Start(0, Data, printing);
            Environment.SetEnvironmentVariable("OTOGI_SERVER", server.Url);

            // the player's saved data in a folder of its own, holding the volumes a run before kept
            Application.persistentDataPath = Directory.CreateTempSubdirectory("otogi-prefs").FullName;
            // SmallWindowsTests expects these volumes as "75" and "25".
            LocalUserSettings.Instance.Set(LocalSettingsType.SoundVolume, new SoundVolumeSettings { Bgm = 0.75f, SE = 0.5f, Voice = 0.25f });
            // The game assembly is loaded before Bind and the first scene.
            System.Reflection.Assembly.Load("Otogi"); // the game assembly, as the host loads it
            Player.Bind();
            SceneManager.LoadScene("Startup");
            // Up to sixty seconds of frames. A sprite is added only when it differs from the last
            // one, so each logo is listed once per showing.
            ReachedTitle = Player.RunUntil(() =>
            {
                // The logo object or its sprite may not exist yet on a frame, which gives null.
                var logo = Screen.Obj("Startup/titleLogo")?.GetComponent<UnityEngine.UI.Image>().sprite?.name;
                if (logo != null && Logos.LastOrDefault() != logo) Logos.Add(logo);
                return SceneManager.GetActiveScene().name == "Title";
            }, 60);
        }

        public string Data { get; }
        public string Url => server.Url;
        public bool ReachedTitle { get; }
        /// <summary>The sprites that Startup's logo showed on the way to Title, in order.</summary>
        public List<string> Logos { get; } = new List<string>();

        /// <summary>Writes an answer file into the data folder, keeping what it replaced for RestoreAnswers.</summary>
        public void Answer(string path, string json)
        {
            var file = Path.Combine(Data, path);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            // Only the first original is kept, so repeated answers to one file restore the state
            // before the first. Null marks a file that didn't exist and is deleted on restore.
            if (!replaced.ContainsKey(file)) replaced[file] = File.Exists(file) ? File.ReadAllText(file) : null;
            File.WriteAllText(file, json);
        }

        /// <summary>Answers a leader (monster 1, fire) in each of the seven parties, a spirit (5) in each attribute's
        /// slot, the skills (10, 11) and spirit they name, and the saving of the selected party; the caller answers
        /// the monsters' master data and refreshes the master data.</summary>
        public void AnswerParties()
        {
            // Seven parties at deck indices 0–6, with ids 100–106, each led by monster 1.
            for (var i = 0; i < 7; i++)
                Answer($"api/UParty/Deck/{i}.json", $"{{\"Id\":{100 + i},\"Fav\":false,\"Position\":{i},\"Type\":0,\"UParties\":[{{\"Id\":1,\"Fav\":false,\"Position\":1,"
                    + "\"UMonster\":{\"Id\":50,\"Fav\":false,\"InsideParty\":true,\"InsidePartyPreset\":false,\"Level\":10,\"TotalExp\":0,\"CurrentExp\":0,\"NextExp\":10,\"MMonsterId\":1,\"IsHelper\":false}}]}");
            // Attributes 1–5, each slot's USpirit Id equal to its attribute.
            Answer("api/USpiritSlots.json", "[" + string.Join(",", Enumerable.Range(1, 5).Select(a =>
                $"{{\"Attribute\":{a},\"USpirit\":{{\"Id\":{a},\"Fav\":false,\"MSpiritId\":5,\"Level\":1}}}}")) + "]");
            Answer("api/UUser/Preference/SelectedPartyIndex.PUT.json", "true");
            Answer("master/MSkills.json.json", "[{\"id\":10,\"n\":\"Oni Slayer\",\"d\":\"Attack up\"},{\"id\":11,\"n\":\"Blessing\",\"d\":\"HP up\"}]");
            Answer("master/MSpirits.json.json", "[{\"id\":5,\"n\":\"Spirit\",\"a\":1,\"rmsid\":5,\"mpsid\":11,\"ls\":{}}]");
        }

        /// <summary>Puts the data folder back as it was before the answers written since the last call.</summary>
        public void RestoreAnswers()
        {
            foreach (var (file, text) in replaced)
                if (text == null) File.Delete(file); else File.WriteAllText(file, text);
            // Cleared so the next Answer records the file's state afresh.
            replaced.Clear();
        }

        /// <summary>What the server stand-in printed so far.</summary>
        public string Printed { get { lock (printing) return log.ToString(); } }

        /// <summary>Whether the server stand-in prints the request within ten seconds of frames.</summary>
        public bool Got(string request) => Player.RunUntil(() => Printed.Contains(request), 10);

        public void Dispose()
        {
            server.Dispose();
            Environment.SetEnvironmentVariable("OTOGI_SERVER", null);
        }
    }

    [CollectionDefinition("game")]
    public class GameCollection : ICollectionFixture<StartedGame> { }

    /// <summary>The screen as the example's `tap` and `screen` see it.</summary>
    public static class Screen
    {
        /// <summary>The active object at a path of names from a root.</summary>
        public static GameObject Obj(string path)
        {
            var names = path.Split('/');
            // The first name is matched among active roots, and each later one among the active
            // direct children. A missing part gives null.
            var found = World.Roots.FirstOrDefault(r => r.activeInHierarchy && r.name == names[0]);
            foreach (var name in names.Skip(1))
            {
                if (found == null) return null;
                found = Enumerable.Range(0, found.transform.childCount).Select(i => found.transform.GetChild(i).gameObject)
                    .FirstOrDefault(c => c.activeInHierarchy && c.name == name);
            }
            return found;
        }

        public static string Text(string path) => Obj(path)?.GetComponent<UnityEngine.UI.Text>().text;

        /// <summary>Taps the active object at a path, as the example's tap does.</summary>
        public static void Tap(string path)
        {
            var target = Obj(path);
            // On failure, the active roots are listed to show what the screen held.
            Assert.True(target != null, path + ": " + string.Join(" ", World.Roots.Where(r => r.activeInHierarchy).Select(r => r.name)));
            Pointer.Tap(target);
        }

        /// <summary>Goes to a scene as the game's buttons do, until it is the main scene.</summary>
        public static void Open(string scene, object context = null)
        {
            SceneChanger.Instance.Next(scene, context);
            Assert.True(Player.RunUntil(() => SceneManager.GetActiveScene().name == scene && SceneChanger.Instance.MainScene.name == scene, 10));
        }

        public static void BackToTitle()
        {
            SceneChanger.Instance.ToTitle();
            Assert.True(Player.RunUntil(() => SceneManager.GetActiveScene().name == "Title", 10));
        }

        /// <summary>The exceptions that the game logs while the action runs.</summary>
        public static List<string> ExceptionsLoggedDuring(System.Action action)
        {
            var exceptions = new List<string>();
            // Only LogType.Exception messages are collected.
            Application.LogCallback log = (text, _, type) => { if (type == LogType.Exception) exceptions.Add(text); };
            Application.logMessageReceived += log;
            try { action(); }
            finally { Application.logMessageReceived -= log; }
            return exceptions;
        }
    }
}
