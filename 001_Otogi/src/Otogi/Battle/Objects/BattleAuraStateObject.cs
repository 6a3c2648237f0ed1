/*
 * Manages one balloon of condition icons for a battle unit. Set prepares it for a position: it
 * recycles the pooled icons, lays out the grid by position and boss state, places the optional
 * window trigger and resets the optional focus image. CreateConditionIcon fills the grid from a
 * pool of BattleConditionIconObject instances, reusing inactive ones before cloning originIcon, up
 * to iconLimit. WindowEventActive then shows the window trigger only when the grid is exactly
 * full. FocusPerformance sweeps the focus image from side to side across the viewport centre, with
 * a sprite chosen by skill effect type.
 */
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Lanvinex.BattleEngine.Models;
using SkillEffectTypes = Lanvinex.BattleEngine.Models.SkillEffectTypes;
using Otogi.Battle.Managements;

namespace Otogi.Battle.Objects
{
    public class BattleAuraStateObject : MonoBehaviour
    {
        #region serizliaze

        [SerializeField]
        BattleConditionIconObject originIcon;
        [SerializeField]
        GridLayoutGroup content;
        [SerializeField]
        EventTrigger windowEvent;
        [SerializeField]
        Transform windowPosition;
        /// <summary>
        /// Maximum number of active icons per balloon. A value of 0 or less turns off the cap in
        /// CreateConditionIcon.
        /// </summary>
        [SerializeField]
        int iconLimit;
        [SerializeField]
        Image focus;
        [SerializeField]
        RectTransform viewport;

        /// <summary>
        /// Number of icons handed out since the last InitializedCondition. It is checked against
        /// iconLimit.
        /// </summary>
        private int activeIconCount;

        #endregion serizliaze

        /// <summary>
        /// Created lazily in Set. Closed icons stay in the pool and are reused rather than
        /// destroyed.
        /// </summary>
        private List<BattleConditionIconObject> conditionPool;
        /// <summary>
        /// Four points that alternate 5 units left and right of the viewport centre, computed once
        /// and cached.
        /// </summary>
        private Vector3[] FocusMovePath { get; set; }
        public Image FocusObject { get { return focus; } }
        private BattleSizes battleSize;

        /// <summary>
        /// Must be called before the other methods, because it creates the pool and stores
        /// battleSize, which SetAuraContent reads. It can be called again to reuse the object,
        /// since it closes all pooled icons and resets the count.
        /// </summary>
        public void Set(BattleSpriteManager spriteHandler, BattleAuraManager.PositionType positionType, bool isBoss, BattleSizes battleSize)
        {
            this.battleSize = battleSize;
            // プールの初期化
            if (conditionPool == null)
            {
                conditionPool = new List<BattleConditionIconObject>();
            }

            gameObject.SetActive(true);

            // Resets position on every call. The twelve-people case below then overrides x to 50.
            transform.localPosition = new Vector3(0f, 0f, 0f);
            transform.localScale = new Vector3(1f, 1f, 1f);

            InitializedCondition();
            SetAuraContent(positionType, isBoss);

            //ウィンドウがあるか
            if (windowEvent != null)
            {
                windowEvent.GetComponent<Image>().sprite = spriteHandler.GetSprite(BattleSpriteFileNames.Basic, (int)BasicType.BallonAudraWindow);
                SetAuraWindow(positionType);
            }

            if (focus != null)
            {
                focus.sprite = spriteHandler.GetSprite(BattleSpriteFileNames.Basic, (int)BasicType.BallonAudraWindowMask);
                focus.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
                focus.enabled = false;
            }

            if (positionType == BattleAuraManager.PositionType.TwelvePeopleBattle)
            {
                transform.localPosition = new Vector3(50f, 0f, 0f);
            }
        }

        public EventTrigger GetWindowEvent()
        {
            return windowEvent;
        }

        public Transform GetWindowPosition()
        {
            return windowPosition;
        }

