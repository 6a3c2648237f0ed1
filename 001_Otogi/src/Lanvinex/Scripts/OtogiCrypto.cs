/*
 * Turns a pair of integers into one signature integer. Each value seeds its own nested subtractive
 * pseudo-random generator, the first double drawn from each is scaled to a six-digit integer, and
 * the two results are XORed with a fixed constant. The output depends only on the two inputs, so
 * the same pair always yields the same signature.
 */
using System;

namespace Lanvinex.Scripts
{
    /// <summary>
    /// 簡易的なソルトを掛けた値の正規化処理。（車輪の再発明
    /// </summary>
    public static class OtogiCrypto
    {
        /// <summary>
        /// The seed fills a 56-slot table; each draw subtracts one slot from another, and two
        /// cursors keep the slots they read a fixed distance apart. The same seed always gives the
        /// same sequence.
        /// </summary>
        class DotNetRandom
        {
            private const int MBIG = int.MaxValue;
            private const int MSEED = 161803398;
            private const int MZ = 0;
        
            private int inext;
            private int inextp;
        
            private int[] SeedArray = new int[56];
        
            public DotNetRandom(int Seed) // 初期Seed
            {
                int ii;
                int mj, mk;
        
                // Math.Abs(int.MinValue) would throw OverflowException, so that one seed is
                // replaced by MBIG.
                int subtraction = (Seed == int.MinValue) ? MBIG : Math.Abs(Seed);
                mj = MSEED - subtraction;
                this.SeedArray[55] = mj;
                mk = 1;
                // Because 21 and 55 share no factor, 21*i mod 55 for i = 1..54 hits every slot
                // from 1 to 54 once; with slot 55 set above, all of slots 1..55 get filled, and
                // slot 0 stays 0.
                for (int i = 1; i < 55; i++)
                {
                    ii = (21 * i) % 55;
                    this.SeedArray[ii] = mk;
                    mk = mj - mk;
                    if (mk < 0) mk += MBIG;
                    mj = this.SeedArray[ii];
                }
                // Four mixing passes subtract another slot's value from each slot and wrap
                // negative results by adding MBIG.
                for (int k = 1; k < 5; k++)
                {
                    for (int i = 1; i < 56; i++)
                    {
                        this.SeedArray[i] -= this.SeedArray[1 + (i + 30) % 55];
                        if (this.SeedArray[i] < 0) this.SeedArray[i] += MBIG;
                    }
                }
                // The cursors are pre-incremented in InternalSample, so the first draw reads slots
                // 1 and 22.
                this.inext = 0;
                this.inextp = 21;
            }
        
            protected virtual double Sample()
            {
                // Divides a raw draw by MBIG; e.g. a draw of MBIG/2 gives about 0.5.
                return this.InternalSample() * (1.0 / MBIG);
            }
        
            private int InternalSample()
            {
                var num = this.inext;
                var num2 = this.inextp;
        
                // Both cursors wrap from 55 back to 1 and skip slot 0, so they stay 21 slots
                // apart.
                if (++num >= 56) num = 1;
                if (++num2 >= 56) num2 = 1;
        
                // The difference is written back into slot num, so the table changes with every
                // draw and later draws depend on earlier ones.
                var value = this.SeedArray[num] - this.SeedArray[num2];
        
                if (value == MBIG) value--;
                if (value < 0) value += MBIG;
        
                this.SeedArray[num] = value;
                this.inext = num;
                this.inextp = num2;
        
                return value;
            }
        
            public virtual int Next()
            {
                return this.InternalSample();
            }
        
            private double GetSampleForLargeRange()
            {
                var result = this.InternalSample();
                // The sign comes from the parity of a second draw, so each large-range sample uses
                // two draws.
                var negative = this.InternalSample() % 2 == 0;
                if (negative)
                {
                    result = -result;
                }
        
                // A signed draw r from -(MBIG-1) to MBIG-1 maps to 0 up to (2*MBIG-2)/(2*MBIG-1),
                // which is just under 1.
                return (result + (MBIG - 1d)) / (2d * MBIG - 1);
            }
        
            public virtual int Next(int minValue, int maxValue)
            {
                if (minValue > maxValue)
                {
                    throw new ArgumentOutOfRangeException("minValue");
                }
        
                // The range is computed as a long because it can exceed int.MaxValue; e.g.
                // Next(int.MinValue, int.MaxValue) gives 4294967295 and takes the two-draw path.
                var range = (long)maxValue - minValue;
                if (range <= int.MaxValue)
                {
                    // Example: Next(5, 10) has range 5, and a sample of 0.7 gives 3 + 5 = 8; when
                    // minValue equals maxValue the range is 0 and minValue is returned.
                    return (int)(this.Sample() * range) + minValue;
                }
        
                return (int)((long)(this.GetSampleForLargeRange() * range) + minValue);
            }
        
            public virtual int Next(int maxValue)
            {
                if (maxValue < 0)
                {
                    throw new ArgumentOutOfRangeException("maxValue");
                }
                // Next(0) always returns 0.
                return (int)(this.Sample() * maxValue);
            }
        
            public virtual double NextDouble()
            {
                return this.Sample();
            }
        
            public virtual void NextBytes(byte[] buffer)
            {
                if (buffer == null)
                {
                    throw new ArgumentNullException("buffer");
                }
                for (int i = 0; i < buffer.Length; i++)
                {
                    // Each byte is the remainder mod 256 of its own draw, so filling n bytes
                    // advances the table n times.
                    buffer[i] = (byte)(this.InternalSample() % (256));
                }
            }
        }
        
        // for playeprefs dummy score value
        private const int InsecureSecret = 149275;

        /// <summary>
        /// New generators are built on every call, so the result does not depend on earlier calls.
        /// </summary>
        public static int GetVeryInsecureMinigameSignature(int beforeValue, int afterValue)
        {
            var afterRand = new DotNetRandom(afterValue);
            var beforeRand = new DotNetRandom(beforeValue);

            // Scaled by 1000000 and truncated; e.g. 0.123456789 becomes 123456.
            var normalizedAfterScore = (int)(afterRand.NextDouble() * 1000000);
            var normalizedBeforeScore = (int)(beforeRand.NextDouble() * 1000000);

            // 本当は変数名をわざとわかりにくくするとかしたほうがいいけど、どうせFridaでハックすると思う
            // ·XORなのでbeforeとafterのどちらかがわかれば残りの片方もわかってしまう
            // ·XOR複数回してもダメなのがわかっているので計算はすべて一回
            // ·6桁であればもとに戻すのは簡単にできる
            // ·あっちが6桁で計算しているのが簡単にわかるのこっちも6桁の計算にすべて合わせている

            return normalizedAfterScore ^ normalizedBeforeScore ^ InsecureSecret;
        }
    }
}
