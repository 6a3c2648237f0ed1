/*
 * Static stopwatch keyed by string. Start records a label and UTC start time, and Finish removes
 * that entry and builds a TimerLogInfo with the elapsed time. Depending on LogType, the result is
 * logged as JSON at once or added to a buffer. The buffer is emptied by FlushLogBuffer, which logs
 * each entry, or by CombineAndFlushLogBuffer, which sums the times per key. All state is static
 * and shared by every caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using UnityEngine;

namespace Otogi
{
    /// <summary>
    /// 指定キーでの経過時間計測を行います。
    /// </summary>
    public static class TimeLogger
    {
        /// <summary>
        /// 暗黙で Immediate
        /// </summary>
        public static LogFlushType LogType { get; set; } = LogFlushType.Immediate;

        public enum LogFlushType
        {
            Immediate,
            Buffer
        }

        /// <summary>
        /// The serialized record: key, label, and elapsed time.
        /// </summary>
        public struct TimerLogInfo
        {
            public string Key { get; set; }
            public string Text { get; set; }
            public TimeSpan TimeSpan { get; set; }
        }

        private struct StartItem
        {
            public string Text { get; set; }
            public DateTime StartDate { get; set; }
        }

        /// <summary>
        /// Measurements currently running, at most one per key.
        /// </summary>
        private static Dictionary<string, StartItem> startItemDictionary = new Dictionary<string, StartItem>();

        public static void Start(string key, string text = "")
        {
            // key で計測中だったら早期リターン
            if (startItemDictionary.ContainsKey(key))
            {
                return;
            }
            // Reached only when the key is not running, so a repeated Start keeps the first start
            // time and label.
            var startItem = new StartItem()
            {
                Text = text,
                StartDate = DateTime.UtcNow
            };
            startItemDictionary.Add(key, startItem);
        }

        /// <summary>
        /// Finished measurements waiting for a flush while LogType is Buffer.
        /// </summary>
        private static List<TimerLogInfo> logBuffer = new List<TimerLogInfo>();

        public static void Finish(string key)
        {
            // key で計測中でなければ早期リターン
            if (!startItemDictionary.ContainsKey(key))
            {
                return;
            }

            // Removing the entry lets the same key be started again for a new measurement.
            var startItem = startItemDictionary[key];
            startItemDictionary.Remove(key);
            var timerLogInfo = new TimerLogInfo()
            {
                Key = key,
                Text = startItem.Text,
                TimeSpan = DateTime.UtcNow - startItem.StartDate
            };
            // LogType is read when the measurement finishes, not when it starts.
            switch (LogType)
            {
                case LogFlushType.Immediate:
                {
                    var json = JsonConvert.SerializeObject(timerLogInfo);
                    Debug.Log($"!!!TimerLogger!!!\n{json}");
                    break;
                }
                case LogFlushType.Buffer:
                {
                    logBuffer.Add(timerLogInfo);
                    break;
                }
            }
        }

        /// <summary>
        /// バッファのフラッシュを行います。
        /// </summary>
        public static void FlushLogBuffer()
        {
            foreach (var buffer in logBuffer)
            {
                var json = JsonConvert.SerializeObject(buffer);
                Debug.Log($"!!!TimerLogger!!!\n{json}");
            }

            logBuffer.Clear();
        }

        /// <summary>
        /// Key でグルーピングして TimeSpan を足し合わせたものをログ出しします。
        /// </summary>
        public static void CombineAndFlushLogBuffer()
        {
            // Example: the buffer holds A 1.5s, A 2.0s and B 0.5s. This gives A with Text "2" and
            // 3.5s, and B with Text "1" and 0.5s. Text becomes the entry count, so the labels are
            // dropped.
            logBuffer = logBuffer
                .GroupBy(x => x.Key)
                .Select(x => new TimerLogInfo()
                {
                    Key = x.Key,
                    Text = x.Count().ToString(),
                    TimeSpan = TimeSpan.FromSeconds(x.Select(y => y.TimeSpan.TotalSeconds).Sum())
                })
                .ToList();

            foreach (var buffer in logBuffer)
            {
                var json = JsonConvert.SerializeObject(buffer);
                Debug.Log($"!!!TimerLogger!!!\n{json}");
            }

            // The combined list replaced the raw entries, so both are gone after this.
            logBuffer.Clear();
        }
    }
}
