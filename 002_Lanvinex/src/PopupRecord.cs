/*
 * Builds a catalogue of popup dialog definitions for a Unity component, grouped by screen
 * category. The records dictionary starts with one empty list per category name, and Awake then
 * appends one Data entry per braced block, so within each list the entries sit in the order their
 * blocks appear. Each Data holds a title, plain and composite-format template descriptions for a
 * single or a two-part layout, optional scroll texts, a size, a button layout and the image id for
 * each button slot. Nothing shown here reads the catalogue. It is filled only once Unity has run
 * Awake, and before that every list is empty.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A MonoBehaviour, so Unity creates the instance and later calls Awake. The field initializer for
/// records runs when the object is constructed, before Awake, which is why Awake can index every
/// category key without creating any lists itself. Each component instance owns its own dictionary,
/// so two instances hold separate catalogues with equal contents rather than sharing one.
/// </summary>
public class PopupRecord : MonoBehaviour
{
    /// <summary>
    /// Button image ids are strings, not integers, and "1" is the id most entries put in at least
    /// one slot. Changing this constant changes every entry that names it at once. Entries that
    /// spell out literal ids such as "19", "28" or "31" do not follow a change here.
    /// </summary>
    public const string OkButton = "1";
    /// <summary>
    /// Paired with OkButton in most two-button entries, usually in the first slot. A few entries
    /// put it second (Present index 3, Academy index 2) or after OkButton (Menu index 0, GemShop
    /// index 0), so the slot a cancel image occupies is decided per entry, not by this constant.
    /// </summary>
    public const string CancelButton = "15";
    /// <summary>
    /// Used as the second id after CancelButton in the Gacha index 0 and 2 entries and in GemShop
    /// index 3. The Market index 1 entry writes the literal "3" instead; it holds the same value
    /// now, but only entries that name this constant follow a later change.
    /// </summary>
    public const string BuyStarGemsButton = "3";

    /// <summary>
    /// Keys use the default string comparer, so they are exact and case-sensitive. Looking up a
    /// name that is not in this initializer with the indexer throws KeyNotFoundException, so adding
    /// a category needs both a key here and blocks in Awake. The field is public and mutable, so
    /// other code can replace or extend any list. All 30 lists start empty, and every one of them
    /// receives at least one entry in Awake.
    /// </summary>
    public Dictionary<string, List<Data>> records = new Dictionary<string, List<Data>>()
    {
        { "Global", new List<Data>() },
        { "Tutorial", new List<Data>() },
        { "Home", new List<Data>() },
        { "Menu", new List<Data>() },
        { "Sell", new List<Data>() },
        { "Mission", new List<Data>() },
        { "Workshop", new List<Data>() },
        { "Present", new List<Data>() },
        { "Status", new List<Data>() },
        { "SkillEnhance", new List<Data>() },
        { "GemShop", new List<Data>() },
        { "Friend", new List<Data>() },
        { "Gacha", new List<Data>() },
        { "EventExchange", new List<Data>() },
        { "RewardReceive", new List<Data>() },
        { "Quest", new List<Data>() },
        { "Episode", new List<Data>() },
        { "Unison", new List<Data>() },
        { "Organization", new List<Data>() },
        { "Tower", new List<Data>() },
        { "Market", new List<Data>() },
        { "Academy", new List<Data>() },
        { "Raid", new List<Data>() },
        { "ItemList", new List<Data>() },
        { "Relief", new List<Data>() },
        { "SerialCode", new List<Data>() },
        { "Vote", new List<Data>() },
        { "Collaboration", new List<Data>() },
        { "Sugoroku", new List<Data>() },
        { "Error", new List<Data>() },
    };


    /// <summary>
    /// Size or variant selector stored on each entry. The members take the implicit values 0 to 3
    /// in declaration order, so inserting or reordering members changes the integer behind each
    /// name for anything that stores or compares the numeric value. In Awake, only Scroll entries
    /// set ScrollText or UnderScrollText, though not every Scroll entry does.
    /// </summary>
    public enum PopupTypes
    {
        Large,      // 大サイズ
        Medium,     // 中サイズ
        Small,      // 小サイズ
        Scroll,     // スクロール
    }

    /// <summary>
    /// Layout selector with implicit values 0 to 2. It does not fix how long ButtonImageIds is:
    /// Awake pairs Single with one or three ids and Double with two or three, and fills the extra
    /// slots with string.Empty. The Triple entries use three ids, all of them empty.
    /// </summary>
    public enum ButtonTypes
    {
        Single,     // ボタン1つ（中央にボタンが1つ存在する）
        Double,     // ボタン2つ（左右に1つずつボタンが存在する）
        Triple,     // ボタン3つ（左右にボタンが1つずつ、真ん中にボタンが1つ存在する）
    }

    /// <summary>
    /// Plain mutable holder with no constructor logic. Any member a block does not assign stays
    /// null (the strings and the array) or at the enum's first member, which is Large for PopupType
    /// and Single for ButtonType. Every block in Awake assigns Title, PopupType, ButtonType and
    /// ButtonImageIds, so those defaults never reach the built entries. The description members are
    /// set unevenly, and both null and string.Empty occur.
    /// </summary>
    public class Data
    {
        /// <summary>
        /// Public field, unlike the auto-properties below. Only the Present index 4 entry assigns
        /// it, and it sets it to string.Empty. It stays null on every other entry.
        /// </summary>
        public string ScrollText;
        /// <summary>
        /// Set only on Scroll entries in Present, Mission, RewardReceive and SerialCode, each time
        /// to the same notice text. Every other entry leaves it null. Several Small entries carry
        /// that same notice inside SingleDescription instead.
        /// </summary>
        public string UnderScrollText;

        /// <summary>
        /// Always assigned in Awake. The GemShop index 0, 1 and 4 entries use string.Empty rather
        /// than null, so a null check alone treats them as having a title.
        /// </summary>
        public string Title { get; set; }
        /// <summary>
        /// Never assigned by any block in Awake, so it is null on every built entry.
        /// </summary>
        public string TitleTemplate { get; set; }
        /// <summary>
        /// Fixed text for the one-block description. Some entries set it to string.Empty, and
        /// others leave it null: those that set only a template (GemShop, Gacha, Quest, Market) and
        /// Quest index 5, which sets only DoubleDescription.
        /// </summary>
        public string SingleDescription { get; set; }
        /// <summary>
        /// Composite-format text whose {0} and {1} placeholders are filled by string.Format. For
        /// example, '已獲得{0}x{1}。' formatted with ("X", 2) yields '已獲得Xx2。'. Several entries store
        /// the same placeholder-free literal here as in SingleDescription. Formatting such text
        /// returns it unchanged, because string.Format ignores extra arguments.
        /// </summary>
        public string SingleDescriptionTemplate { get; set; }
        /// <summary>
        /// Holds the wording for the entries that leave SingleDescription empty, such as Status
        /// index 5 and 6, SkillEnhance index 2 and 4 to 6, and Status index 15. Many other entries
        /// set it to string.Empty, and many leave it null.
        /// </summary>
        public string DoubleDescription { get; set; }
        /// <summary>
        /// Set only on GemShop index 0 and 4 and Market index 3. The GemShop versions differ from
        /// their single templates only by a \n before the second clause, and they keep the same
        /// placeholder numbering, so one argument list fills either template.
        /// </summary>
        public string DoubleDescriptionTemplate { get; set; }
        /// <summary>
        /// Every block assigns this, so the enum default Large is never inherited by accident. Only
        /// Status index 6 and SkillEnhance index 4 to 6 choose Large.
        /// </summary>
        public PopupTypes PopupType { get; set; }
        public ButtonTypes ButtonType { get; set; }
        /// <summary>
        /// Ordered ids with one element per slot; the array index is the slot. So {CancelButton,
        /// OkButton} and {OkButton, CancelButton} put the same two images in swapped slots.
        /// string.Empty marks a slot with no image id, and each block allocates its own array, so
        /// no two entries share one.
        /// </summary>
        public string[] ButtonImageIds { get; set; }
    }

    /// <summary>
    /// Unity calls Awake once per component instance, so each list receives each entry once.
    /// Calling it again by hand would append a second copy of every entry, because nothing clears
    /// the lists first. Each block is wrapped in braces so that the locals Dlist and data can be
    /// declared again. An entry's index under its key equals the number of earlier blocks for the
    /// same key; for example, the third Global block lands at index 2.
    /// </summary>
    private void Awake()
    {
        {
            // 「Version」
            List<PopupRecord.Data> Dlist = records["Global"];
            // Global index 0: Medium size, a Single layout and one OkButton slot.
            // DoubleDescription is set to string.Empty rather than left null, the pattern most
            // blocks in this method follow.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "版本確認";
            data.SingleDescription = "版本已更新。";
            data.DoubleDescription = string.Empty;
            data.PopupType = PopupTypes.Medium;
            data.ButtonType = ButtonTypes.Single;
            data.ButtonImageIds = new string[] { OkButton };
            Dlist.Add(data);
        }
        {
            // 「PresentConfirmationError」
            List<PopupRecord.Data> Dlist = records["Global"];
            // Global index 1 has the same single-button shape as index 0 but is Small, so the two
            // differ in size as well as text.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "確認登入獎勵";
            data.SingleDescription = "日期已變更，請回到標題畫面重新登入。";
            data.DoubleDescription = string.Empty;
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Single;
            data.ButtonImageIds = new string[] { OkButton };
            Dlist.Add(data);
        }
        {
            // 「Maintenance」
            List<PopupRecord.Data> Dlist = records["Global"];
            // Global index 2, the last Global entry, so the Global list holds three entries after
            // Awake.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "確認";
            data.SingleDescription = "目前維護中。";
            data.DoubleDescription = string.Empty;
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Single;
            data.ButtonImageIds = new string[] { OkButton };
            Dlist.Add(data);
        }
        {
            // 「チュートリアル開始確認」
            List<PopupRecord.Data> Dlist = records["Tutorial"];
            // Tutorial index 0. It uses the Double layout with CancelButton in slot 0 and OkButton
            // in slot 1, the order most two-button entries below follow.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "確認";
            data.SingleDescription = "要確認角色的新手教學嗎？\n將詳細說明裝備、技能、進化、插曲。";
            data.DoubleDescription = string.Empty;
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Double;
            data.ButtonImageIds = new string[] { CancelButton, OkButton };
            Dlist.Add(data);
        }
        {
            // 「年齢制限スキップ確認」
            List<PopupRecord.Data> Dlist = records["Tutorial"];
            // Tutorial index 1. Its description has three lines separated by \n, so the popup text
            // spans three rows wherever \n is rendered as a break.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "確認";
            data.SingleDescription = "將跳過年齡限制內容\n確認要繼續嗎？\n※可在R指定版觀看角色插曲。";
            data.DoubleDescription = string.Empty;
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Double;
            data.ButtonImageIds = new string[] { CancelButton, OkButton };
            Dlist.Add(data);
        }
        {
            // 「ガチャ終了確認」
            List<PopupRecord.Data> Dlist = records["Tutorial"];
            // Tutorial index 2, a single-button notice that closes the three-entry Tutorial list.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "確認";
            data.SingleDescription = "轉蛋已抽完。";
            data.DoubleDescription = string.Empty;
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Single;
            data.ButtonImageIds = new string[] { OkButton };
            Dlist.Add(data);
        }
        {
            // 「所持欄拡張確認（キャラ）」
            List<PopupRecord.Data> Dlist = records["Home"];
            // Home indices 0 to 2 are three Triple entries with the same title, size and buttons;
            // only their descriptions differ. Their descriptions break lines with \r\n rather than
            // \n.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "持有欄擴張確認";
            data.SingleDescription = "角色持有欄已滿。\r\n請擴張角色最大持有欄\r\n或強化、賣出以減少持有數。";
            data.DoubleDescription = string.Empty;
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Triple;
            // Three slots to match the Triple layout, all string.Empty, so this record supplies no
            // image id for any of the three buttons.
            data.ButtonImageIds = new string[] { string.Empty, string.Empty, string.Empty };
            Dlist.Add(data);
        }
        {
            // 「所持欄拡張確認（装備）」
            List<PopupRecord.Data> Dlist = records["Home"];
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "持有欄擴張確認";
            data.SingleDescription = "裝備持有欄已滿。\r\n請擴張裝備最大持有欄\r\n或強化、賣出以減少持有數。";
            data.DoubleDescription = string.Empty;
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Triple;
            data.ButtonImageIds = new string[] { string.Empty, string.Empty, string.Empty };
            Dlist.Add(data);
        }
        {
            // 「所持欄拡張確認（スキル）」
            List<PopupRecord.Data> Dlist = records["Home"];
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "持有欄擴張確認";
            data.SingleDescription = "技能持有欄已滿。\r\n請擴張技能最大持有欄\r\n或強化、賣出以減少持有數。";
            data.DoubleDescription = string.Empty;
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Triple;
            data.ButtonImageIds = new string[] { string.Empty, string.Empty, string.Empty };
            Dlist.Add(data);
        }
        {
            // 「挑戦確認」
            List<PopupRecord.Data> Dlist = records["Home"];
            // Home index 3. From here on, the Home blocks omit DoubleDescription and leave it
            // null, whereas Home index 0 to 2 set it to string.Empty.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "中斷";
            data.SingleDescription = "有可以再次開始的戰鬥。要再次開始嗎？";
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Double;
            data.ButtonImageIds = new string[] { CancelButton, OkButton };
            Dlist.Add(data);
        }
        {
            // 「ミッション確認」
            List<PopupRecord.Data> Dlist = records["Home"];
            // Home index 4: SingleDescription is string.Empty, so this record supplies only the
            // title, the Medium size and one OkButton slot.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "任務確認";
            data.SingleDescription = string.Empty;
            data.PopupType = PopupTypes.Medium;
            data.ButtonType = ButtonTypes.Single;
            data.ButtonImageIds = new string[] { OkButton };
            Dlist.Add(data);
        }
        {
            // 「フレンド確認」
            List<PopupRecord.Data> Dlist = records["Home"];
            // Home index 5 has the same empty-description shape as index 4 but is Small rather
            // than Medium.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "好友確認";
            data.SingleDescription = string.Empty;
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Single;
            data.ButtonImageIds = new string[] { OkButton };
            Dlist.Add(data);
        }
        {
            // 「キャラ入れ替え確認」
            List<PopupRecord.Data> Dlist = records["Home"];
            // Home index 6, the last Home entry, so the Home list holds seven entries. It is
            // Medium with the Cancel-then-Ok pair.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "角色替換";
            data.SingleDescription = "請選擇想設定的進化階段。\n可選擇的進化階段僅限過去已解放的階段。";
            data.PopupType = PopupTypes.Medium;
            data.ButtonType = ButtonTypes.Double;
            data.ButtonImageIds = new string[] { CancelButton, OkButton };
            Dlist.Add(data);
        }
        {
            // 「キャッシュクリア確認」
            List<PopupRecord.Data> Dlist = records["Menu"];
            // Menu index 0. The ids run Ok then Cancel, reversed from the Tutorial order, and
            // there is a third empty slot even though the layout is Double.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "確認";
            data.SingleDescription = "要清除網頁快取嗎？\r\n若清除網頁快取，將會回到標題畫面。";
            data.DoubleDescription = string.Empty;
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Double;
            data.ButtonImageIds = new string[] { OkButton, CancelButton, string.Empty };
            Dlist.Add(data);
        }
        {
            // 「ユーザIDコピー」
            List<PopupRecord.Data> Dlist = records["Menu"];
            // Menu index 1 to 3 share one shape: a Single layout with OkButton followed by two
            // empty slots. The array therefore holds three slots even though one button is laid
            // out.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "確認";
            data.SingleDescription = "已複製玩家ID。";
            data.DoubleDescription = string.Empty;
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Single;
            data.ButtonImageIds = new string[] { OkButton, string.Empty, string.Empty };
            Dlist.Add(data);
        }
        {
            // 「ユーザ名変更成功」
            List<PopupRecord.Data> Dlist = records["Menu"];
            // Menu index 2. It has the same shape as index 1; only the description differs.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "確認";
            data.SingleDescription = "已已完成變更。";
            data.DoubleDescription = string.Empty;
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Single;
            data.ButtonImageIds = new string[] { OkButton, string.Empty, string.Empty };
            Dlist.Add(data);
        }
        {
            // 「ユーザ名変更失敗」
            List<PopupRecord.Data> Dlist = records["Menu"];
            // Menu index 3, the last Menu entry.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "確認";
            data.SingleDescription = "內含不適當文字，故無法變更。";
            data.DoubleDescription = string.Empty;
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Single;
            data.ButtonImageIds = new string[] { OkButton, string.Empty, string.Empty };
            Dlist.Add(data);
        }
        {
            // 「売却対象無し失敗」
            List<PopupRecord.Data> Dlist = records["Sell"];
            // Sell index 0, a single-button notice; index 1 below has the same shape.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "確認";
            data.SingleDescription = "請選擇賣出對象。";
            data.DoubleDescription = string.Empty;
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Single;
            data.ButtonImageIds = new string[] { OkButton };
            Dlist.Add(data);
        }
        {
            // 「売却成功」
            List<PopupRecord.Data> Dlist = records["Sell"];
            // Sell index 1, with one OkButton slot and DoubleDescription set to string.Empty.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "確認";
            data.SingleDescription = "已賣出。";
            data.DoubleDescription = string.Empty;
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Single;
            data.ButtonImageIds = new string[] { OkButton };
            Dlist.Add(data);
        }
        {
            // 「売却時編成セットキャラID確認」
            List<PopupRecord.Data> Dlist = records["Sell"];
            // Sell index 2 to 5 are four two-button entries that differ only in description. They
            // leave DoubleDescription null.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "確認";
            data.SingleDescription = "內含編組保存中的角色。\n該編組保存將被刪除，確定嗎？";
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Double;
            data.ButtonImageIds = new string[] { CancelButton, OkButton };
            Dlist.Add(data);
        }
        {
            // 「売却時編成セット武器ID確認」
            List<PopupRecord.Data> Dlist = records["Sell"];
            // Sell index 3, with the same Cancel-then-Ok pair as index 2.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "確認";
            data.SingleDescription = "內含編組保存中的武器，。\n該編組保存將被刪除，確定嗎？";
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Double;
            data.ButtonImageIds = new string[] { CancelButton, OkButton };
            Dlist.Add(data);
        }
        {
            // 「売却時編成セット飾り品ID確認」
            List<PopupRecord.Data> Dlist = records["Sell"];
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "確認";
            data.SingleDescription = "內含編成保存中的飾品，。\n該編組保存將被刪除，確定嗎？";
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Double;
            data.ButtonImageIds = new string[] { CancelButton, OkButton };
            Dlist.Add(data);
        }
        {
            // 「売却時編成セットスキルID確認」
            List<PopupRecord.Data> Dlist = records["Sell"];
            // Sell index 5, the last Sell entry, so the Sell list holds six entries.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "確認";
            data.SingleDescription = "內含編組保存中的技能。\n該編組保存將被刪除，確定嗎？";
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Double;
            data.ButtonImageIds = new string[] { CancelButton, OkButton };
            Dlist.Add(data);
        }
        {
            // 「生産報酬確認」
            List<PopupRecord.Data> Dlist = records["Workshop"];
            // Workshop index 0. The Workshop blocks run from here to index 6 in the order written.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "確認";
            data.SingleDescription = "已領取生產完成的道具。";
            data.DoubleDescription = string.Empty;
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Single;
            data.ButtonImageIds = new string[] { OkButton };
            Dlist.Add(data);
        }
        {
            // 「生産報酬確認】持ちオーバー」
            List<PopupRecord.Data> Dlist = records["Workshop"];
            // Workshop index 1, the same single-button shape as index 0.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "確認";
            data.SingleDescription = "持有欄已滿，物品已送至禮物箱。";
            data.DoubleDescription = string.Empty;
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Single;
            data.ButtonImageIds = new string[] { OkButton };
            Dlist.Add(data);
        }
        {
            // 「生産所持欄拡張確認ダイヤ残1以上」
            List<PopupRecord.Data> Dlist = records["Workshop"];
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "生產欄擴張";
            data.SingleDescription = "要使用星寶石⚪\uFE0E個來擴張生產欄嗎？";
            data.DoubleDescription = string.Empty;
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Double;
            data.ButtonImageIds = new string[] { CancelButton, OkButton };
            Dlist.Add(data);
        }
        {
            // 「生産所持欄拡張確認ダイヤ残0」
            List<PopupRecord.Data> Dlist = records["Workshop"];
            // Workshop index 3, the single-button counterpart of index 2, with the same title.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "生產欄擴張";
            data.SingleDescription = "星寶石不足，無法擴張。";
            data.DoubleDescription = string.Empty;
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Single;
            data.ButtonImageIds = new string[] { OkButton };
            Dlist.Add(data);
        }
        {
            // 「生産チケット一括報酬確認】
            List<PopupRecord.Data> Dlist = records["Workshop"];
            // Workshop index 4. Its description has two lines, and index 5 follows with the same
            // single-button shape.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "確認";
            data.SingleDescription = "已領取包含生產完成的所有物品。\n領取生產完成的物品並不會消耗黃金。";
            data.DoubleDescription = string.Empty;
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Single;
            data.ButtonImageIds = new string[] { OkButton };
            Dlist.Add(data);
        }
        {
            // 「生産チケット一括報酬無し確認】
            List<PopupRecord.Data> Dlist = records["Workshop"];
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "確認";
            data.SingleDescription = "無可領取的物品。";
            data.DoubleDescription = string.Empty;
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Single;
            data.ButtonImageIds = new string[] { OkButton };
            Dlist.Add(data);
        }
        {
            // 「生産時編成セット装備ID確認」
            List<PopupRecord.Data> Dlist = records["Workshop"];
            // Workshop index 6, the last Workshop entry. It is a two-button entry whose
            // DoubleDescription is left null.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "確認";
            data.SingleDescription = "內含編組保存中的裝備。\n該編組保存將被刪除，確定嗎？";
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Double;
            data.ButtonImageIds = new string[] { CancelButton, OkButton };
            Dlist.Add(data);
        }
        {
            // 「受け取り確認」
            List<PopupRecord.Data> Dlist = records["Present"];
            // Present index 0, a two-button Cancel-then-Ok entry.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "確認";
            data.SingleDescription = "確定領取嗎？";
            data.DoubleDescription = string.Empty;
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Double;
            data.ButtonImageIds = new string[] { CancelButton, OkButton };
            Dlist.Add(data);
        }
        {
            // 「一括受け取り確認」
            List<PopupRecord.Data> Dlist = records["Present"];
            // Present index 1. The description states a fixed count in its own text and no
            // template is set, so changing that count means editing this literal. The Double
            // layout carries a padded empty third slot.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "確認";
            data.SingleDescription = "要一次領取最新的20件嗎？";
            data.DoubleDescription = string.Empty;
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Double;
            data.ButtonImageIds = new string[] { CancelButton, OkButton, string.Empty };
            Dlist.Add(data);
        }
        {
            // 「一括受け取りOK」
            List<PopupRecord.Data> Dlist = records["Present"];
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "確認";
            data.SingleDescription = "已領取";
            data.DoubleDescription = string.Empty;
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Single;
            data.ButtonImageIds = new string[] { OkButton };
            Dlist.Add(data);
        }
        {
            // 「一括受け取り確認（容量オーバー）」
            List<PopupRecord.Data> Dlist = records["Present"];
            // Present index 3. Its first slot holds the literal id "19" and CancelButton is
            // second, the reverse of the usual order. Both descriptions are string.Empty.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "持有擴張欄確認";
            data.SingleDescription = string.Empty;
            data.DoubleDescription = string.Empty;
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Double;
            data.ButtonImageIds = new string[] { "19", CancelButton };
            Dlist.Add(data);
        }
        {
            // 「一括受け取りOK(容量オーバー)」
            List<PopupRecord.Data> Dlist = records["Present"];
            // Present index 4. This Scroll entry is the only block that sets both scroll fields:
            // ScrollText to string.Empty and UnderScrollText to the notice. The Single layout is
            // padded to three slots.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "確認";
            data.SingleDescription = "已領取以下道具。";
            data.DoubleDescription = string.Empty;
            data.UnderScrollText = "※若因持有數的限制而無法領取，對象物將會送至禮物箱。";
            data.PopupType = PopupTypes.Scroll;
            data.ButtonType = ButtonTypes.Single;
            data.ScrollText = string.Empty;
            data.ButtonImageIds = new string[] { OkButton, string.Empty, string.Empty };
            Dlist.Add(data);
        }
        {
            // 「一括受け取りNG(転生済み等)」
            List<PopupRecord.Data> Dlist = records["Present"];
            // Present index 5, the last Present entry. Its description breaks lines with \r\n.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "確認";
            data.SingleDescription = "因持有數的限制\r\n故無法領取道具。";
            data.DoubleDescription = string.Empty;
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Single;
            data.ButtonImageIds = new string[] { OkButton };
            Dlist.Add(data);
        }
        {
            // 「他キャラ専用武器装備不可」
            List<PopupRecord.Data> Dlist = records["Status"];
            // Status index 0. The Status list holds 16 entries, indices 0 to 15 in block order,
            // and the first five are single-button notices.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "確認";
            data.SingleDescription = "此為其他角色的專用武器，故無法裝備。";
            data.DoubleDescription = string.Empty;
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Single;
            data.ButtonImageIds = new string[] { OkButton };
            Dlist.Add(data);
        }
        {
            // 「スキルパネルからのスキルセット不可」
            List<PopupRecord.Data> Dlist = records["Status"];
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "確認";
            data.SingleDescription = "無可設定至此插槽的技能。";
            data.DoubleDescription = string.Empty;
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Single;
            data.ButtonImageIds = new string[] { OkButton };
            Dlist.Add(data);
        }
        {
            // 「最大Lvで素材選択不可」
            List<PopupRecord.Data> Dlist = records["Status"];
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "確認";
            data.SingleDescription = "已達Lv上限，請進化。";
            data.DoubleDescription = string.Empty;
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Single;
            data.ButtonImageIds = new string[] { OkButton };
            Dlist.Add(data);
        }
        {
            // 「素材総数 1 以下の時の弾く処理」
            List<PopupRecord.Data> Dlist = records["Status"];
            // Status index 3 and 4 are two single-button notices that differ only in text.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "確認";
            data.SingleDescription = "請選擇素材。";
            data.DoubleDescription = string.Empty;
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Single;
            data.ButtonImageIds = new string[] { OkButton };
            Dlist.Add(data);
        }
        {
            // 「素材総数 0 の時の弾く処理」
            List<PopupRecord.Data> Dlist = records["Status"];
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "確認";
            data.SingleDescription = "沒有素材。";
            data.DoubleDescription = string.Empty;
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Single;
            data.ButtonImageIds = new string[] { OkButton };
            Dlist.Add(data);
        }
        {
            // 「強化確認」
            List<PopupRecord.Data> Dlist = records["Status"];
            // Status index 5. SingleDescription is empty and the wording sits in
            // DoubleDescription, with a Medium size and the Cancel-then-Ok pair.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "強化確認";
            data.SingleDescription = string.Empty;
            data.DoubleDescription = "將使用以下素材強化，確定嗎？";
            data.PopupType = PopupTypes.Medium;
            data.ButtonType = ButtonTypes.Double;
            data.ButtonImageIds = new string[] { CancelButton, OkButton };
            Dlist.Add(data);
        }
        {
            // 「強化確認（大）」
            List<PopupRecord.Data> Dlist = records["Status"];
            // Status index 6 matches index 5 except that PopupType is Large, so the two entries
            // differ only in size.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "強化確認";
            data.SingleDescription = string.Empty;
            data.DoubleDescription = "將使用以下素材強化，確定嗎？";
            data.PopupType = PopupTypes.Large;
            data.ButtonType = ButtonTypes.Double;
            data.ButtonImageIds = new string[] { CancelButton, OkButton };
            Dlist.Add(data);
        }
        {
            // 「強化NG確認」
            List<PopupRecord.Data> Dlist = records["Status"];
            // Status index 7. It shares its title with index 5 and 6 but is a Small single-button
            // notice.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "強化確認";
            data.SingleDescription = "黃金不足，無法強化。";
            data.DoubleDescription = string.Empty;
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Single;
            data.ButtonImageIds = new string[] { OkButton };
            Dlist.Add(data);
        }
        {
            // 「変更」
            List<PopupRecord.Data> Dlist = records["Status"];
            // Status index 8, a single-button notice.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "確認";
            data.SingleDescription = "插曲已更新。";
            data.DoubleDescription = string.Empty;
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Single;
            data.ButtonImageIds = new string[] { OkButton };
            Dlist.Add(data);
        }
        {
            // 「装備自動」
            List<PopupRecord.Data> Dlist = records["Status"];
            // Status index 9 to 11 share one single-button shape and differ only in text.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "確認";
            data.SingleDescription = "已自動設定裝備、飾品、技能。";
            data.DoubleDescription = string.Empty;
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Single;
            data.ButtonImageIds = new string[] { OkButton };
            Dlist.Add(data);
        }
        {
            // 「装備自動(武器無し)」
            List<PopupRecord.Data> Dlist = records["Status"];
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "確認";
            data.SingleDescription = "未持有可裝備的武器。";
            data.DoubleDescription = string.Empty;
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Single;
            data.ButtonImageIds = new string[] { OkButton };
            Dlist.Add(data);
        }
        {
            // 「装備自動(装飾品無し)」
            List<PopupRecord.Data> Dlist = records["Status"];
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "確認";
            data.SingleDescription = "未持有可裝備的飾品。";
            data.DoubleDescription = string.Empty;
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Single;
            data.ButtonImageIds = new string[] { OkButton };
            Dlist.Add(data);
        }
        {
            // 「進化確認」
            List<PopupRecord.Data> Dlist = records["Status"];
            // Status index 12, a single-button notice with its own title.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "進化確認";
            data.SingleDescription = "角色已進化。";
            data.DoubleDescription = string.Empty;
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Single;
            data.ButtonImageIds = new string[] { OkButton };
            Dlist.Add(data);
        }
        {
            // 「解除確認」
            List<PopupRecord.Data> Dlist = records["Status"];
            // Status index 13, two buttons in the Cancel-then-Ok order.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "確認";
            data.SingleDescription = "要卸除此角色的裝備、技能嗎？";
            data.DoubleDescription = string.Empty;
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Double;
            data.ButtonImageIds = new string[] { CancelButton, OkButton };
            Dlist.Add(data);
        }
        {
            // 「角色解除時編成セットキャラID確認」
            List<PopupRecord.Data> Dlist = records["Status"];
            // Status index 14 has the same text as Sell index 2 and SkillEnhance index 9, but each
            // is a separate Data instance, so editing one leaves the others unchanged.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "確認";
            data.SingleDescription = "內含編組保存中的角色。\n該編組保存將被刪除，確定嗎？";
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Double;
            data.ButtonImageIds = new string[] { CancelButton, OkButton };
            Dlist.Add(data);
        }
        {
            // 「breaklimit変更」
            List<PopupRecord.Data> Dlist = records["Status"];
            // Status index 15, the last Status entry: Medium, two buttons, with SingleDescription
            // empty and the wording in DoubleDescription.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "SD變更";
            data.SingleDescription = string.Empty;
            data.DoubleDescription = "請選擇想設定的進化階段。\n可選擇的進化階段僅限目前進化階段以下的階段。";
            data.PopupType = PopupTypes.Medium;
            data.ButtonType = ButtonTypes.Double;
            data.ButtonImageIds = new string[] { CancelButton, OkButton };
            Dlist.Add(data);
        }
        {
            // 「最大Lvで素材選択不可」
            List<PopupRecord.Data> Dlist = records["SkillEnhance"];
            // SkillEnhance index 0. This list holds 11 entries, indices 0 to 10.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "確認";
            data.SingleDescription = "Lv到達上限。";
            data.DoubleDescription = string.Empty;
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Single;
            data.ButtonImageIds = new string[] { OkButton };
            Dlist.Add(data);
        }
        {
            // 「素材総数 0 の時の弾く処理」
            List<PopupRecord.Data> Dlist = records["SkillEnhance"];
            // SkillEnhance index 1 repeats the text of Status index 4 in a separate entry.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "確認";
            data.SingleDescription = "沒有素材。";
            data.DoubleDescription = string.Empty;
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Single;
            data.ButtonImageIds = new string[] { OkButton };
            Dlist.Add(data);
        }
        {
            // 「強化確認」
            List<PopupRecord.Data> Dlist = records["SkillEnhance"];
            // SkillEnhance index 2: Medium, with the wording in DoubleDescription and
            // SingleDescription empty.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "強化確認";
            data.SingleDescription = string.Empty;
            data.DoubleDescription = "會失去作為素材的技能，確定嗎？";
            data.PopupType = PopupTypes.Medium;
            data.ButtonType = ButtonTypes.Double;
            data.ButtonImageIds = new string[] { CancelButton, OkButton };
            Dlist.Add(data);
        }
        {
            // 「転生確認NG1」
            List<PopupRecord.Data> Dlist = records["SkillEnhance"];
            // SkillEnhance index 3, a single-button notice.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "確認";
            data.SingleDescription = "請選擇1名技能轉生的角色。";
            data.DoubleDescription = string.Empty;
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Single;
            data.ButtonImageIds = new string[] { OkButton };
            Dlist.Add(data);
        }
        {
            // 「転生確認」
            List<PopupRecord.Data> Dlist = records["SkillEnhance"];
            // SkillEnhance index 4 to 6 are Large with SingleDescription empty and share one
            // title. Index 4 has two buttons, and index 5 and 6 have one.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "轉生確認";
            data.SingleDescription = string.Empty;
            data.DoubleDescription = "確定要將以下角色轉生嗎？";
            data.PopupType = PopupTypes.Large;
            data.ButtonType = ButtonTypes.Double;
            data.ButtonImageIds = new string[] { CancelButton, OkButton };
            Dlist.Add(data);
        }
        {
            // 「転生確認OK」
            List<PopupRecord.Data> Dlist = records["SkillEnhance"];
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "轉生確認";
            data.SingleDescription = string.Empty;
            data.DoubleDescription = "已領取下列技能。";
            data.PopupType = PopupTypes.Large;
            data.ButtonType = ButtonTypes.Single;
            data.ButtonImageIds = new string[] { OkButton };
            Dlist.Add(data);
        }
        {
            // 「転生確認OK（容量オーバー）」
            List<PopupRecord.Data> Dlist = records["SkillEnhance"];
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "轉生確認";
            data.SingleDescription = string.Empty;
            data.DoubleDescription = "技能持有欄已滿，物品已送至禮物箱。";
            data.PopupType = PopupTypes.Large;
            data.ButtonType = ButtonTypes.Single;
            data.ButtonImageIds = new string[] { OkButton };
            Dlist.Add(data);
        }
        {
            // 「転生確認NG2」
            List<PopupRecord.Data> Dlist = records["SkillEnhance"];
            // SkillEnhance index 7, a single-button notice.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "確認";
            data.SingleDescription = "請選擇1個以上的素材。";
            data.DoubleDescription = string.Empty;
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Single;
            data.ButtonImageIds = new string[] { OkButton };
            Dlist.Add(data);
        }
        {
            // 「通信エラー」
            List<PopupRecord.Data> Dlist = records["SkillEnhance"];
            // SkillEnhance index 8 is a communication-error entry stored in this category's own
            // list, separate from the entries under the Error key.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "通訊錯誤";
            data.SingleDescription = "發生無法預期的錯誤。\n請再次讀取頁面。\n若重複發生此狀況，請聯絡客服中心。";
            data.DoubleDescription = string.Empty;
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Single;
            data.ButtonImageIds = new string[] { OkButton };
            Dlist.Add(data);
        }
        {
            // 「転生時編成セットキャラID確認」
            List<PopupRecord.Data> Dlist = records["SkillEnhance"];
            // SkillEnhance index 9 and 10 are two-button entries that leave DoubleDescription
            // null.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "確認";
            data.SingleDescription = "內含編組保存中的角色。\n該編組保存將被刪除，確定嗎？";
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Double;
            data.ButtonImageIds = new string[] { CancelButton, OkButton };
            Dlist.Add(data);
        }
        {
            // 「転生時編成セットスキルID確認」
            List<PopupRecord.Data> Dlist = records["SkillEnhance"];
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "確認";
            data.SingleDescription = "內含編組保存中的技能。\n該編組保存將被刪除，確定嗎？";
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Double;
            data.ButtonImageIds = new string[] { CancelButton, OkButton };
            Dlist.Add(data);
        }
        {
            // 「受け取り確認」
            List<PopupRecord.Data> Dlist = records["Mission"];
            // Mission index 0. The Mission blocks come after SkillEnhance here although Mission is
            // listed earlier in the initializer; the order of keys has no effect on list contents.
            // The Double layout is padded to three slots.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "確認";
            data.SingleDescription = "確定領取嗎？";
            data.DoubleDescription = string.Empty;
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Double;
            data.ButtonImageIds = new string[] { CancelButton, OkButton, string.Empty };
            Dlist.Add(data);
        }
        {
            // 「一括受け取り確認」
            List<PopupRecord.Data> Dlist = records["Mission"];
            // Mission index 1, padded to three slots in the same way as index 0.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "確認";
            data.SingleDescription = "要一次領取嗎？";
            data.DoubleDescription = string.Empty;
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Double;
            data.ButtonImageIds = new string[] { CancelButton, OkButton, string.Empty };
            Dlist.Add(data);
        }
        {
            // 「受け取り完了」
            List<PopupRecord.Data> Dlist = records["Mission"];
            // Mission index 2 and 3 pad the Single layout to three slots.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "確認";
            data.SingleDescription = "已取得道具。";
            data.DoubleDescription = string.Empty;
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Single;
            data.ButtonImageIds = new string[] { OkButton, string.Empty, string.Empty };
            Dlist.Add(data);
        }
        {
            // 「受け取り完了（容量オーバー）」
            List<PopupRecord.Data> Dlist = records["Mission"];
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "確認";
            data.SingleDescription = "持有欄已滿，已送至禮物箱。";
            data.DoubleDescription = string.Empty;
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Single;
            data.ButtonImageIds = new string[] { OkButton, string.Empty, string.Empty };
            Dlist.Add(data);
        }
        {
            // 「一括受け取り完了（容量オーバー）」
            List<PopupRecord.Data> Dlist = records["Mission"];
            // Mission index 4. This Scroll entry sets UnderScrollText and leaves ScrollText null,
            // unlike Present index 4, which sets ScrollText to string.Empty.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "確認";
            data.SingleDescription = "已取得道具。";
            data.DoubleDescription = string.Empty;
            data.UnderScrollText = "※若因持有數的限制而無法領取，對象物將會送至禮物箱。";
            data.PopupType = PopupTypes.Scroll;
            data.ButtonType = ButtonTypes.Single;
            data.ButtonImageIds = new string[] { OkButton, string.Empty, string.Empty };
            Dlist.Add(data);
        }
        {
            // 「欠損ダイヤあり」
            List<PopupRecord.Data> Dlist = records["GemShop"];
            // GemShop index 0. Both plain descriptions stay null and only the templates are set,
            // so this entry has description text only after formatting. {0} is the gem count and
            // {1} the action; for example, (5, "X") gives '要消耗星寶石5個進行X嗎？'. The ids run Ok then
            // Cancel.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = string.Empty;
            data.SingleDescriptionTemplate = "要消耗星寶石{0}個進行{1}嗎？";
            data.DoubleDescriptionTemplate = "要消耗星寶石{0}個\n進行{1}嗎？";
            data.PopupType = PopupTypes.Medium;
            data.ButtonType = ButtonTypes.Double;
            data.ButtonImageIds = new string[] { OkButton, CancelButton };
            Dlist.Add(data);
        }
        {
            // 「欠損ダイヤ無し」
            List<PopupRecord.Data> Dlist = records["GemShop"];
            // GemShop index 1 has an empty title and an empty description with one button, so it
            // supplies only the size and layout.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = string.Empty;
            data.SingleDescription = string.Empty;
            data.PopupType = PopupTypes.Medium;
            data.ButtonType = ButtonTypes.Single;
            data.ButtonImageIds = new string[] { OkButton };
            Dlist.Add(data);
        }
        {
            // 「確認 失敗 ✕スクロール無し」
            List<PopupRecord.Data> Dlist = records["GemShop"];
            // GemShop index 2 stores the same literal in SingleDescription and
            // SingleDescriptionTemplate, so a reader of either field gets identical text.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "確認";
            data.SingleDescription = "發生錯誤。";
            data.SingleDescriptionTemplate = "發生錯誤。";
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Single;
            data.ButtonImageIds = new string[] { OkButton };
            Dlist.Add(data);
        }
        {
            // 「確認 金銭的理由 ✕スクロール無し」
            List<PopupRecord.Data> Dlist = records["GemShop"];
            // GemShop index 3 sets only a template. {0} names the target and {1} is the required
            // count; for example, ("X", 10) gives 'X所需的星寶石（10個）不足。' followed by the second line.
            // Slot 1 holds BuyStarGemsButton.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "確認";
            data.SingleDescriptionTemplate = "{0}所需的星寶石（{1}個）不足。\r\n要前往商店購入星寶石嗎？";
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Double;
            data.ButtonImageIds = new string[] { CancelButton, BuyStarGemsButton };
            Dlist.Add(data);
        }
        {
            // 「十字OK」
            List<PopupRecord.Data> Dlist = records["GemShop"];
            // GemShop index 4 has the same templates as index 0 but the Cancel-then-Ok order, so
            // the two entries differ only in slot order.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = string.Empty;
            data.SingleDescriptionTemplate = "要消耗星寶石{0}個進行{1}嗎？";
            data.DoubleDescriptionTemplate = "要消耗星寶石{0}個\n進行{1}嗎？";
            data.PopupType = PopupTypes.Medium;
            data.ButtonType = ButtonTypes.Double;
            data.ButtonImageIds = new string[] { CancelButton, OkButton };
            Dlist.Add(data);
        }
        {
            // 「復活確認」
            List<PopupRecord.Data> Dlist = records["GemShop"];
            // GemShop index 5 uses only {0}, the count, inside a three-line template, and
            // SingleDescription stays null.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "復活確認";
            data.SingleDescriptionTemplate = "HP全部回復、CT與連鎖能量表增加至100％。\n要消耗星寶石{0}個交換AP回復藥，\n並直接使用嗎？";
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Double;
            data.ButtonImageIds = new string[] { CancelButton, OkButton };
            Dlist.Add(data);
        }
        {
            // 「申請」
            List<PopupRecord.Data> Dlist = records["Friend"];
            // Friend index 0. The Friend list holds 17 entries, indices 0 to 16, and none of them
            // assigns DoubleDescription, so it is null on all of them. Here slot 0 holds the
            // literal id "28" and slot 1 holds OkButton.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "好友申請確認";
            data.SingleDescription = "要向幫助自己的玩家提出好友申請嗎？";
            data.PopupType = PopupTypes.Medium;
            data.ButtonType = ButtonTypes.Double;
            data.ButtonImageIds = new string[] { "28", OkButton };
            Dlist.Add(data);
        }
        {
            // 「申請成功」
            List<PopupRecord.Data> Dlist = records["Friend"];
            // Friend index 1, a single-button result entry.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "確認";
            data.SingleDescription = "已提出好友申請。";
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Single;
            data.ButtonImageIds = new string[] { OkButton };
            Dlist.Add(data);
        }
        {
            // 「申請失敗(自以下)」
            List<PopupRecord.Data> Dlist = records["Friend"];
            // Friend index 2 and 3 share a title and a single OkButton slot.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "好友申請";
            data.SingleDescription = "好友欄已滿，無法申請。";
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Single;
            data.ButtonImageIds = new string[] { OkButton };
            Dlist.Add(data);
        }
        {
            // 「申請失敗(相手満員)」
            List<PopupRecord.Data> Dlist = records["Friend"];
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "好友申請";
            data.SingleDescription = "對方的好友欄已滿，無法申請。";
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Single;
            data.ButtonImageIds = new string[] { OkButton };
            Dlist.Add(data);
        }
        {
            // 「解除確認」
            List<PopupRecord.Data> Dlist = records["Friend"];
            // The Friend entries at index 4, 6, 8, 10 and 12 each pair CancelButton with a
            // different literal id ("14", "7", "10", "13", "11"), and each is followed by its own
            // single-button result entry.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "確認";
            data.SingleDescription = "要解除好友嗎？";
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Double;
            data.ButtonImageIds = new string[] { CancelButton, "14" };
            Dlist.Add(data);
        }
        {
            // 「解除成功」
            List<PopupRecord.Data> Dlist = records["Friend"];
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "確認";
            data.SingleDescription = "已解除好友。";
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Single;
            data.ButtonImageIds = new string[] { OkButton };
            Dlist.Add(data);
        }
        {
            // 「取消確認」
            List<PopupRecord.Data> Dlist = records["Friend"];
            // Friend index 6, whose second slot holds the literal "7".
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "確認";
            data.SingleDescription = "要取消好友申請嗎？";
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Double;
            data.ButtonImageIds = new string[] { CancelButton, "7" };
            Dlist.Add(data);
        }
        {
            // 「取消成功」
            List<PopupRecord.Data> Dlist = records["Friend"];
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "確認";
            data.SingleDescription = "已取消好友申請。";
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Single;
            data.ButtonImageIds = new string[] { OkButton };
            Dlist.Add(data);
        }
        {
            // 「受諾確認」
            List<PopupRecord.Data> Dlist = records["Friend"];
            // Friend index 8, whose second slot holds the literal "10".
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "確認";
            data.SingleDescription = "要成為對方好友嗎？";
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Double;
            data.ButtonImageIds = new string[] { CancelButton, "10" };
            Dlist.Add(data);
        }
        {
            // 「受諾成功」
            List<PopupRecord.Data> Dlist = records["Friend"];
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "確認";
            data.SingleDescription = "已接受好友申請。";
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Single;
            data.ButtonImageIds = new string[] { OkButton };
            Dlist.Add(data);
        }
        {
            // 「拒否確認」
            List<PopupRecord.Data> Dlist = records["Friend"];
            // Friend index 10, whose second slot holds the literal "13".
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "確認";
            data.SingleDescription = "要拒絕成為對方好友嗎？";
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Double;
            data.ButtonImageIds = new string[] { CancelButton, "13" };
            Dlist.Add(data);
        }
        {
            // 「拒否成功」
            List<PopupRecord.Data> Dlist = records["Friend"];
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "確認";
            data.SingleDescription = "已拒絕好友申請。";
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Single;
            data.ButtonImageIds = new string[] { OkButton };
            Dlist.Add(data);
        }
        {
            // 「申請確認」
            List<PopupRecord.Data> Dlist = records["Friend"];
            // Friend index 12, whose second slot holds the literal "11".
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "確認";
            data.SingleDescription = "要提出好友申請嗎？";
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Double;
            data.ButtonImageIds = new string[] { CancelButton, "11" };
            Dlist.Add(data);
        }
        {
            // 「申請成功（転生在り）」
            List<PopupRecord.Data> Dlist = records["Friend"];
            // Friend index 13 has the same title and text as index 1 but is a separate entry at
            // its own position.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "確認";
            data.SingleDescription = "已提出好友申請。";
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Single;
            data.ButtonImageIds = new string[] { OkButton };
            Dlist.Add(data);
        }
        {
            // 「承諾（満員）」
            List<PopupRecord.Data> Dlist = records["Friend"];
            // Friend index 14 and 15 are single-button notices that differ only in text.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "確認";
            data.SingleDescription = "好友數已達上限。";
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Single;
            data.ButtonImageIds = new string[] { OkButton };
            Dlist.Add(data);
        }
        {
            // 「承諾（転生在り相手満員）」
            List<PopupRecord.Data> Dlist = records["Friend"];
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "確認";
            data.SingleDescription = "對方的好友數已達上限。";
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Single;
            data.ButtonImageIds = new string[] { OkButton };
            Dlist.Add(data);
        }
        {
            // 「Not_Exist_Id_ERROR（内部エラー）転生在り」
            List<PopupRecord.Data> Dlist = records["Friend"];
            // Friend index 16, the last Friend entry, a single-button notice whose text spans two
            // lines.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "確認";
            data.SingleDescription = "發生錯誤。\n請稍後再試。";
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Single;
            data.ButtonImageIds = new string[] { OkButton };
            Dlist.Add(data);
        }
        {
            // 「ダイヤ不足確認」
            List<PopupRecord.Data> Dlist = records["Gacha"];
            // Gacha index 0 sets only a template, with {0} the required count; for example, 30
            // gives '所需星寶石（30個）不足。' followed by the second line. The buttons are CancelButton then
            // BuyStarGemsButton.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "確認";
            data.SingleDescriptionTemplate = "所需星寶石（{0}個）不足。\r\n要前往商店購入星寶石嗎？";
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Double;
            data.ButtonImageIds = new string[] { CancelButton, BuyStarGemsButton };
            Dlist.Add(data);
        }
        {
            // 「交換コスト不足確認」
            List<PopupRecord.Data> Dlist = records["Gacha"];
            // Gacha index 1 uses two placeholders; for example, ("X", 30) gives '所需X（30）不足。'. It
            // is a Single layout with one OkButton slot.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "確認";
            data.SingleDescriptionTemplate = "所需{0}（{1}）不足。";
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Single;
            data.ButtonImageIds = new string[] { OkButton };
            Dlist.Add(data);
        }
        {
            // 「交換開催確認NG」
            List<PopupRecord.Data> Dlist = records["Gacha"];
            // Gacha index 2 has fixed text and the same CancelButton and BuyStarGemsButton pair as
            // index 0, in a Double layout.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "確認";
            data.SingleDescription = "發生錯誤。";
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Double;
            data.ButtonImageIds = new string[] { CancelButton, BuyStarGemsButton };
            Dlist.Add(data);
        }
        {
            // 「交換 詳細入手結果NG」
            List<PopupRecord.Data> Dlist = records["Gacha"];
            // Gacha index 3 and 4 are single-button notices.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "確認";
            data.SingleDescription = "發生錯誤。";
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Single;
            data.ButtonImageIds = new string[] { OkButton };
            Dlist.Add(data);
        }
        {
            // 「交換 詳細入手結果 受け取りNG」
            List<PopupRecord.Data> Dlist = records["Gacha"];
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "確認";
            data.SingleDescription = "持有欄已滿，已送至禮物箱。";
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Single;
            data.ButtonImageIds = new string[] { OkButton };
            Dlist.Add(data);
        }
        {
            // 「交換 詳細入手結果 受け取りOK（個数制限有り）」
            List<PopupRecord.Data> Dlist = records["Gacha"];
            // Gacha index 5 is Scroll with a three-slot array padded with empty strings. Index 6
            // below is also Scroll but has one slot and leaves DoubleDescription null.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "確認";
            data.SingleDescription = "附贈品已領取。";
            data.DoubleDescription = string.Empty;
            data.PopupType = PopupTypes.Scroll;
            data.ButtonType = ButtonTypes.Single;
            data.ButtonImageIds = new string[] { OkButton, string.Empty, string.Empty };
            Dlist.Add(data);
        }
        {
            // 「交換 詳細入手結果 受け取りOK（個数制限有り）スキル付属」
            List<PopupRecord.Data> Dlist = records["Gacha"];
            // Gacha index 6. This Scroll entry sets neither ScrollText nor UnderScrollText, so
            // both stay null.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "技能詳細確認";
            data.SingleDescription = "下列技能已領取。";
            data.PopupType = PopupTypes.Scroll;
            data.ButtonType = ButtonTypes.Single;
            data.ButtonImageIds = new string[] { OkButton };
            Dlist.Add(data);
        }
        {
            // 「キャラ交換キャラ確認」
            List<PopupRecord.Data> Dlist = records["Gacha"];
            // Gacha index 7, a Medium two-button entry; index 8 follows as a single-button entry.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "交換確認";
            data.SingleDescription = "要交換以下角色嗎？";
            data.PopupType = PopupTypes.Medium;
            data.ButtonType = ButtonTypes.Double;
            data.ButtonImageIds = new string[] { CancelButton, OkButton };
            Dlist.Add(data);
        }
        {
            // 「キャラ交換受取OK(個数制限有り)」
            List<PopupRecord.Data> Dlist = records["Gacha"];
            // Gacha index 8, the last Gacha entry, so the Gacha list holds nine entries. The
            // notice line is folded into SingleDescription.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "交換完成";
            data.SingleDescription = "已取得道具。\n※若因持有數的限制而無法領取，對象物將會送至禮物箱。";
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Single;
            data.ButtonImageIds = new string[] { OkButton };
            Dlist.Add(data);
        }
        {
            // 「イベント交換 交換開催確認NG」
            List<PopupRecord.Data> Dlist = records["EventExchange"];
            // EventExchange index 0 stores identical plain and template text.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "確認";
            data.SingleDescription = "發生錯誤。";
            data.SingleDescriptionTemplate = "發生錯誤。";
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Single;
            data.ButtonImageIds = new string[] { OkButton };
            Dlist.Add(data);
        }
        {
            // 「イベント交換 詳細入手結果 受け取りOK（個数制限有り）」
            List<PopupRecord.Data> Dlist = records["EventExchange"];
            // EventExchange index 1 is a Small single-button entry with the notice folded into
            // SingleDescription rather than UnderScrollText.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "確認";
            data.SingleDescription = "已取得道具。\n※若因持有數的限制而無法領取，對象物將會送至禮物箱。";
            data.DoubleDescription = string.Empty;
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Single;
            data.ButtonImageIds = new string[] { OkButton };
            Dlist.Add(data);
        }
        {
            // 「報酬受け取り 受け取りOK（個数制限有り）」
            List<PopupRecord.Data> Dlist = records["RewardReceive"];
            // RewardReceive index 0 is Small with the notice inside SingleDescription. Index 1
            // below is the Scroll variant that moves the notice to UnderScrollText.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "確認";
            data.SingleDescription = "已取得道具。\n※若因持有數的限制而無法領取，對象物將會送至禮物箱。";
            data.DoubleDescription = string.Empty;
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Single;
            data.ButtonImageIds = new string[] { OkButton };
            Dlist.Add(data);
        }
        {
            // 「報酬受け取り ステージ達成報酬OK（個数制限有り/合計100超過）」
            List<PopupRecord.Data> Dlist = records["RewardReceive"];
            // RewardReceive index 1: a Scroll entry with UnderScrollText set and a single OkButton
            // slot.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "確認";
            data.SingleDescription = "已取得道具。";
            data.DoubleDescription = string.Empty;
            data.UnderScrollText = "※若因持有數的限制而無法領取，對象物將會送至禮物箱。";
            data.PopupType = PopupTypes.Scroll;
            data.ButtonType = ButtonTypes.Single;
            data.ButtonImageIds = new string[] { OkButton };
            Dlist.Add(data);
        }
        {
            // 「報酬受け取り　ステージ達成報酬NG1（対象一覧なし）」
            List<PopupRecord.Data> Dlist = records["RewardReceive"];
            // RewardReceive index 2 and 3 are single-button notices.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "確認";
            data.SingleDescription = "無可領取的報酬。";
            data.DoubleDescription = string.Empty;
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Single;
            data.ButtonImageIds = new string[] { OkButton };
            Dlist.Add(data);
        }
        {
            // 「報酬受け取り ステージ達成報酬NG2（星不足）」
            List<PopupRecord.Data> Dlist = records["RewardReceive"];
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "確認";
            data.SingleDescription = "未符合可領取條件，故無法領取。";
            data.DoubleDescription = string.Empty;
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Single;
            data.ButtonImageIds = new string[] { OkButton };
            Dlist.Add(data);
        }
        {
            // 「クエスト挑戦確認!所持禁忌書不足」
            List<PopupRecord.Data> Dlist = records["Quest"];
            // Quest index 0. The Quest list holds eight entries, indices 0 to 7.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "道具確認";
            data.SingleDescription = "所需道具不足。";
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Single;
            data.ButtonImageIds = new string[] { OkButton };
            Dlist.Add(data);
        }
        {
            // 「クリア報酬」
            List<PopupRecord.Data> Dlist = records["Quest"];
            // Quest index 1 sets only a template. {0} comes before the 'x' and {1} after it, so
            // ("X", 2) gives '已獲得Xx2。'.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "破關報酬";
            data.SingleDescriptionTemplate = "已獲得{0}x{1}。";
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Single;
            data.ButtonImageIds = new string[] { OkButton };
            Dlist.Add(data);
        }
        {
            // 「会話スキップ確認」
            List<PopupRecord.Data> Dlist = records["Quest"];
            // Quest index 2. The text has an empty line, produced by two consecutive \n, and the
            // buttons run Cancel then Ok.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "確認";
            data.SingleDescription = "要跳過對話嗎？\n\n※ 將Menu裡的自動跳過設定成ON後，\n確認畫面就不會再顯示。";
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Double;
            data.ButtonImageIds = new string[] { CancelButton, OkButton };
            Dlist.Add(data);
        }
        {
            // 「ユニゾン予選不可」
            List<PopupRecord.Data> Dlist = records["Quest"];
            // Quest index 3 and 4 are single-button notices; the text of index 4 spans two lines.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "確認";
            data.SingleDescription = "目前正在參加其他團戰戰鬥，故無法參加。";
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Single;
            data.ButtonImageIds = new string[] { OkButton };
            Dlist.Add(data);
        }
        {
            // 「ユニゾンボス召喚不可」
            List<PopupRecord.Data> Dlist = records["Quest"];
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "確認";
            data.SingleDescription = "目前正在參加其他團戰戰鬥\n故無法召喚團戰BOSS。";
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Single;
            data.ButtonImageIds = new string[] { OkButton };
            Dlist.Add(data);
        }
        {
            // 「ユニゾン出撃不可」
            List<PopupRecord.Data> Dlist = records["Quest"];
            // Quest index 5 sets only DoubleDescription, so SingleDescription stays null. Both
            // slots hold literal ids, "21" and "31", and neither named constant is used.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "確認";
            data.DoubleDescription = "未符合編成條件，故無法出撃。";
            data.PopupType = PopupTypes.Medium;
            data.ButtonType = ButtonTypes.Double;
            data.ButtonImageIds = new string[] { "21", "31" };
            Dlist.Add(data);
        }
        {
            // 「ユニゾン終了後挑戦不可」
            List<PopupRecord.Data> Dlist = records["Quest"];
            // Quest index 6, a single-button notice.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "確認";
            data.SingleDescription = "該團戰戰鬥已結束，故無法參加。";
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Single;
            data.ButtonImageIds = new string[] { OkButton };
            Dlist.Add(data);
        }
        {
            // 「ユニゾン参加人数上限時チャレンジ不可」
            List<PopupRecord.Data> Dlist = records["Quest"];
            // Quest index 7, the last Quest entry.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "確認";
            data.SingleDescription = "參加人數已達上限，故無法參加。";
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Single;
            data.ButtonImageIds = new string[] { OkButton };
            Dlist.Add(data);
        }
        {
            // 「専用クリア報酬の受け取り」
            List<PopupRecord.Data> Dlist = records["Episode"];
            // The Episode list holds only this entry, at index 0.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "插曲破關報酬";
            data.SingleDescription = "已取得道具。";
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Single;
            data.ButtonImageIds = new string[] { OkButton };
            Dlist.Add(data);
        }
        {
            // 「勝利時報酬」
            List<PopupRecord.Data> Dlist = records["Unison"];
            // Unison index 0. The plain SingleDescription also contains the {0} placeholder, so
            // that field holds the braces as literal characters unless it is formatted too.
            // Formatting the template with 120 gives '...點數120點。'.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "聯合BOSS戰勝報酬";
            data.SingleDescription = "戰勝聯合BOSS。\n已獲得破關報酬點數{0}點。";
            data.SingleDescriptionTemplate = "戰勝聯合BOSS。\n已獲得破關報酬點數{0}點。";
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Single;
            data.ButtonImageIds = new string[] { OkButton };
            Dlist.Add(data);
        }
        {
            // 「タイムオーバーOK」
            List<PopupRecord.Data> Dlist = records["Unison"];
            // Unison index 1 and 2 share a title and set SingleDescriptionTemplate to string.Empty
            // rather than null, so the template is non-null but holds no text.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "時間超過";
            data.SingleDescription = "超過限制時間。\n聯合BOSS已消失。";
            data.SingleDescriptionTemplate = string.Empty;
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Single;
            data.ButtonImageIds = new string[] { OkButton };
            Dlist.Add(data);
        }
        {
            // 「メイン部屋上限時確認」
            List<PopupRecord.Data> Dlist = records["Unison"];
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "時間超過";
            data.SingleDescription = "聯合BOSS\n的限制時間已到，對象BOSS已消失。";
            data.SingleDescriptionTemplate = string.Empty;
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Single;
            data.ButtonImageIds = new string[] { OkButton };
            Dlist.Add(data);
        }
        {
            // 「退出確認」
            List<PopupRecord.Data> Dlist = records["Unison"];
            // Unison index 3, the only two-button Unison entry, in the Cancel-then-Ok order.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "確認";
            data.SingleDescription = "確定退出嗎？\n退出後可能無法進入相同房間。";
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Double;
            data.ButtonImageIds = new string[] { CancelButton, OkButton };
            Dlist.Add(data);
        }
        {
            // 「解除公表時変更確認」
            List<PopupRecord.Data> Dlist = records["Organization"];
            // Organization index 0 is a two-button entry, and index 1 to 5 are single-button
            // notices.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "確認";
            data.SingleDescription = "要卸除裝備、技能嗎？";
            data.DoubleDescription = string.Empty;
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Double;
            data.ButtonImageIds = new string[] { CancelButton, OkButton };
            Dlist.Add(data);
        }
        {
            // 「固定スキルを解除したら閉じる」
            List<PopupRecord.Data> Dlist = records["Organization"];
            // Organization index 1 and 2 are single-button notices that differ only in text.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "確認";
            data.SingleDescription = "無法變更固有技能。";
            data.DoubleDescription = string.Empty;
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Single;
            data.ButtonImageIds = new string[] { OkButton };
            Dlist.Add(data);
        }
        {
            // 「武器スキルを解除したら閉じる」
            List<PopupRecord.Data> Dlist = records["Organization"];
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "確認";
            data.SingleDescription = "武器技能無法變更。";
            data.DoubleDescription = string.Empty;
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Single;
            data.ButtonImageIds = new string[] { OkButton };
            Dlist.Add(data);
        }
        {
            // 「編成セット保存結果OK」
            List<PopupRecord.Data> Dlist = records["Organization"];
            // Organization index 3 to 5 share one title and one single-button shape.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "編組保存";
            data.SingleDescription = "已覆蓋。";
            data.DoubleDescription = string.Empty;
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Single;
            data.ButtonImageIds = new string[] { OkButton };
            Dlist.Add(data);
        }
        {
            // 「編成セット呼び出し結果OK」
            List<PopupRecord.Data> Dlist = records["Organization"];
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "編組保存";
            data.SingleDescription = "已叫出編組保存。";
            data.DoubleDescription = string.Empty;
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Single;
            data.ButtonImageIds = new string[] { OkButton };
            Dlist.Add(data);
        }
        {
            // 「編成セット呼び出し結果NG」
            List<PopupRecord.Data> Dlist = records["Organization"];
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "編組保存";
            data.SingleDescription = "無可叫出的編組保存。";
            data.DoubleDescription = string.Empty;
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Single;
            data.ButtonImageIds = new string[] { OkButton };
            Dlist.Add(data);
        }
        {
            // 「挑戦確認」
            List<PopupRecord.Data> Dlist = records["Tower"];
            // Tower index 0. The Tower list holds four single-button entries.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "確認";
            data.SingleDescription = "戰鬥票券不足。請等待票券回復。";
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Single;
            data.ButtonImageIds = new string[] { OkButton };
            Dlist.Add(data);
        }
        {
            // 「更新制限」
            List<PopupRecord.Data> Dlist = records["Tower"];
            // Tower index 1, a single-button notice.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "確認";
            data.SingleDescription = "1小時可更新1次。";
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Single;
            data.ButtonImageIds = new string[] { OkButton };
            Dlist.Add(data);
        }
        {
            // 「報酬受け取り」
            List<PopupRecord.Data> Dlist = records["Tower"];
            // Tower index 2 keeps the notice in SingleDescription and is Small rather than Scroll.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "確認";
            data.SingleDescription = "已取得道具。\n※若因持有數的限制而無法領取，對象物將會送至禮物箱。";
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Single;
            data.ButtonImageIds = new string[] { OkButton };
            Dlist.Add(data);
        }
        {
            // 「交換 コスト不足」
            List<PopupRecord.Data> Dlist = records["Tower"];
            // Tower index 3, the last Tower entry.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "確認";
            data.SingleDescription = "所持戰鬥票券不足。";
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Single;
            data.ButtonImageIds = new string[] { OkButton };
            Dlist.Add(data);
        }
        {
            // 「購入ゴールド不足」
            List<PopupRecord.Data> Dlist = records["Market"];
            // Market index 0, a single-button notice with DoubleDescription set to string.Empty.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "購入確認";
            data.SingleDescription = "黃金不足，無法購入。";
            data.DoubleDescription = string.Empty;
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Single;
            data.ButtonImageIds = new string[] { OkButton };
            Dlist.Add(data);
        }
        {
            // 「欠損ダイヤ有り NG」
            List<PopupRecord.Data> Dlist = records["Market"];
            // Market index 1 sets only a template, with {0} the count; for example, 2 gives
            // '更新所需星寶石（2個）不足。' followed by the second line.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "確認";
            data.SingleDescriptionTemplate = "更新所需星寶石（{0}個）不足。\r\n要前往商店購入星寶石嗎？";
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Double;
            // Slot 1 uses the literal "3", which equals BuyStarGemsButton now, but it does not
            // follow a change to that constant.
            data.ButtonImageIds = new string[] { CancelButton, "3" };
            Dlist.Add(data);
        }
        {
            // 「欠損ダイヤ有り OK」
            List<PopupRecord.Data> Dlist = records["Market"];
            // Market index 2 writes the count into both texts as the digit 2 with no placeholder,
            // so formatting the template with any arguments leaves that number as written.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "確認";
            data.SingleDescription = "要消耗星寶石2個更新一覽嗎？";
            data.SingleDescriptionTemplate = "要消耗星寶石2個更新一覽嗎？";
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Double;
            data.ButtonImageIds = new string[] { CancelButton, OkButton };
            Dlist.Add(data);
        }
        {
            // 「交換確認」
            List<PopupRecord.Data> Dlist = records["Market"];
            // Market index 3 is Scroll with a Double layout, the literal "5" in slot 1 and a
            // padded third slot. DoubleDescription holds the same {0} text as the template;
            // formatting the template with 500 gives '500黃金' on the first line.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "確認";
            data.SingleDescription = string.Empty;
            data.DoubleDescriptionTemplate = "{0}黃金\n要交換以下物品嗎？";
            data.DoubleDescription = "{0}黃金\n要交換以下物品嗎？";
            data.PopupType = PopupTypes.Scroll;
            data.ButtonType = ButtonTypes.Double;
            data.ButtonImageIds = new string[] { CancelButton, "5", string.Empty };
            Dlist.Add(data);
        }
        {
            // 「報酬受け取り」
            List<PopupRecord.Data> Dlist = records["Academy"];
            // Academy index 0 keeps the notice in SingleDescription, a Small single-button entry.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "確認";
            data.SingleDescription = "已取得道具。\n※若因持有數的限制而無法領取，對象物將會送至禮物箱。";
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Single;
            data.ButtonImageIds = new string[] { OkButton };
            Dlist.Add(data);
        }
        {
            // 「破関報酬」
            List<PopupRecord.Data> Dlist = records["Academy"];
            // Academy index 1 is Scroll with a Double layout: OkButton, the literal "35" and an
            // empty third slot.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "破關報酬";
            data.SingleDescription = "已領取以下報酬。";
            data.DoubleDescription = string.Empty;
            data.PopupType = PopupTypes.Scroll;
            data.ButtonType = ButtonTypes.Double;
            data.ButtonImageIds = new string[] { OkButton, "35", string.Empty };
            Dlist.Add(data);
        }
        {
            // 「編成セットOK」
            List<PopupRecord.Data> Dlist = records["Academy"];
            // Academy index 2 puts the literal "31" first and CancelButton second, the reverse of
            // the usual Cancel-first order. Its plain and template texts are identical.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "編組確認";
            data.SingleDescription = "要編組因轉蛋而成為同伴的\r\n童話角色嗎？";
            data.SingleDescriptionTemplate = "要編組因轉蛋而成為同伴的\r\n童話角色嗎？";
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Double;
            data.ButtonImageIds = new string[] { "31", CancelButton };
            Dlist.Add(data);
        }
        {
            // 「勲章設定」
            List<PopupRecord.Data> Dlist = records["ItemList"];
            // The ItemList list holds only this Medium single-button entry.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "確認";
            data.SingleDescription = "勳章已設定。";
            data.DoubleDescription = string.Empty;
            data.PopupType = PopupTypes.Medium;
            data.ButtonType = ButtonTypes.Single;
            data.ButtonImageIds = new string[] { OkButton };
            Dlist.Add(data);
        }
        {
            // 「対象ユニゾンが終了しているOK」
            List<PopupRecord.Data> Dlist = records["Raid"];
            // Raid index 0. The Raid list holds four entries, each with identical plain and
            // template text.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "確認";
            data.SingleDescription = "在參加的團戰戰鬥中獲勝。\n前往戰鬥結果畫面。";
            data.SingleDescriptionTemplate = "在參加的團戰戰鬥中獲勝。\n前往戰鬥結果畫面。";
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Single;
            data.ButtonImageIds = new string[] { OkButton };
            Dlist.Add(data);
        }
        {
            // 「対象ユニゾンが終了しているOK」
            List<PopupRecord.Data> Dlist = records["Raid"];
            // Raid index 1, a single-button notice.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "確認";
            data.SingleDescription = "在參加的團戰戰鬥中敗北。";
            data.SingleDescriptionTemplate = "在參加的團戰戰鬥中敗北。";
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Single;
            data.ButtonImageIds = new string[] { OkButton };
            Dlist.Add(data);
        }
        {
            // 「戦闘中のユニゾンがあるOK」
            List<PopupRecord.Data> Dlist = records["Raid"];
            // Raid index 2, the only two-button Raid entry.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "確認";
            data.SingleDescription = "要回到參加的團戰戰鬥中嗎？";
            data.SingleDescriptionTemplate = "要回到參加的團戰戰鬥中嗎？";
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Double;
            data.ButtonImageIds = new string[] { CancelButton, OkButton };
            Dlist.Add(data);
        }
        {
            // 「ステージ未解放の場合」
            List<PopupRecord.Data> Dlist = records["Raid"];
            // Raid index 3, the last Raid entry.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "確認";
            data.SingleDescription = "關卡未解放故無法救援。";
            data.SingleDescriptionTemplate = "關卡未解放故無法救援。";
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Single;
            data.ButtonImageIds = new string[] { OkButton };
            Dlist.Add(data);
        }
        {
            // 「救援要請確認」
            List<PopupRecord.Data> Dlist = records["Relief"];
            // The Relief list holds only this Medium two-button entry, with matching plain and
            // template text.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "確認";
            data.SingleDescription = "要呼叫救援嗎？";
            data.SingleDescriptionTemplate = "要呼叫救援嗎？";
            data.PopupType = PopupTypes.Medium;
            data.ButtonType = ButtonTypes.Double;
            data.ButtonImageIds = new string[] { CancelButton, OkButton };
            Dlist.Add(data);
        }
        {
            // 「序号P時 入力」
            List<PopupRecord.Data> Dlist = records["SerialCode"];
            // SerialCode index 0. Index 1 is the Scroll result with UnderScrollText, and index 2
            // is a single-button notice.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "請輸入序號";
            data.SingleDescription = "請輸入序號。";
            data.DoubleDescription = string.Empty;
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Single;
            data.ButtonImageIds = new string[] { OkButton };
            Dlist.Add(data);
        }
        {
            // 「報酬確認」
            List<PopupRecord.Data> Dlist = records["SerialCode"];
            // SerialCode index 1, a Scroll entry with UnderScrollText set and one OkButton slot.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "確認";
            data.SingleDescription = "已取得道具。";
            data.DoubleDescription = string.Empty;
            data.UnderScrollText = "※若因持有數的限制而無法領取，對象物將會送至禮物箱。";
            data.PopupType = PopupTypes.Scroll;
            data.ButtonType = ButtonTypes.Single;
            data.ButtonImageIds = new string[] { OkButton };
            Dlist.Add(data);
        }
        {
            // 「シリアルコードエラー」
            List<PopupRecord.Data> Dlist = records["SerialCode"];
            // SerialCode index 2. Its text spans two lines.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "確認";
            data.SingleDescription = "序號錯誤、\n又或是該序號已被使用。";
            data.DoubleDescription = string.Empty;
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Single;
            data.ButtonImageIds = new string[] { OkButton };
            Dlist.Add(data);
        }
        {
            // 「投票確認」
            List<PopupRecord.Data> Dlist = records["Vote"];
            // The Vote list holds only this single-button entry.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "確認";
            data.SingleDescription = "已完成投票。";
            data.DoubleDescription = string.Empty;
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Single;
            data.ButtonImageIds = new string[] { OkButton };
            Dlist.Add(data);
        }
        {
            // 「注意文言ポップアップ」
            List<PopupRecord.Data> Dlist = records["Collaboration"];
            // The Collaboration list holds one entry whose descriptions are both string.Empty, so
            // the title is the only text this record supplies.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "注意事項";
            data.SingleDescription = string.Empty;
            data.DoubleDescription = string.Empty;
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Single;
            data.ButtonImageIds = new string[] { OkButton };
            Dlist.Add(data);
        }
        {
            // 「サイコロ確認」
            List<PopupRecord.Data> Dlist = records["Sugoroku"];
            // Sugoroku index 0 is Medium with empty descriptions. Index 1 sets SingleDescription
            // and DoubleDescription to the same text.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "確認";
            data.SingleDescription = string.Empty;
            data.DoubleDescription = string.Empty;
            data.PopupType = PopupTypes.Medium;
            data.ButtonType = ButtonTypes.Single;
            data.ButtonImageIds = new string[] { OkButton };
            Dlist.Add(data);
        }
        {
            // 「サイコロNG」
            List<PopupRecord.Data> Dlist = records["Sugoroku"];
            // Sugoroku index 1, two buttons in the Cancel-then-Ok order.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "確認";
            data.SingleDescription = "未持有骰子。要購入骰子嗎？";
            data.DoubleDescription = "未持有骰子。要購入骰子嗎？";
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Double;
            data.ButtonImageIds = new string[] { CancelButton, OkButton };
            Dlist.Add(data);
        }
        {
            // 「通信エラー」
            List<PopupRecord.Data> Dlist = records["Error"];
            // Error index 0. The Error list holds three entries, all Small with one OkButton slot
            // and identical plain and template text. Their label comments are the same, so only
            // their index tells them apart.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "確認";
            data.SingleDescription = "發生錯誤。";
            data.SingleDescriptionTemplate = "發生錯誤。";
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Single;
            data.ButtonImageIds = new string[] { OkButton };
            Dlist.Add(data);
        }
        {
            // 「通信エラー」
            List<PopupRecord.Data> Dlist = records["Error"];
            // Error index 1.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "確認";
            data.SingleDescription = "無法參加戰鬥。";
            data.SingleDescriptionTemplate = "無法參加戰鬥。";
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Single;
            data.ButtonImageIds = new string[] { OkButton };
            Dlist.Add(data);
        }
        {
            // 「通信エラー」
            List<PopupRecord.Data> Dlist = records["Error"];
            // Error index 2 is the last block Awake runs, so once it is added every category list
            // is complete.
            PopupRecord.Data data = new PopupRecord.Data();
            data.Title = "確認";
            data.SingleDescription = "發生網路錯誤。\n請從參加中的分頁再度參加。";
            data.SingleDescriptionTemplate = "發生網路錯誤。\n請從參加中的分頁再度參加。";
            data.PopupType = PopupTypes.Small;
            data.ButtonType = ButtonTypes.Single;
            data.ButtonImageIds = new string[] { OkButton };
            Dlist.Add(data);
        }
    }
}