        /// <summary>
        /// Calls Close on every pooled icon and zeroes the count. It needs the pool that Set
        /// creates.
        /// </summary>
        public void InitializedCondition()
        {
            activeIconCount = 0;

            foreach (var con in conditionPool)
            {
                con.Close();
            }
        }

        public void ScalingIcon()
        {
            foreach (Transform icon in content.transform)
            {
                // From() plays each child from scale 1.2 back to its current scale over 0.6s,
                // giving a brief pop.
                icon.DOScale(1.2f, 0.6f).From();
            }
        }

        public BattleConditionIconObject CreateConditionIcon(BattleAuraManager.IconAuraData iconAuraData)
        {
            // A full grid returns null, so callers must handle a missing icon. For example,
            // iconLimit 6 with 6 active icons refuses the seventh.
            if (iconLimit > 0 && activeIconCount == iconLimit)
            {
                return null;
            }

            BattleConditionIconObject icon = GetConditionIcon();
            icon.transform.SetParent(content.transform);
            icon.transform.localScale = new Vector3(1, 1, 1);
            icon.transform.localPosition = new Vector3(0, 0, 0);

            icon.Set(iconAuraData.Icon, iconAuraData.ConditionCount, iconAuraData.IsNewLogic, iconAuraData.AuraState);
            activeIconCount++;

            return icon;
        }

        public void WindowEventActive()
        {
            if (windowEvent == null)
            {
                return;
            }

            // The window trigger appears only when the count equals iconLimit, for example 6 of 6
            // icons. Below that it is hidden.
            windowEvent.gameObject.SetActive(activeIconCount == iconLimit);
        }

        public List<BattleConditionIconObject> GetConditionIcons(AuraState auraState)
        {
            // Returns the active pooled icons whose AuraState matches, as a new list.
            return conditionPool.Where(c => c.IsActive).Where(c => c.AuraState == auraState).ToList();
        }

        public void SetFocusMovePath()
        {
            if (viewport == null)
            {
                return;
            }

            // Built only once, so later calls keep the path taken from the viewport's rect at that
            // time.
            if (FocusMovePath == null)
            {
                FocusMovePath = new Vector3[4];

                FocusMovePath[0] = new Vector3(viewport.rect.center.x - 5f, viewport.rect.center.y);
                FocusMovePath[1] = new Vector3(viewport.rect.center.x + 5f, viewport.rect.center.y);
                FocusMovePath[2] = new Vector3(viewport.rect.center.x - 5f, viewport.rect.center.y);
                FocusMovePath[3] = new Vector3(viewport.rect.center.x + 5f, viewport.rect.center.y);
            }
        }

        public void FocusPerformance(SkillEffectTypes type, BattleSpriteManager spriteManager)
        {
            if (focus == null)
            {
                return;
            }

            if (FocusMovePath == null)
            {
                SetFocusMovePath();
            }

            // Only BurningDown uses the red mask. Pray and every other type use the normal mask.
            switch (type)
            {
                case SkillEffectTypes.Pray:
                    focus.sprite = spriteManager.GetSprite(BattleSpriteFileNames.Basic, (int)BasicType.BallonAudraWindowMask);
                    break;
                case SkillEffectTypes.BurningDown:
                    focus.sprite = spriteManager.GetSprite(BattleSpriteFileNames.Basic, (int)BasicType.BallonAudraWindowMaskRed);
                    break;
                default:
                    focus.sprite = spriteManager.GetSprite(BattleSpriteFileNames.Basic, (int)BasicType.BallonAudraWindowMask);
                    break;
            }
            focus.enabled = true;
            // A Catmull-Rom path through the four points gives a smooth left-right shake over
            // 1.5s. On completion the focus is hidden and moved back to the origin, so the next
            // call starts from there.
            focus.transform.DOLocalPath(FocusMovePath, 1.5f, PathType.CatmullRom).OnComplete(() =>
            {
                focus.enabled = false;
                focus.transform.localPosition = new Vector3(0f, 0f, 0f);
            });
        }


