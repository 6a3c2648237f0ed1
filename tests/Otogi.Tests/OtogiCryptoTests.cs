/*
 * Checks the crypto class's private nested generator and its minigame signature against fixed
 * expected values. The generator is built by reflection from a seed, and its first three Next
 * results and one NextDouble result must match exactly, as must the signatures for two input
 * pairs.
 */
using System.Reflection;
using Lanvinex.Scripts;
using Xunit;

namespace Otogi.Tests
{
    // OtogiCrypto's generator and minigame signature; the expected values come from a Python port of its algorithm.
    public class OtogiCryptoTests
    {
        private static object Random(int seed)
        {
            // GetNestedType with NonPublic finds the private nested type; if that type is renamed
            // it returns null and CreateInstance throws.
            var type = typeof(OtogiCrypto).GetNestedType("DotNetRandom", BindingFlags.NonPublic);
            return Activator.CreateInstance(type, seed);
        }

        [Fact]
        public void RandomGenerator()
        {
            var random = Random(12345);
            var next = random.GetType().GetMethod("Next", Type.EmptyTypes);
            Assert.Equal(new[] { 143337951, 150666398, 1663795458 }, Enumerable.Range(0, 3).Select(_ => (int)next.Invoke(random, null)));

            var other = Random(-7);
            Assert.Equal(0.38322046929189024, (double)other.GetType().GetMethod("NextDouble").Invoke(other, null));
        }

        [Fact]
        public void MinigameSignature()
        {
            Assert.Equal(33605, OtogiCrypto.GetVeryInsecureMinigameSignature(100, 2500));
            Assert.Equal(955364, OtogiCrypto.GetVeryInsecureMinigameSignature(123456, 654321));
        }
    }
}
