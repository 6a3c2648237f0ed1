/*
 * Holds event state shared across scenes in one persistent MonoBehaviour reached through the
 * lazily created Instance property. On first access the getter builds a GameObject and adds this
 * component, which runs Awake. Awake fills a shuffled queue of tower motion names from motionmap
 * and creates the item and texture dictionaries, and the getter then creates IsAfterBattle. Other
 * code reads and writes the public properties, such as battle type, event records and pvp values,
 * from one scene to the next.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Otogi.ApiClients;
using UnityEngine.UI;
using System.Linq;
using System;
using Otogi.Models;
using Newtonsoft.Json;

/// <summary>
/// イベントの情報をまとめて管理する
/// </summary>
public class EventManager : MonoBehaviour
{
    /// <summary>
    /// Set only by the Instance getter, so it stays null until Instance is first read.
    /// </summary>
    private static EventManager _instance;

    /// <summary>
    /// 討伐クエスト判定enum
    /// </summary>
    public enum EventBattleType{
        None,
        Quest,
        Tower,
        PVP
    }

    public static EventManager Instance
    {
        get
        {
            // Unity's overloaded null check also counts a destroyed component as null, so a
            // destroyed manager is replaced by a new one.
            if (_instance == null)
            {
                GameObject obj = new GameObject("EventManager");
                // AddComponent runs Awake at once on the new active object, so the queue and
                // dictionaries exist before this getter returns.
                _instance = obj.AddComponent<EventManager>();
                // Created here, after Awake has already run, rather than inside Awake.
                _instance.IsAfterBattle = new Dictionary<int, bool>();
            }

            return _instance;
        }
    }

    /// <summary>
    /// イベントマップ
    /// </summary>
    public EventBattleType BattleType { get; set; }

    /// <summary>
    /// 討伐クエストの勝敗
    /// </summary>
    public bool IsBattleWin { get; set; }

    /// <summary>
    /// 討伐クエストがイベントマップから行われているかどうかの判定
    /// </summary>
    public bool isMapEvent { get; set; }

    /// <summary>
    /// イベントカットインクリア判定(オフ)
    /// </summary>
    public bool IsCutinOff { get; set; }

    /// <summary>
    /// 塔クエストの場所を記憶する
    /// </summary>
    public int TowerId { get; set; }

    /// <summary>
    /// イベントID(GetEventQuestViewModelから取得)
    /// </summary>
    public int EventId { get; set; }

    /// <summary>
    /// 総スコア(GetEventQuestViewModelから取得)
    /// </summary>
    public int TotalScore { get; set; }

    public int CurrentMinigameKeyCount { get; set; }

    /// <summary>
    /// イベント中の通貨
    /// </summary>
    public int[] EventCurrency { get; set; }

    /// <summary>
    /// マップに戻る際の解放条件
    /// </summary>
    public string limit { get; set; }

    /// <summary>
    /// ワールド情報
    /// </summary>
    public WorldViewModel uWorld { get; set; }

    /// <summary>
    /// 全員参加型イベント
    /// </summary>
    public Event AllUserParticipationEvent { get; set; }

    /// <summary>
    /// ユニゾンボスイベント
    /// </summary>
    public Event UnisonEvent { get; set; }

    /// <summary>
    /// 累計報酬イベント
    /// </summary>
    public Event RewardEvent { get; set; }

    /// <summary>
    /// 個人多討伐イベント
    /// </summary>
    public Event RaidEvent { get; set; }

    /// <summary>
    /// すれ違い寺院イベント
    /// </summary>
    public Event TempleEvent { get; set; }

    /// <summary>
    /// イベントタイプによって4つのイベントに分岐するので、どのイベントかを保持しておく
    /// </summary>
    public Constant.Events? MissionEventType { get; set; }

    /// <summary>
    /// イベントミッション報酬付きのイベントのみのデータ
    /// </summary>
    public Event.EventMissionViewModel[] RewardMissions { get; set; }

    /// <summary>
    /// ユニゾンボスの戦闘後か判定する
    /// </summary>
    public Dictionary<int, bool> IsAfterBattle { get; set; }

    /// <summary>
    /// 引き換え所報酬情報
    /// </summary>
    public Dictionary<int, MItem> mItemList { get; set; }

    /// <summary>
    /// 欠片画像
    /// </summary>
    public Dictionary<int, Dictionary<string, Texture>> EventTextures { get; set; }

    /// <summary>
    /// 引き換え所アイテム情報
    /// </summary>
    public Dictionary<int, Dictionary<int, string>> EventItems { get; set; }

    /// <summary>
    /// VoteListView
    /// </summary>
    public GameObject EventVoteListPrefab { get; set; }

    /// <summary>
    /// イベント内と混合している時は入れない(必ずイベントIDを渡すこと)
    /// </summary>
    public int? pvpTrophyDelta { get; set; }
    /// <summary>
    /// Nullable, so null means no value has been stored.
    /// </summary>
    public int? pvpClassBeforeBattle { get; set; }
    public int? pvpClassAfterBattle { get; set; }
    public int pvpLastUPartyCategoryId { get; set; }

    void Awake()
    {
        List<string> list = new List<string>();

        // The loop bound is inclusive, so each motion name is added Value + 1 times: run 26, jump
        // 11, and clash, rolling and fall_down 6 each, 55 names in all.
        foreach (KeyValuePair<string, int> data in this.motionmap)
        {
            for (int i = 0; i <= data.Value; i++)
            {
                list.Add(data.Key);
            }
        }

        int max = list.Count;
        // Each step picks a random remaining entry, enqueues it and removes it, so the queue ends
        // up as a random ordering of all 55 names, weighted by the motionmap counts.
        for (int i = 0; i < max; i++)
        {
            // The upper bound is exclusive, so value is always a valid index into the shrinking
            // list.
            int value = UnityEngine.Random.Range(0, list.Count);
            this.TowerMotionQueue.Enqueue(list[value]);
            // Remove drops the first equal string, which has the same value as the picked one, so
            // the per-motion counts stay correct.
            list.Remove(list[value]);
        }

        list = null;
        BattleType = EventBattleType.None;
        this.mItemList = new Dictionary<int, Otogi.Models.MItem>();
        this.EventTextures = new Dictionary<int, Dictionary<string, Texture>>();
        this.EventItems = new Dictionary<int, Dictionary<int, string>>();
        // Keeps the manager and everything it holds alive across scene loads.
        DontDestroyOnLoad(this.gameObject);
    }

    public Queue<string> TowerMotionQueue = new Queue<string>();

    /// <summary>
    /// Relative weights for the tower motions. Field initializers run before Awake, so this map and
    /// TowerMotionQueue are ready when Awake reads them.
    /// </summary>
    private Dictionary<string, int> motionmap = new Dictionary<string, int>()
    {
        { "run", 25 },
        { "jump", 10 },
        { "clash", 5 },
        { "rolling", 5 },
        { "fall_down", 5 },
    };

    /// <summary>
    /// 引き換え所の引き換え結果ViewModel
    /// </summary>
    public class ItemExchangeResultViewModel
    {
        /// <summary>
        /// 交換した数量
        /// </summary>
        public int Quantity { get; set; }

        /// <summary>
        /// 交換したアイテム
        /// </summary>
        public int ItemId { get; set; }

        /// <summary>
        /// 交換したアイテムの種類
        /// </summary>
        public ItemType ItemType { get; set; }
    }
}