        #region private method

        /// <summary>
        /// Returns the first inactive pooled icon. Otherwise it clones originIcon, activates the
        /// clone and adds it to the pool. The caller reparents the icon under the grid.
        /// </summary>
        private BattleConditionIconObject GetConditionIcon()
        {
            var conditions = conditionPool.Where(c => !c.IsActive);
            if (conditions.Count() > 0)
            {
                return conditions.First();
            }

            BattleConditionIconObject icon = Instantiate(originIcon);
            icon.gameObject.SetActive(true);
            conditionPool.Add(icon);
            return icon;
        }

        /// <summary>
        /// Picks the grid's start corner and child alignment. Type1 grows from the lower right, and
        /// Type2 and Default grow from the lower left. Bosses override both with an upper-left
        /// start: constraintCount 8 with upper-left alignment, or 16 with upper-centre alignment
        /// when battleSize is TwelveMonsterBattle.
        /// </summary>
        private void SetAuraContent(BattleAuraManager.PositionType positionType, bool isBoss)
        {
            var corner = GridLayoutGroup.Corner.LowerLeft;
            var anchor = TextAnchor.LowerRight;

            switch (positionType)
            {
                case BattleAuraManager.PositionType.Type1:
                    corner = GridLayoutGroup.Corner.LowerRight;
                    anchor = TextAnchor.LowerRight;
                    break;
                case BattleAuraManager.PositionType.Type2:
                    corner = GridLayoutGroup.Corner.LowerLeft;
                    anchor = TextAnchor.LowerLeft;
                    break;
                case BattleAuraManager.PositionType.Default:
                default:
                    corner = GridLayoutGroup.Corner.LowerLeft;
                    anchor = TextAnchor.LowerLeft;
                    break;

            }

            if (isBoss)
            {
                if (battleSize == BattleSizes.TwelveMonsterBattle)
                {
                    content.constraintCount = 16;
                    corner = GridLayoutGroup.Corner.UpperLeft;
                    anchor = TextAnchor.UpperCenter;
                }
                else
                {
                    content.constraintCount = 8;
                    corner = GridLayoutGroup.Corner.UpperLeft;
                    anchor = TextAnchor.UpperLeft;
                }

            }

            content.startCorner = corner;
            content.childAlignment = anchor;
        }

        /// <summary>
        /// バルーンの位置に応じて、ウィンドウを直ちょう
        /// </summary>
        private void SetAuraWindow(BattleAuraManager.PositionType positionType)
        {
            // Type1 and Default put the trigger on the left (x -49.5) and the window to its right
            // (x 17.3). Type2 mirrors both. The trigger keeps its own z.
            var windowEventTransform = windowEvent.transform;
            var eventLocalPos = windowEventTransform.localPosition;
            var windowLocalPos = Vector3.zero;
            switch (positionType)
            {
                case BattleAuraManager.PositionType.Type1:
                    eventLocalPos = new Vector3(-49.5f, -3.2f, eventLocalPos.z);
                    windowLocalPos = new Vector3(17.3f, -35.6f, 0);
                    break;
                case BattleAuraManager.PositionType.Type2:
                    eventLocalPos = new Vector3(49.5f, -3.2f, eventLocalPos.z);
                    windowLocalPos = new Vector3(-17.3f, -35.6f, 0);
                    break;
                case BattleAuraManager.PositionType.Default:
                default:
                    eventLocalPos = new Vector3(-49.5f, -3.2f, eventLocalPos.z);
                    windowLocalPos = new Vector3(17.3f, -35.6f, 0);
                    break;

            }
            // ウィンドウ自体の位置変更
            windowEventTransform.localPosition = eventLocalPos;

            // This anchor is the transform that GetWindowPosition returns to callers.
            windowPosition.localPosition = windowLocalPos;
        }
        #endregion  private method
    }
}
