/*
 * Draws a whole number as a row of image digits cut from one ten-glyph texture, optionally with a
 * delimiter between groups of three digits. Setting Value and the add and subtract methods update
 * a long copy and a float copy of the number. AdjustDigits then points each digit object at its
 * glyph, with the ones place at index 0. In automatic mode it first runs a chain that grows or
 * hides digit objects, then delimiter objects, then resizes the parent rect and lays the pieces
 * out from right to left. Otherwise the serialized digit count fixes the range, and Initialize
 * sets the textures and maxValue that the other calls rely on.
 */
using System;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Otogi.Battle
{
    public class TexturedNumber : MonoBehaviour
    {
        /// <summary>
        /// Digit objects ordered from the ones place upward; in automatic mode this array is
        /// replaced whenever more digits are needed.
        /// </summary>
        [SerializeField]
        private TexturedDigit[] digits;
        [SerializeField]
        private GameObject[] delimiters;
        [SerializeField]
        private long value = 0;
        /// <summary>
        /// Float twin of value that keeps fractional amounts passed to the float add and subtract
        /// overloads.
        /// </summary>
        [SerializeField]
        private float valueFloat = 0;
        /// <summary>
        /// When set, digit and delimiter objects are created or hidden to fit the value, and the
        /// maxValue and minValue checks are skipped.
        /// </summary>
        [SerializeField]
        private bool IsAutomatic;
        [SerializeField]
        private bool IsShowEmptyZero;
        [SerializeField]
        private bool IsShowDilimiter;
        [SerializeField]
        private GameObject digitPrefab;
        [SerializeField]
        private GameObject delimiterPrefab;
        private Texture digitSourceTexture = null;
        private Texture delimiterSourceTexture = null;
        /// <summary>
        /// Largest value the fixed digit set can show, ten to the power of the digit count minus
        /// one; set in Initialize.
        /// </summary>
        private int maxValue;
        private int minValue;
        /// <summary>
        /// Counts of active digits and delimiters, written by the buffer methods and read by the
        /// layout to size the parent rect.
        /// </summary>
        private int digitsInUse = 0;
        private int delimitersinUse = 0;
        /// <summary>
        /// Vertical offsets used only in the delimiter layout branch; the plain branch places
        /// digits at y 0.
        /// </summary>
        private float numberYIndent = 0;
        private float delimiterYIndent = 0;

        public long Value
        {
            get => value;
            set
            {
                // The incoming value is tested against maxValue, so in fixed mode a value needing
                // more digits than exist is ignored.
                if (value > maxValue && !IsAutomatic)
                {
                    return;
                }
                this.value = value;
                // Overwriting the float copy drops any fraction accumulated by the float
                // overloads.
                valueFloat = this.value;
                AdjustDigits();
            }
        }

        /// <summary>
        /// テクスチャを指定して数字を初期化する
        /// </summary>
        public void Initialize(Texture texture, Texture delimiterTexture = null, float numberYIndent = 0, float delimiterYIndent = 0)
        {
            //値がゼネレーターに保存されてしまうのでここで初期化する
            value = 0;
            valueFloat = 0;

            digitSourceTexture = texture;
            delimiterSourceTexture = delimiterTexture;
            this.numberYIndent = numberYIndent;
            this.delimiterYIndent = delimiterYIndent;
            //数字オブジェクトを数字で初期化する
            maxValue = 1;
            // Each serialized digit adds one decimal place: three digits give 1000 here and
            // maxValue 999 after the decrement below.
            foreach (var item in digits)
            {
                item.Digit.texture = digitSourceTexture;
                maxValue *= 10;
            }
            //delimiterにtextureを適用する
            foreach (var item in delimiters)
            {
                item.GetComponent<RawImage>().texture = delimiterSourceTexture;
            }
            maxValue--;
            minValue = 0;
            // In automatic mode nothing is laid out here; the display is first built on the next
            // value change.
            if (IsAutomatic)
            {
                return;
            }
            AdjustDigits();
        }

        /// <summary>
        /// 数字のテクスチャを変更する
        /// </summary>
        public void SetTexture(Texture texture)
        {
            foreach (var item in digits)
            {
                item.Digit.texture = texture;
            }
        }

        /// <summary>
        /// 仕切りのテクスチャを変更する
        /// </summary>
        public void SetDelimiterTexture(Texture texture)
        {
            foreach (var item in delimiters)
            {
                item.GetComponent<RawImage>().texture = texture;
            }
        }

        /// <summary>
        /// 数字のサイズを変更する
        /// </summary>
        /// <param name="sizeDelta">数字のサイズ</param>
        /// <param name="commaSizeDelta">仕切りのサイズ</param>
        public void SetDigitSize(Vector2 sizeDelta, Vector2 commaSizeDelta)
        {
            foreach (var item in digits)
            {
                item.Digit.GetComponent<RectTransform>().sizeDelta = sizeDelta;
            }

            foreach (var item in delimiters)
            {
                item.GetComponent<RectTransform>().sizeDelta = commaSizeDelta;
            }

            // Positions depend on the new widths, so the layout is recomputed, and the
            // subscription is tied to this component's lifetime.
            AllignDigitsPosition().Subscribe().AddTo(this);
        }
        /// <summary>
        /// 初期状態のテクスチャに戻す
        /// </summary>
        public void ResetToSourceTexture()
        {
            // Only the first digit is checked; when it already uses the source texture the method
            // returns before reaching the delimiters.
            if (digits.Length != 0 && digits[0].Digit.texture == digitSourceTexture)
            {
                return;
            }

            foreach (var item in digits)
            {
                item.Digit.texture = digitSourceTexture;
            }

            if (delimiters.Length != 0 && delimiters[0].GetComponent<RawImage>().texture == delimiterSourceTexture)
            {
                return;
            }

            foreach (var item in delimiters)
            {
                item.GetComponent<RawImage>().texture = delimiterSourceTexture;
            }
        }

        /// <summary>
        /// Tints digits only; delimiters keep their current color.
        /// </summary>
        public void SetColor(Color color)
        {
            foreach (var item in digits)
            {
                item.Digit.color = color;
            }
        }

        /// <summary>
        /// Value値に対して値を加算する
        /// 整數版
        /// </summary>
        public void AddValue(int value)
        {
            // The amount being added, not the resulting total, is compared with maxValue.
            if (value > maxValue && !IsAutomatic)
            {
                return;
            }
            this.value += value;
            valueFloat += value;
            AdjustDigits();
        }

        /// <summary>
        /// Value値に対して値を加算する
        /// 同上但浮點數版
        /// </summary>
        public void AddValue(float value)
        {
            if (value > maxValue && !IsAutomatic)
            {
                return;
            }
            // The long receives the truncated amount while the float keeps the fraction: two calls
            // with 0.6 leave value 0 and valueFloat 1.2.
            this.value += (int)value;
            valueFloat += value;
            AdjustDigits();
        }

        /// <summary>
        /// Value値に対して値を減算する
        /// </summary>
        public void SubstractValue(int value)
        {
            if (value < minValue && !IsAutomatic)
            {
                return;
            }
            this.value -= value;
            valueFloat -= value;
            AdjustDigits();
        }

        public void SubstractValue(float value)
        {
            if (value < minValue && !IsAutomatic)
            {
                return;
            }
            // Here value is rebuilt from the float total instead: after the example above,
            // subtracting 0.1 gives valueFloat 1.1 and value 1.
            valueFloat -= value;
            this.value = (int)valueFloat;
            AdjustDigits();
        }

        /// <summary>
        /// 描画する桁数を調整する
        /// </summary>
        private void AdjustDigits()
        {
            //使用する桁数を計算
            long newValue = value;

            if (IsAutomatic)
            {
                // The digit count produced by the first step feeds the delimiter count, and the
                // positions are then computed from both counts.
                AdjustDigitBuffer()
                    .SelectMany(digitCount => AdjustDelimiterBuffer(digitCount))
                    .SelectMany(_ => AllignDigitsPosition())
                    .Subscribe()
                    .AddTo(this);
            }
            //桁数にテクスチャを添付
            foreach (var item in digits)
            {
                // Peels off the lowest decimal digit, so for 1234 the digits receive 4, 3, 2, 1
                // and any higher digits receive 0. The texture is treated as ten glyphs side by
                // side, so digit d uses a 0.1-wide UV window starting at 0.1*d; for example, 4
                // maps to x 0.4.
                long baseNumber = newValue % 10;

                //쪼개서 UV랑 무슨 숫자 0 1 2 3 이런거.
                item.Digit.uvRect = new Rect(new Vector2(0.1f * (baseNumber % 10), 0), new Vector2(0.1f, 1));

                newValue = newValue / 10;
            }
        }

        /// <summary>
        /// 数値桁数に基づいて数字の数を調整する
        /// </summary>
        private IObservable<int> AdjustDigitBuffer()
        {
            long intialNumberValue = value;
            int numberCount = 0;

            // Zero shows a single 0 glyph only when IsShowEmptyZero is set; otherwise zero yields
            // zero digits and nothing is shown.
            if (IsShowEmptyZero && intialNumberValue == 0)
            {
                numberCount = 1;
            }
            else
            {
                // Counts decimal places by repeated division, so 1234 gives 4.
                while (intialNumberValue > 0)
                {
                    intialNumberValue = intialNumberValue / 10;
                    numberCount++;
                }
            }

            digitsInUse = numberCount;

            //桁数の追加
            if (digits.Length < numberCount)
            {
                // Existing digits keep their slots, and new ones are instantiated under this
                // object with unit scale. Every digit then gets the source texture and is
                // activated.
                TexturedDigit[] newDigits = new TexturedDigit[numberCount];
                for (int i = 0; i < digits.Length; i++)
                {
                    newDigits[i] = digits[i];
                }

                for (int i = digits.Length; i < numberCount; i++)
                {
                    GameObject digit = Instantiate(digitPrefab, transform);
                    digit.GetComponent<Transform>().localScale = new Vector3(1, 1, 1);

                    newDigits[i] = digit.GetComponent<TexturedDigit>();
                }

                foreach (var item in newDigits)
                {
                    item.GetComponent<RawImage>().texture = digitSourceTexture;
                    item.gameObject.SetActive(true);
                }

                digits = newDigits;
                //桁数減少
            }
            else if (digits.Length > numberCount)
            {
                for (int i = 0; i < numberCount; i++)
                {
                    digits[i].gameObject.SetActive(true);
                }

                // Surplus digits are hidden, not destroyed, so they can be reused when the value
                // grows again.
                for (int i = numberCount; i < digits.Length; i++)
                {
                    digits[i].gameObject.SetActive(false);
                }
            }
            //桁数維持
            else
            {
                for (int i = 0; i < digits.Length; i++)
                {
                    digits[i].gameObject.SetActive(true);
                }
            }
            return Observable.Return(numberCount);
        }

        /// <summary>
        /// 桁数に基づいて千分记号(桁區隔符)の数を調整する
        /// </summary>
        private IObservable<Unit> AdjustDelimiterBuffer(int digitCount)
        {
            //千分记号無効だったら弾き
            if (!IsShowDilimiter)
            {
                return Observable.ReturnUnit();
            }

            // Truncating digitCount * 0.3 gives 0 for 3 digits, 1 for 4 to 6 digits and 2 for 7 to
            // 9 digits.
            int delimiterCount = (int)(digitCount * 0.3);
            delimitersinUse = delimiterCount;
            if (delimiters.Length < delimiterCount)
            {
                GameObject[] newCommas = new GameObject[delimiterCount];
                for (int i = 0; i < delimiters.Length; i++)
                {
                    newCommas[i] = delimiters[i];
                }

                for (int i = delimiters.Length; i < delimiterCount; i++)
                {
                    GameObject comma = Instantiate(delimiterPrefab, transform);
                    comma.GetComponent<Transform>().localScale = new Vector3(1, 1, 1);
                    newCommas[i] = comma;
                }

                foreach (var item in newCommas)
                {
                    item.GetComponent<RawImage>().texture = delimiterSourceTexture;
                    item.gameObject.SetActive(true);
                }

                delimiters = newCommas;

            }
            else if (delimiters.Length > delimiterCount)
            {
                for (int i = 0; i < delimiterCount; i++)
                {
                    delimiters[i].gameObject.SetActive(true);
                }

                // As with digits, surplus delimiters are only deactivated.
                for (int i = delimiterCount; i < delimiters.Length; i++)
                {
                    delimiters[i].gameObject.SetActive(false);
                }
            }
            else
            {
                for (int i = 0; i < delimiters.Length; i++)
                {
                    delimiters[i].gameObject.SetActive(true);
                }
            }

            return Observable.ReturnUnit();
        }

        /// <summary>
        /// 数字の位置を揃える
        /// </summary>
        private IObservable<Unit> AllignDigitsPosition()
        {
            // Without a digit there is nothing to measure. Otherwise the sizes of the first digit
            // and the first delimiter are used for all of them.
            if (digits.Length == 0)
            {
                return Observable.ReturnUnit();
            }

            //現在の数値の最大の幅を取得する
            Vector2 parentSize = transform.GetComponent<RectTransform>().sizeDelta;
            Vector2 digitSize = digits[0].GetComponent<RectTransform>().sizeDelta;
            Vector2 delimiterSize = delimiters.Length != 0 ? delimiters[0].GetComponent<RectTransform>().sizeDelta : Vector2.zero;

            //親オブジェクトのサイズを可変化させる
            parentSize.x = digitsInUse * digitSize.x + delimitersinUse * delimiterSize.x;
            // The parent width is the sum of the active digit and delimiter widths: 4 digits of
            // width 50 and one delimiter of width 20 give 220.
            parentSize.y = digitSize.y;
            transform.GetComponent<RectTransform>().sizeDelta = parentSize;

            //数字を中央にそろえる
            parentSize.x *= 0.5f;

            // Digits are placed from the right edge leftwards, starting at half the width minus
            // half a digit. For the 220-wide example, x is 85, 35, -15 and -65.
            if (IsShowDilimiter)
            {
                int index = 0;
                int delimiterIndex = 0;
                int count = 0;
                //digitsの数だけ回す
                for (int i = 0; i < digitsInUse; i++)
                {
                    //配置位置を算出
                    Vector3 localPos = new Vector3(parentSize.x - digitSize.x * 0.5f - index, numberYIndent, 0);
                    digits[i].gameObject.GetComponent<RectTransform>().localPosition = localPos;
                    count++;
                    // After every third digit a delimiter is placed at that digit's left edge,
                    // which is -40 for the third digit above; placement stops once the delimiter
                    // array runs out. The index still advances by one digit width.
                    if (count >= 3 && delimiterIndex < delimiters.Length)
                    {
                        count = 0;
                        index += (int)digitSize.x;
                        Vector3 commaPos = new Vector3(localPos.x - digitSize.x * 0.5f, delimiterYIndent, 0);
                        delimiters[delimiterIndex].GetComponent<RectTransform>().localPosition = commaPos;
                        delimiterIndex++;
                    }
                    else
                    {
                        index += (int)digitSize.x;
                    }
                }
            }
            else
            {
                int index = 0;
                //digitsの数だけ回す
                for (int i = 0; i < digitsInUse; i++)
                {
                    //配置位置を算出
                    Vector3 localPos = new Vector3(parentSize.x - digitSize.x * 0.5f - index, 0, 0);
                    digits[i].gameObject.GetComponent<RectTransform>().localPosition = localPos;
                    // The cast truncates fractional digit widths in each step.
                    index += (int)digitSize.x;
                }
            }

            return Observable.ReturnUnit();
        }
    }
}
