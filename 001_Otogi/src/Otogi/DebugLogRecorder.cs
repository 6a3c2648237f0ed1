using System;
using System.Diagnostics;
using System.Collections.Generic;
using UnityEngine;
using LogType = UnityEngine.LogType;

#if !FINAL_BUILD
namespace Otogi
{
    /// <summary>
    /// Debug.Logの内容を記録するクラス
    /// </summary>
    public sealed class DebugLogRecorder : MonoBehaviour
    {
        /// <summary>
        /// ログ情報一つ当たりの情報クラス
        /// </summary>
        public class LogInfo
        {
            public LogType Type;
            public string StackTrace;
            public string SystemStackTrace;
            public string Condition;
            public DateTime Time;
        }

        /// <summary>
        /// 画面表示用のログキュー
        /// </summary>
        public Queue<LogInfo> LogQueue { get; private set; } = new Queue<LogInfo>();
        /// <summary>
        /// サーバー送信用のログキュー
        /// </summary>
        public Queue<LogInfo> LogQueueForSendServer { get; private set; } = new Queue<LogInfo>();

        /// <summary>
        /// ログの最大保持数
        /// </summary>
        public static readonly int MaxLogCount = 100;
        /// <summary>
        /// ログの最大保持数（サーバー送信用）
        /// </summary>
        public static readonly int MaxLogForSendServerCount = 10000;
        
        private static DebugLogRecorder instance;

        /// <summary>
        /// Debug.Logの内容を記録するクラスのインスタンス
        /// </summary>
        public static DebugLogRecorder Instance
        {
            get
            {
                CreateInstance();
                return instance;
            }
        }

        /// <summary>
        /// インスタンスを作成するメソッド
        /// </summary>
        public static void CreateInstance()
        {
            if (instance == null)
            {
                var obj = new GameObject("DebugLogRecorder");
                obj.AddComponent<DebugLogRecorder>();
            }
        }

        /// <summary>
        /// ログ情報登録メソッド
        /// </summary>
        /// <param name="condition">詳細事項</param>
        /// <param name="stackTrace">トレース情報</param>
        /// <param name="type">ログのタイプ</param>
        void LogHandler(string condition, string stackTrace, LogType type)
        {
            StackTrace stackTraceHandle = new StackTrace(true);

            LogInfo info = new LogInfo();
            info.Type               = type;
            info.StackTrace         = stackTrace;
            info.SystemStackTrace   = stackTraceHandle.ToString();
            info.Condition          = condition;
            info.Time               = DateTime.UtcNow;
            LogQueue.Enqueue(info);

            LogQueueForSendServer.Enqueue(info);
            
            while (MaxLogCount < LogQueue.Count)
            {
                LogQueue.Dequeue();
            }

            while (MaxLogForSendServerCount < LogQueueForSendServer.Count)
            {
                LogQueueForSendServer.Dequeue();
            }
        }

        /// <summary>
        /// オブジェクト生成時の初期化処理
        /// Unity用処理
        /// </summary>
        void Awake()
        {
            DontDestroyOnLoad(gameObject);
            DebugLogRecorder.instance = this;
            Application.logMessageReceived += this.LogHandler;
        }

        /// <summary>
        /// 終了処理
        /// </summary>
        void OnDestroy()
        {
            Application.logMessageReceived -= this.LogHandler;
        }
    }
}
#endif
