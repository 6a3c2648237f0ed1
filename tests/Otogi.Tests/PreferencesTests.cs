/*
 * Checks preference handling in three steps. First, an answer holding only some keys: the answered
 * values are read, and each missing key gets a default that is PUT back. Second, a 503 on the same
 * endpoint: the callback still runs and no default is PUT. Third, the user's atom and preference
 * are fetched through the observables and stored on the global manager.
 */
using Otogi;
using UniRx;
using UnityEngine.StandIn;
using Xunit;

namespace Otogi.Tests
{
    // The server's preferences (DataManager reads them and puts back the defaults of the missing ones) and the
    // user's data that GlobalDataManager keeps (atom, preferences), from the server stand-in.
    [Collection("game")]
    public class PreferencesTests
    {
        private readonly StartedGame game;

        public PreferencesTests(StartedGame game) => this.game = game;

        [Fact]
        public void ReadsPreferencesPutsMissingDefaultsAndKeepsUserData()
        {
            File.WriteAllText(Path.Combine(game.Data, "api", "UUser", "Preferences.json"), "{\"Monster\": \"3\", \"AdvSkip\": \"true\"}");
            var read = false;
            Global.DataMng.GetSaveValue(() => read = true);
            Assert.True(Player.RunUntil(() => read, 10));
            Assert.Equal("3", Global.DataMng.SaveModels.Monster);
            Assert.Equal("0", Global.DataMng.SaveModels.Weapon);
            Assert.True(Player.RunUntil(() => game.Printed.Contains("PUT /api/UUser/Preference/Friend"), 10), game.Printed);
            // Monster came from the answer, so no default is PUT for it; only missing keys such as
            // Friend get one.
            Assert.DoesNotContain("PUT /api/UUser/Preference/Monster", game.Printed);

            // refused (503): the end still comes, and no default is put
            var status = Path.Combine(game.Data, "api", "UUser", "Preferences.status");
            try
            {
                File.WriteAllText(status, "503");
                // Only the log written after this offset is checked, so the PUTs from the first
                // read don't count here.
                var before = game.Printed.Length;
                read = false;
                Global.DataMng.GetSaveValue(() => read = true);
                Assert.True(Player.RunUntil(() => read, 10), game.Printed[before..]);
                // Runs a further 0.3 seconds so that any late default PUT would have time to
                // appear before the check.
                Player.RunUntil(() => false, 0.3);
                Assert.DoesNotContain("PUT /api/UUser/Preference/", game.Printed[before..]);
            }
            finally { File.Delete(status); }

            ApiClients.UUserViewModel atom = null;
            UserPreferenceModel preference = null;
            // Both requests run together, and the wait below needs both results before it checks
            // the stored values.
            GlobalDataManager.Instance.UpdateAtom().Subscribe(a => atom = a);
            GlobalDataManager.Instance.UpdateUserPreference().Subscribe(p => preference = p);
            Assert.True(Player.RunUntil(() => atom != null && preference != null, 10), game.Printed);
            Assert.Equal("Player", GlobalDataManager.Instance.Atom.Value.Name);
            Assert.Equal("true", GlobalDataManager.Instance.UserPreference.Value.AdvSkip);
        }
    }
}
