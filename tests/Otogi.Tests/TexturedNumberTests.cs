using System.Reflection;
using Otogi.Battle;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Otogi.Tests
{
    public class TexturedNumberTests
    {
        // A three-digit number as its prefab holds it: digits lowest first, no delimiters, not automatic.
        private static (TexturedNumber number, TexturedDigit[] digits) CreateNumber()
        {
            var number = new GameObject("number").AddComponent<TexturedNumber>();
            var digits = new TexturedDigit[3];
            for (var i = 0; i < digits.Length; i++)
            {
                var digitObject = new GameObject("digit" + i);
                digitObject.transform.SetParent(number.transform);
                digits[i] = digitObject.AddComponent<TexturedDigit>();
                digits[i].Digit = digitObject.AddComponent<RawImage>();
            }
            // Both fields are private, so reflection fills them as the prefab would, before
            // Initialize.
            typeof(TexturedNumber).GetField("digits", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(number, digits);
            typeof(TexturedNumber).GetField("delimiters", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(number, new GameObject[0]);
            // Ten figures sit side by side across the texture, so each digit shows a tenth of it.
            number.Initialize(new Texture2D(100, 10));
            return (number, digits);
        }

        // Each digit shows its figure as a tenth of the texture, lowest digit first.
        private static string Shown(TexturedDigit[] digits)
        {
            var shown = "";
            foreach (var digit in digits)
            {
                // Prepending puts the lowest digit last. Round absorbs float error, as in 0.7 * 10
                // giving 6.9999.
                shown = (int)System.Math.Round(digit.Digit.uvRect.x * 10) + shown;
            }
            return shown;
        }

        [Fact]
        public void CountsWithinItsDigitsAndShowsEachFigure()
        {
            var (number, digits) = CreateNumber();
            Assert.Equal("000", Shown(digits));

            number.Value = 407;
            Assert.Equal("407", Shown(digits));

            // 1000 would need a fourth digit.
            number.Value = 1000; // more than three digits hold: refused
            Assert.Equal(407, number.Value);

            number.AddValue(5);
            Assert.Equal(412, number.Value);
            Assert.Equal("412", Shown(digits));

            number.SubstractValue(2.5f); // the fraction is kept, the shown value drops it
            Assert.Equal(409, number.Value);
            Assert.Equal("409", Shown(digits));
            // Value is 409.5 - 0.5 = 409. Had the half been dropped earlier, this would give 408.
            number.SubstractValue(0.5f);
            Assert.Equal(409, number.Value);
        }
    }
}
