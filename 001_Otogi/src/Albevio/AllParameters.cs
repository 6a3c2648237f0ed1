/*
 * Fills the top-right status panel with the player's AP, BP and DP counters, five capped
 * possession counts, and gem and gold totals, and wires the shop buttons. Awake and
 * RefreshPossession read the user snapshot from GlobalDataManager.Instance.Atom.Value. The
 * Initialized* methods rebuild the PointData objects and start at most one countdown coroutine per
 * counter. Each countdown ticks once a second and adds a point whenever its interval runs out. The
 * Update* methods apply deltas locally without rereading the snapshot. The shop dialogs are given
 * RefreshPossession as their callback, which rereads everything.
 */
using System;
using Otogi;
using System.Collections;
using Albevio.ApiClients;
using Otogi.ApiClients;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Albevio
{
    /// <summary>
    /// 從右上角獲得所有面板資訊
    ///  AP,BP (,DP) Possession, Coin...
    /// </summary>
    public class AllParameters : MonoBehaviour
    {
        /// <summary>
        /// Pairs a held count with its cap and the Text that shows them; Current is long while Max
        /// is int, so comparisons between them widen Max.
        /// </summary>
        [Serializable]
        public class PossessionData
        {
            /// <summary>
            /// 玩家所有的數量
            /// </summary>
            public long Current
            {
                get => current;
                set
                {
                    current = value;
                    // The value is stored even when negative; the error log is the only reaction,
                    // so a caller that subtracts past zero still sees the negative count.
                    if (Current < 0)
                    {
                        Debug.LogError($"Current的數值被設定為 0 未滿({current})。");
                    }
                }
            }

            /// <summary>
            /// 可擁有的最大數量
            /// </summary>
            public int Max
            {
                get => max;
                set => max = value;
            }

            public Text Display;

            private int max;
            private long current;

            /// <summary>
            /// 刷新Display
            /// </summary>
            public void SetDisplay()
            {
                // Without a Display the counts are still kept up to date; only the text refresh is
                // skipped.
                if (Display == null)
                {
                    return;
                }
                // Shows "current/max", for example 12/100; gem and gold do not use this and write
                // a bare number instead.
                Display.text = $"{current}/{max}";
            }
        }

        /// <summary>
        /// Holder for one recovering counter; CurrentPoint may exceed MaxPoint, which the BP and DP
        /// code shows as a "+n" overflow.
        /// </summary>
        [Serializable]
        public class PointData
        {
            /// <summary>
            /// 當前點數
            /// </summary>
            public int CurrentPoint { get; set; }

            /// <summary>
            /// 最大點數
            /// </summary>
            public int MaxPoint { get; set; }
        }

        /// <summary>
        /// 顯示DP
        /// </summary>
        public bool ShowDP { get; set; }

        /// <summary>
        /// 是否需要刷新(SNS登入檢查用)
        /// </summary>
        public bool IsUpdated { get; private set; }

        #region AP

        [Header("AP")]
        [SerializeField]
        private Text apTimer;
        [SerializeField]
        private Image apGageBar;
        [SerializeField]
        private Text apGageValue;

        #endregion

        #region BP

        [Header("BP")]
        [SerializeField]
        private Text bpTimer;
        [SerializeField]
        private Text bpOverPoint;
        /// <summary>
        /// One image per BP slot; the first CurrentPoint images are lit, and the countdown lights
        /// the image at index CurrentPoint, so the array needs more entries than the highest count
        /// it will reach.
        /// </summary>
        [SerializeField]
        private Image[] bpPoints;

        #endregion

        #region DP

        [Header("DP")]
        [SerializeField]
        private GameObject dpParentObject;
        [SerializeField]
        private Text dpTimer;
        [SerializeField]
        private Text dpOverPoint;
        /// <summary>
        /// Besides holding the DP slot images, this array's reference identity is how PointsOf and
        /// PointsTimeCounter tell the DP countdown from the BP one, so it must not be the same
        /// array as bpPoints.
        /// </summary>
        [SerializeField]
        private Image[] dpPoints;
        [SerializeField]
        private Image dpGageBar;
        [SerializeField]
        private Text dpGageValue;

        #endregion

        #region Possession

        [Header("Possession")]
        [SerializeField]
        private PossessionData monsterPossession;
        [SerializeField]
        private PossessionData spiritPossession;
        [SerializeField]
        private PossessionData skillPossession;
        [SerializeField]
        private PossessionData weaponPossession;
        [SerializeField]
        private PossessionData accessoryPossession;
        [SerializeField]
        private PossessionData gemPossession;
        [SerializeField]
        private PossessionData goldPossession;

        #endregion

        #region BuyButton

        [Header("Buy")]
        [SerializeField]
        private Button apBuy;
        [SerializeField]
        private Button bpBuy;
        [SerializeField]
        private Button dpBuy;
        [SerializeField]
        private Button gemBuy;

        #endregion

        /// <summary>
        /// AP數據
        /// </summary>
        private PointData apData;

        /// <summary>
        /// BP數據
        /// </summary>
        private PointData pointData;

        /// <summary>
        /// DP數據
        /// </summary>
        private PointData dpData;

        /// <summary>
        /// AP計時CoRoutine
        /// </summary>
        private IEnumerator apTimerCoroutine;

        /// <summary>
        /// BP計時CoRoutine
        /// </summary>
        private IEnumerator bpTimerCoroutine;

        /// <summary>
        /// DP計時CoRoutine
        /// </summary>
        private IEnumerator dpTimerCoroutine;

        /// <summary>
        /// Builds every counter from the user snapshot once; InitializedDP here hides the DP panel
        /// unless ShowDP was already true when Awake ran.
        /// </summary>
        private void Awake()
        {
            InitializedAP();
            InitializedBP();
            InitializedDP();
            InitializedPossession();
            InitializedBuy();
        }

        /// <summary>
        /// 更新Monster持有量
        /// </summary>
        /// <param name="currentAdd"></param>
        /// <param name="maxAdd"></param>
        public void UpdateMonsterPossession(int currentAdd, int maxAdd = 0)
        {
            UpdatePossession(monsterPossession, currentAdd, maxAdd);
        }

        /// <summary>
        /// 更新Spirit持有量
        /// </summary>
        /// <param name="currentAdd"></param>
        /// <param name="maxAdd"></param>
        public void UpdateSpiritPossession(int currentAdd, int maxAdd = 0)
        {
            UpdatePossession(spiritPossession, currentAdd, maxAdd);
        }

        /// <summary>
        /// 更新Skill持有量
        /// </summary>
        /// <param name="currentAdd"></param>
        /// <param name="maxAdd"></param>
        public void UpdateSkillPossession(int currentAdd, int maxAdd = 0)
        {
            UpdatePossession(skillPossession, currentAdd, maxAdd);
        }

        /// <summary>
        /// 更新Weapon持有量
        /// </summary>
        /// <param name="currentAdd"></param>
        /// <param name="maxAdd"></param>
        public void UpdateWeaponPossession(int currentAdd, int maxAdd = 0)
        {
            UpdatePossession(weaponPossession, currentAdd, maxAdd);
        }

        /// <summary>
        /// 更新Accessory持有量
        /// </summary>
        /// <param name="currentAdd"></param>
        /// <param name="maxAdd"></param>
        public void UpdateAccessoryPossession(int currentAdd, int maxAdd = 0)
        {
            UpdatePossession(accessoryPossession, currentAdd, maxAdd);
        }

        /// <summary>
        /// 更新Gem持有量
        /// </summary>
        /// <param name="currentAdd"></param>
        /// <param name="maxAdd"></param>
        public void UpdateGemPossession(int currentAdd, int maxAdd = 0)
        {
            // Gem skips the cap and the "current/max" format: the delta is added with no limit and
            // the bare total is shown.
            IsUpdated = true;
            gemPossession.Current += currentAdd;
            gemPossession.Display.text = gemPossession.Current.ToString();
        }

        /// <summary>
        /// 更新Gold持有量
        /// </summary>
        /// <param name="currentAdd"></param>
        /// <param name="maxAdd"></param>
        public void UpdateGoldPossession(int currentAdd, int maxAdd = 0)
        {
            // Like gem, gold is uncapped and shown as a single number.
            IsUpdated = true;
            goldPossession.Current += currentAdd;
            goldPossession.Display.text = goldPossession.Current.ToString();
        }

        /// <summary>
        /// 更新AP
        /// </summary>
        /// <param name="currentAdd"></param>
        /// <param name="maxAdd"></param>
        public void UpdateAp(int currentAdd, int maxAdd = 0)
        {
            // Both deltas apply without clamping, so 40/50 plus 20 shows 60/50; Image.fillAmount
            // is clamped to 0..1 by Unity, so the bar just shows full. A running ApTimeCounter
            // reads the same apData, so it sees this change on its next tick.
            apData.CurrentPoint += currentAdd;
            apData.MaxPoint += maxAdd;
            // The float cast keeps the division fractional: 30/60 gives 0.5, where integer
            // division would give 0.
            apGageBar.fillAmount = (float)apData.CurrentPoint / apData.MaxPoint;
            apGageValue.text = $"{apData.CurrentPoint}/{apData.MaxPoint}";
        }

        /// <summary>
        /// 更新BP
        /// </summary>
        /// <param name="currentAdd"></param>
        /// <param name="maxAdd"></param>
        public void UpdateBp(int currentAdd, int maxAdd = 0)
        {
            pointData.CurrentPoint += currentAdd;
            pointData.MaxPoint += maxAdd;
            // Lights the first CurrentPoint slots: with 3 points and five images, indices 0 to 2
            // are on and 3 to 4 are off.
            for (var i = 0; i < bpPoints.Length; i++)
            {
                bpPoints[i].enabled = i < pointData.CurrentPoint;
            }
            // Only the overflow case changes the timer and the "+n" label; otherwise both keep
            // their previous state.
            if (pointData.CurrentPoint > pointData.MaxPoint)
            {
                bpTimer.enabled = false;
                bpOverPoint.enabled = true;
                bpOverPoint.text = $"+{pointData.CurrentPoint - pointData.MaxPoint}";
            }
        }

        /// <summary>
        /// 刷新玩家所有持有物的數量
        /// </summary>
        public void RefreshPossession()
        {
            // Rebuilds every counter from the latest snapshot. A countdown that is already running
            // is not restarted, but it reads apData, pointData and dpData through the fields, so
            // it continues on the fresh objects with its own remaining time.
            var user = GlobalDataManager.Instance.Atom.Value;
            InitializedAP();
            InitializedBP();
            // When ShowDP is off, DP is skipped entirely, so the panel is left as it was rather
            // than hidden.
            if (ShowDP)
            {
                InitializedDP();
            }
            SetPossession(monsterPossession, user.PossessionMonster);
            SetPossession(spiritPossession, user.PossessionSpirit);
            SetPossession(skillPossession, user.PossessionSkill);
            SetPossession(weaponPossession, user.PossessionWeapon);
            SetPossession(accessoryPossession, user.PossessionAccessory);
            // The gem figure is paid plus free gems combined, for example 120 + 30 = 150.
            gemPossession.Display.text = (user.Gem + user.FreeGem).ToString();
            gemPossession.Current = user.Gem + user.FreeGem;
            goldPossession.Display.text = user.Money.ToString();
            goldPossession.Current = user.Money;
        }

        /// <summary>
        /// 初始化玩家持有物數量
        /// </summary>
        private void InitializedPossession()
        {
            // Same reads as the possession half of RefreshPossession, run once from Awake.
            var user = GlobalDataManager.Instance.Atom.Value;
            SetPossession(monsterPossession, user.PossessionMonster);
            SetPossession(spiritPossession, user.PossessionSpirit);
            SetPossession(skillPossession, user.PossessionSkill);
            SetPossession(weaponPossession, user.PossessionWeapon);
            SetPossession(accessoryPossession, user.PossessionAccessory);
            gemPossession.Display.text = (user.Gem + user.FreeGem).ToString();
            gemPossession.Current = user.Gem + user.FreeGem;
            goldPossession.Display.text = user.Money.ToString();
            goldPossession.Current = user.Money;
        }

        /// <summary>
        /// 更新Possession數據
        /// </summary>
        /// <param name="data"></param>
        /// <param name="model"></param>
        private void SetPossession(PossessionData data, PossessionViewModel model)
        {
            // With no Text, this returns before Current and Max are stored, so that PossessionData
            // keeps its earlier values (0 and 0 at first). A later UpdatePossession then clamps
            // any positive add to 0.
            if (data.Display == null)
            {
                return;
            }
            data.Display.text = $"{model.Current}/{model.Max}";
            data.Current = model.Current;
            data.Max = model.Max;
        }

        /// <summary>
        /// 刷新Possession數據
        /// </summary>
        /// <param name="data"></param>
        /// <param name="currentAdd"></param>
        /// <param name="maxAdd"></param>
        private void UpdatePossession(PossessionData data, int currentAdd, int maxAdd)
        {
            IsUpdated = true;
            // Clamps against the old Max before maxAdd is applied: 95/100 with currentAdd 10 and
            // maxAdd 20 gives 100/120, not 105/120. A negative sum is not floored, so the Current
            // setter logs an error instead.
            var newCurrentPossession = data.Current + currentAdd <= data.Max ? data.Current + currentAdd : data.Max;
            data.Current = newCurrentPossession;
            data.Max += maxAdd;
            data.SetDisplay();
        }

#region 數值初始化 & 倒數Coroutine

        /// <summary>
        /// 初始化AP元件
        /// </summary>
        private void InitializedAP()
        {
            var actionPointsStatus = GlobalDataManager.Instance.Atom.Value.ViewStaminaStatus;
            var serverTimeDifference = DateTime.UtcNow - actionPointsStatus.ServerTime;
            var originTimeDifference = DateTime.UtcNow - actionPointsStatus.OriginRestoredAt;
            // Stamina regains one point per three minutes. originTimeDifference minus
            // serverTimeDifference reduces to ServerTime minus OriginRestoredAt, so the device
            // clock cancels out. Example: Max 50 and OriginStamina 40 give 30 minutes to full;
            // with 10:20 of server time elapsed, 19:40 remains.
            var RecoveryTimeSpan = TimeSpan.FromMinutes((actionPointsStatus.MaxStamina - actionPointsStatus.OriginStamina) * 3) - (originTimeDifference - serverTimeDifference);
            apData = new PointData
            {
                CurrentPoint = actionPointsStatus.CurrentStamina,
                MaxPoint = actionPointsStatus.MaxStamina
            };
            if (apData.CurrentPoint >= apData.MaxPoint)
            {
                apTimer.text = "MAX";
            }
            else
            {
                // Removes whole three-minute steps until at most three minutes remain, leaving the
                // time to the next single point: 19:40 becomes 01:40. Exactly 3:00 is kept, and
                // zero or negative spans pass through unchanged.
                if (RecoveryTimeSpan > TimeSpan.FromMinutes(3))
                {
                    for (; RecoveryTimeSpan > TimeSpan.FromMinutes(3); RecoveryTimeSpan -= TimeSpan.FromMinutes(3)) { }
                }
                // Minutes and Seconds are components, not totals, so this mm:ss text is only
                // accurate below one hour, which the trimming above ensures for positive spans.
                apTimer.text = $"{RecoveryTimeSpan.Minutes:00}:{RecoveryTimeSpan.Seconds:00}";
                // Only one AP countdown runs at a time; the coroutine clears this field when it
                // stops, which lets a later initialization start a new one.
                if (apTimerCoroutine == null)
                {
                    apTimerCoroutine = ApTimeCounter(RecoveryTimeSpan);
                    StartCoroutine(apTimerCoroutine);
                }
            }
            // The gauge is refreshed in both branches, including when stamina is at or above max.
            apGageBar.fillAmount = (float)apData.CurrentPoint / apData.MaxPoint;
            apGageValue.text = $"{apData.CurrentPoint}/{apData.MaxPoint}";
        }

        /// <summary>
        /// 初始化BP元件
        /// </summary>
        private void InitializedBP()
        {
            var battlePointsStatus = GlobalDataManager.Instance.Atom.Value.ViewBattlePointsStatus;
            var serverTimeDifference = DateTime.UtcNow - battlePointsStatus.ServerTime;
            var originTimeDifference = DateTime.UtcNow - battlePointsStatus.OriginRestoredAt;
            // Battle points recover one per thirty minutes, using the same server-clock elapsed
            // time as InitializedAP.
            var RecoveryTimeSpan = TimeSpan.FromMinutes((battlePointsStatus.MaxBattlePoints - battlePointsStatus.OriginBattlePoints) * 30) - (originTimeDifference - serverTimeDifference);
            pointData = new PointData
            {
                CurrentPoint = battlePointsStatus.CurrentBattlePoints,
                MaxPoint = battlePointsStatus.MaxBattlePoints
            };
            for (var i = 0; i < bpPoints.Length; i++)
            {
                bpPoints[i].enabled = i < pointData.CurrentPoint;
            }
            // Re-enabled first because an earlier overflow may have disabled it; the overflow
            // branch below turns it off again.
            bpTimer.enabled = true;
            if (pointData.CurrentPoint > pointData.MaxPoint)
            {
                bpTimer.enabled = false;
                bpOverPoint.enabled = true;
                bpOverPoint.text = $"+{pointData.CurrentPoint - pointData.MaxPoint}";
            }
            else
            {
                // Clearing the text hides a stale "+n" without changing the label's enabled state.
                bpOverPoint.text = string.Empty;
            }
            // Three outcomes: overflow shows no time, exactly full shows MAX, and below full shows
            // the countdown to the next point.
            if (pointData.CurrentPoint > pointData.MaxPoint) // BP 超過的時候不顯示Timer
            {
                bpTimer.text = string.Empty;
            }
            else if (pointData.CurrentPoint == pointData.MaxPoint)
            {
                bpTimer.text = "MAX";
            }
            else
            {
                // Example: Max 5 and Origin 2 give 90 minutes; with 40 minutes elapsed, 50:00
                // remains, which is trimmed once to 20:00.
                if (RecoveryTimeSpan > TimeSpan.FromMinutes(30))
                {
                    for (; RecoveryTimeSpan > TimeSpan.FromMinutes(30); RecoveryTimeSpan -= TimeSpan.FromMinutes(30)) { }
                }
                bpTimer.text = $"{RecoveryTimeSpan.Minutes:00}:{RecoveryTimeSpan.Seconds:00}";
                if (bpTimerCoroutine == null)
                {
                    // Passing bpPoints is also how the shared counter knows to update pointData
                    // and bpTimerCoroutine.
                    bpTimerCoroutine = PointsTimeCounter(RecoveryTimeSpan, bpTimer, bpPoints);
                    StartCoroutine(bpTimerCoroutine);
                }
            }
        }

        /// <summary>
        /// 初始化DP元件
        /// </summary>
        private void InitializedDP()
        {
            // Screens without the DP panel skip DP entirely, including its coroutine.
            if (dpParentObject == null)
            {
                return;
            }
            // Hiding returns before any DP data is read, so dpData can stay null while the panel
            // is off.
            if (ShowDP == false)
            {
                dpParentObject.SetActive(false);
                return;
            }
            dpParentObject.SetActive(true);

            var dungeonPointsStatus = GlobalDataManager.Instance.Atom.Value.ViewDungeonPointsStatus;
            var serverTimeDifference = DateTime.UtcNow - dungeonPointsStatus.ServerTime;
            var originTimeDifference = DateTime.UtcNow - dungeonPointsStatus.OriginRestoredAt;
            // Dungeon points use the same thirty-minute interval and the same elapsed-time
            // arithmetic as BP.
            var RecoveryTimeSpan = TimeSpan.FromMinutes((dungeonPointsStatus.MaxDungeonPoints - dungeonPointsStatus.OriginDungeonPoints) * 30) - (originTimeDifference - serverTimeDifference);
            dpData = new PointData
            {
                CurrentPoint = dungeonPointsStatus.CurrentDungeonPoints,
                MaxPoint = dungeonPointsStatus.MaxDungeonPoints
            };
            dpTimer.enabled = true;

            // Unlike BP, DP is drawn here as a gauge with a "current/max" label; its slot images
            // are lit only by the countdown.
            dpGageBar.fillAmount = (float)dpData.CurrentPoint / dpData.MaxPoint;
            dpGageValue.text = $"{dpData.CurrentPoint}/{dpData.MaxPoint}";
            if (dpData.CurrentPoint > dpData.MaxPoint)
            {
                dpTimer.enabled = false;
                dpOverPoint.enabled = true;
                dpOverPoint.text = $"+{dpData.CurrentPoint - dpData.MaxPoint}";
            }
            else
            {
                dpOverPoint.text = string.Empty;
            }
            if (dpData.CurrentPoint > dpData.MaxPoint) // DP 超過的時候不顯示Timer
            {
                dpTimer.text = string.Empty;
            }
            else if (dpData.CurrentPoint == dpData.MaxPoint)
            {
                dpTimer.text = "MAX";
            }
            else
            {
                if (RecoveryTimeSpan > TimeSpan.FromMinutes(30))
                {
                    for (; RecoveryTimeSpan > TimeSpan.FromMinutes(30); RecoveryTimeSpan -= TimeSpan.FromMinutes(30)) { }
                }
                dpTimer.text = $"{RecoveryTimeSpan.Minutes:00}:{RecoveryTimeSpan.Seconds:00}";
                if (dpTimerCoroutine == null)
                {
                    // Passing dpPoints marks this coroutine as the DP one inside
                    // PointsTimeCounter.
                    dpTimerCoroutine = PointsTimeCounter(RecoveryTimeSpan, dpTimer, dpPoints);
                    StartCoroutine(dpTimerCoroutine);
                }
            }
        }

        /// <summary>
        /// AP倒數計時
        /// </summary>
        /// <param name="recoveryTime"></param>
        /// <returns></returns>
        IEnumerator ApTimeCounter(TimeSpan recoveryTime)
        {
            // Fullness is checked before each wait, so reaching max ends the loop on the next pass
            // and shows MAX.
            while (true)
            {
                if (apData.CurrentPoint >= apData.MaxPoint)
                {
                    apTimer.text = "MAX";
                    // Clearing the field lets InitializedAP start a new countdown after stamina is
                    // spent again.
                    apTimerCoroutine = null;
                    break;
                }
                yield return new WaitForSeconds(1);
                // One tick per second. At or below zero, one point is added and three minutes are
                // added back, so 00:01 becomes 03:00 after the tick. A span that starts well below
                // zero gains one point per second until it turns positive.
                recoveryTime -= TimeSpan.FromSeconds(1);
                if (recoveryTime.TotalSeconds <= 0)
                {
                    apData.CurrentPoint += 1;

                    apGageBar.fillAmount = (float)apData.CurrentPoint / apData.MaxPoint;
                    apGageValue.text = $"{apData.CurrentPoint}/{apData.MaxPoint}";
                    recoveryTime += TimeSpan.FromMinutes(3);
                }
                apTimer.text = $"{recoveryTime.Minutes:00}:{recoveryTime.Seconds:00}";
            }
        }

        /// <summary>
        /// 計時倒數
        /// </summary>
        /// <param name="recoveryTime"></param>
        /// <param name="timerText"></param>
        /// <returns></returns>
        IEnumerator PointsTimeCounter(TimeSpan recoveryTime, Text timerText, Image[] points)
        {
            // Shared by BP and DP: the points array decides which PointData and which coroutine
            // field are used.
            while (true)
            {
                if (PointsOf(points).CurrentPoint >= PointsOf(points).MaxPoint)
                {
                    // Clears the matching field before either exit below, so the next
                    // initialization can start a fresh countdown.
                    if (points == dpPoints) dpTimerCoroutine = null; else bpTimerCoroutine = null;
                    // Overflow hides the timer entirely, while exactly full shows MAX; both break
                    // and yield break end the iterator.
                    if(PointsOf(points).CurrentPoint > PointsOf(points).MaxPoint)
                    {
                        timerText.enabled = false;
                        yield break;
                    }
                    timerText.text = "MAX";
                    break;
                }
                yield return new WaitForSeconds(1);
                recoveryTime -= TimeSpan.FromSeconds(1);
                if (recoveryTime.TotalSeconds <= 0)
                {
                    // Lights the image at index CurrentPoint before incrementing, so with 2
                    // points, points[2] turns on and the count becomes 3; the index must exist in
                    // the array.
                    points[PointsOf(points).CurrentPoint].enabled = true;
                    PointsOf(points).CurrentPoint += 1;
                    recoveryTime += TimeSpan.FromMinutes(30);
                }
                timerText.text = $"{recoveryTime.Minutes:00}:{recoveryTime.Seconds:00}";
            }
        }

        /// <summary>
        /// Compares references, not contents: any array other than dpPoints resolves to the BP
        /// data.
        /// </summary>
        private PointData PointsOf(Image[] points)
        {
            return points == dpPoints ? dpData : pointData;
        }

#endregion

#region 購買功能

        /// <summary>
        /// 初始化購買按鈕
        /// </summary>
        private void InitializedBuy()
        {
            // Removes listeners added to onClick at runtime; persistent ones set in the inspector
            // are not affected by RemoveAllListeners.
            apBuy.onClick.RemoveAllListeners();
            // Show is called and then unlock runs right after it returns, so the global lock
            // covers only opening the dialog. RefreshPossession is passed as both callbacks, so
            // either one rereads the counters. AddTo ties the subscription to this component's
            // lifetime.
            apBuy.OnClickWithLock(LockScopes.Global, (unlock, observable) => observable
                .Select(_ =>
                {
                    var apShopCallback = new Action(RefreshPossession);
                    Dialog.Show<ApBpShopDialog>(new ApBpShopDialog.Arguments(ApBpShopDialog.PotionType.Ap, apShopCallback, apShopCallback));
                    unlock();
                    return Unit.Default;
                }))
                .AddTo(this);

            bpBuy.onClick.RemoveAllListeners();
            bpBuy.OnClickWithLock(LockScopes.Global, (unlock, observable) => observable
                .Select(_ =>
                {
                    var bpShopCallback = new Action(RefreshPossession);
                    Dialog.Show<ApBpShopDialog>(new ApBpShopDialog.Arguments(ApBpShopDialog.PotionType.Bp, bpShopCallback, bpShopCallback));
                    unlock();
                    return Unit.Default;
                }))
                .AddTo(this);

            // The gem shop takes a single callback, which also triggers RefreshPossession.
            gemBuy.onClick.RemoveAllListeners();
            gemBuy.OnClickWithLock(LockScopes.Global, (unlock, observable) => observable
                .Select(_ =>
                {
                    var callback = new Action(RefreshPossession);
                    Dialog.Show<GemShopDialog>(new GemShopDialog.Arguments(callback));
                    unlock();
                    return Unit.Default;
                }))
                .AddTo(this);

            // The DP button is wired last because this check returns early on screens without the
            // DP panel.
            if (dpParentObject == null)
            {
                return;
            }
            dpBuy.onClick.RemoveAllListeners();
            dpBuy.OnClickWithLock(LockScopes.Global, (unlock, observable) => observable
                .Select(_ =>
                {
                    var dpShopCallback = new Action(RefreshPossession);
                    Dialog.Show<ApBpShopDialog>(new ApBpShopDialog.Arguments(ApBpShopDialog.PotionType.Dp, dpShopCallback, dpShopCallback));
                    unlock();
                    return Unit.Default;
                }))
                .AddTo(this);
        }

#endregion
    }
}
