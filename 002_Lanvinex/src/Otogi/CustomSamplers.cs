/*
 * Keeps one Unity profiler CustomSampler per key, created on the first Begin for that key, so
 * sections of code can be timed by name and all recorded times written to the log as one table.
 * Begin and End must be called in pairs with the same key.
 */
using UnityEngine.Profiling;
using System.Collections.Generic;
using UnityEngine;
using System.Text;

namespace Otogi
{
    public class CustomSamplers
    {
        /// <summary>
        /// Keyed by sampler name. Entries are never removed, so OutputLog lists every key that has
        /// ever been begun.
        /// </summary>
        private Dictionary<string, CustomSampler> customSamplers = new Dictionary<string, CustomSampler>();

        /// <summary>
        /// 計測を有効にするかどうか
        /// </summary>
        /// <value><c>true</c> if enable; otherwise, <c>false</c>.</value>
        public bool Enable { get; set; } = true;

        /// <summary>
        /// 指定したCustomSamplerを開始する
        /// </summary>
        /// <param name="name">キー名.</param>
        public void Begin(string name)
        {
            if (Enable == false) return;

            // キー名を指定してインスタンスの作成
            if (!customSamplers.ContainsKey(name)) customSamplers.Add(name, CustomSampler.Create(name));
            // The recorder must be enabled, or OutputLog has no elapsed time to read from it.
            customSamplers[name].GetRecorder().enabled = true;
            customSamplers[name].Begin();
        }

        /// <summary>
        /// 指定したCustomSamplerを終了する
        /// </summary>
        /// <param name="name">キー名.</param>
        public void End(string name)
        {
            if (Enable == false) return;

            if (customSamplers.TryGetValue(name, out var sampler)) sampler.End();
        }

        /// <summary>
        /// すべての計測したデータを出力する
        /// </summary>
        public void OutputLog()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("Key|ElapsedMillisedonds");
            sb.AppendLine("--|--");
            foreach (var v in customSamplers)
            {
                // Converts nanoseconds to milliseconds: 2,500,000 ns prints as 2.5.
                sb.AppendLine($"{v.Key}|{v.Value.GetRecorder().elapsedNanoseconds / 1e6}");
            }
            Debug.Log(sb.ToString());
        }
    }
}
