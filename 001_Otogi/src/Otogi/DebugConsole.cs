/*
 * Shows recorded log messages as a scrolling list of coloured cells in an in-game debug panel, and
 * lets the user upload the recorded logs or toggle Unity logging. Pending entries are drained from
 * DebugLogRecorder's queue on enable and on any frame that finds entries waiting. Each entry
 * becomes a cell, and the oldest cells are destroyed once the count passes the recorder's maximum.
 * The send button posts the recorder's send queue as JSON through SendToLogService and colours
 * itself green or red by the result.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using LogType = UnityEngine.LogType;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine.UI;
using UniRx;
using UnityEngine.SceneManagement;


namespace Otogi
{
	public class DebugConsole : MonoBehaviour
	{
		/// <summary>
		/// Covers all five LogType values, so the lookup in CreateCell always finds a colour.
		/// </summary>
		static readonly Dictionary<LogType, Color> LogColorDict = new Dictionary<LogType, Color>
		{
			{ LogType.Assert, Color.red},
			{ LogType.Error, Color.red},
			{ LogType.Warning, Color.yellow},
			{ LogType.Log, Color.white},
			{ LogType.Exception, Color.red}
		}; 

        /// <summary>
        /// Payload that SendLog serializes to JSON for upload.
        /// </summary>
        public class OtogiSpDebugLogInfo
        {
            public int UUserId { get; set; }
            public RuntimePlatform RuntimePlatform { get; set; }
            public DebugLogRecorder.LogInfo[] LogInfos { get; set; }
        }


		[SerializeField] GameObject cellGO;
        [SerializeField] Transform cellParentTF;
        [SerializeField] Scrollbar verticalScrollbar;
        [SerializeField] Text detailLabel;
        [SerializeField] Button sendButton;
        [SerializeField] Button debugLogToggleButton;

		/// <summary>
		/// Cells in creation order, oldest first, so dequeuing removes the oldest cell.
		/// </summary>
		private Queue<GameObject> cellQueue = new Queue<GameObject>();
        private DebugLogRecorder logRecorder;

        private void CreateCell(DateTime time, string message, LogType type)
        {
            GameObject cell = Instantiate(cellGO, cellParentTF, false);
            // The cell template needs children named MessageLabel and TimeLabel and a Button on
            // its root, or these lookups fail.
            Text messageLabel = cell.transform.Find("MessageLabel").GetComponent<Text>();
            Text timeLabel = cell.transform.Find("TimeLabel").GetComponent<Text>();
            Button button = cell.GetComponent<Button>();

            Color textColor = LogColorDict[type];
            
            messageLabel.text = message;
            messageLabel.color = textColor;
            // Month/day followed by 24-hour time with seconds; the year is omitted.
            timeLabel.text = time.ToString("MM/dd HH:mm:ss");
            timeLabel.color = textColor;
        		
            // Clicking a cell shows its full message in the detail label. AddTo(cell) ends this
            // subscription when the cell is destroyed.
            button.OnClickAsObservableWithEffect()
            .Subscribe(_ => 
             {
                 detailLabel.text = message;
                 detailLabel.color = textColor;
             })
            .AddTo(cell);

            cell.SetActive(true);
            
            cellQueue.Enqueue(cell);
        }
        
        private void UpdateLogs()
        {
            while(0 < logRecorder.LogQueue.Count)
            {
                var logInfo = logRecorder.LogQueue.Dequeue();

                // A stack trace, when present, goes on its own line after the message. An empty
                // one adds no newline.
                CreateCell(
                    logInfo.Time, 
                    $"{logInfo.Condition}{(string.IsNullOrEmpty(logInfo.StackTrace) ? "" : "\n")}{logInfo.StackTrace}", 
                    logInfo.Type);
				
                // At most one cell is trimmed per added entry, which keeps the count at
                // MaxLogCount. For example, with a maximum of 100, the 101st cell removes the
                // oldest and leaves 100.
                if (0 < cellQueue.Count && DebugLogRecorder.MaxLogCount < cellQueue.Count)
                {
                    Destroy(cellQueue.Dequeue());
                }
            }

            // スクロールを下端に
            Observable.TimerFrame(2)
                      .Subscribe(_ => verticalScrollbar.value = 0)
                      .AddTo(this);
        }
        
        private void CleanCells()
        {
            while(0 < cellQueue.Count)
            {
                Destroy(cellQueue.Dequeue());
            }
        }

        void Awake()
        {
            // Awake runs before OnEnable, so the recorder is set before the first UpdateLogs.
            logRecorder = DebugLogRecorder.Instance;
            
            sendButton
                .OnClickAsObservableWithEffect()
                .Subscribe(async _ =>
                {
                    
                    // Sends copies of the entries and blanks both stack traces on plain Log
                    // entries, so only warnings, errors, asserts and exceptions carry traces.
                    var res = await SendToLogService.SendLog(new OtogiSpDebugLogInfo
                    {
                        UUserId = GlobalDataManager.Instance.Atom.Value.UUserId,
                        RuntimePlatform = Application.platform,
                        LogInfos = logRecorder.LogQueueForSendServer.Select(x =>
                        {
                            var logInfo = new DebugLogRecorder.LogInfo
                            {
                                Type = x.Type,
                                Time = x.Time,
                                Condition = x.Condition,
                                StackTrace = x.StackTrace,
                                SystemStackTrace = x.SystemStackTrace
                            };
                            if (logInfo.Type == LogType.Log)
                            {
                                logInfo.StackTrace = "";
                                logInfo.SystemStackTrace = "";
                            }
                            return logInfo;
                        }).ToArray()
                    });
                    
                    // The button colour records the last send result until OnEnable resets it.
                    if (res.IsSuccess)
                    {
                        sendButton.GetComponent<Image>().color=Color.green;                        
                    }
                    else
                    {
                        sendButton.GetComponent<Image>().color=Color.red;
                    }

                })
                .AddTo(this);
            

            debugLogToggleButton.OnClickAsObservableWithEffect()
                .Subscribe(_ =>
                {
                    // Flips Unity's global logger, and the button label then names the state after
                    // the click.
                    if(Debug.unityLogger.logEnabled==true)
                    {
                        Debug.unityLogger.logEnabled=false;
                        debugLogToggleButton.GetComponentInChildren<Text>().text="現在\nDisableDebugLog";
                    }else
                    {
                        Debug.unityLogger.logEnabled = true;
                        debugLogToggleButton.GetComponentInChildren<Text>().text="現在\nEnableDebugLog";
                    }
                })
                .AddTo(this);

		}

        void OnEnable()
        {
            UpdateLogs();
            
            // Clears any green or red left by an earlier send whenever the panel reopens.
            sendButton.GetComponent<Image>().color=Color.white;
        }

        void Update () 
        {
            // Redraws only when the recorder has queued new entries, so idle frames do no UI work.
            if(0 < logRecorder.LogQueue.Count)
			{
				UpdateLogs();
			}
		}
	}

    /// <summary>
    /// Posts JSON to one of two HTTP endpoints with BestHTTP and returns the response once the
    /// request finishes.
    /// </summary>
    public static class SendToLogService
    {
        private static string DefaultUrl = "https://debuglog.example/api/" +
                                            "OtogiSpDebugLogFunction?" +
                                            "code=<FUNCTION_KEY>";

        private static string UploadStrageApiUrl = "https://debuglog.example/api/" +
                                            "OtogiSpDebugLogFunction2?" +
                                            "code=<FUNCTION_KEY_2>";

        public class StorageApiPostData
        {
            public string FilePath { get; set; }
            public string JsonValue { get; set; }
        }

        /// <summary>
        /// Json.NET serializes the value, and the result becomes the UTF-8 request body directly.
        /// </summary>
        public static async Task<BestHTTP.HTTPResponse> SendLog(object value)
        {
            var request = new BestHTTP.HTTPRequest(new Uri(DefaultUrl), BestHTTP.HTTPMethods.Post);
            request.SetHeader("Content-Type", "application/Json");
            request.RawData = System.Text.Encoding.UTF8.GetBytes(Newtonsoft.Json.JsonConvert.SerializeObject(value));

            await request.Send();

            return request.Response;
        }

        /// <summary>
        /// The value is serialized to a string, which is then embedded beside the file path in a
        /// second JSON object. The value therefore arrives JSON-encoded twice, at the second
        /// endpoint.
        /// </summary>
        public static async Task<BestHTTP.HTTPResponse> SendLog(string filepath, object value)
        {
            var postData = new StorageApiPostData
            {
                FilePath = filepath,
                JsonValue = Newtonsoft.Json.JsonConvert.SerializeObject(value)
            };

            var request = new BestHTTP.HTTPRequest(new Uri(UploadStrageApiUrl), BestHTTP.HTTPMethods.Post);
            request.SetHeader("Content-Type", "application/Json");
            request.RawData = System.Text.Encoding.UTF8.GetBytes(Newtonsoft.Json.JsonConvert.SerializeObject(postData));

            await request.Send();

            return request.Response;
        }
    }
	
}
