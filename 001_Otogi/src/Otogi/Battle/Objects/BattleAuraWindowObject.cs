/*
 * Shows a balloon window that lists aura condition icons and reuses a pool of icon objects between
 * openings. Initialize sets the frame sprite and creates the pool, so it must run before
 * CreateConditionIcon or Close. CreateConditionIcon reuses a pooled icon whose IsActive is false,
 * or clones the template, then places it under content. Close hides the frame and closes every
 * pooled icon.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Lanvinex.BattleEngine.Models;
using Otogi.Battle.Managements;

namespace Otogi.Battle.Objects
{
    public class BattleAuraWindowObject : MonoBehaviour
    {
        #region serialize
        [SerializeField]
        BattleConditionIconObject originIcon;
        [SerializeField]
        Image frame;
        [SerializeField]
        Transform content;
        [SerializeField]
        EventTrigger eventTrigger;
        #endregion serialize

        /// <summary>
        /// Holds every icon cloned by GetConditionIcon. Entries are never removed, only handed out
        /// again when they are inactive.
        /// </summary>
        private List<BattleConditionIconObject> conditionPool;

        #region ProperTyValue

        private List<BattleAuraManager.IconAuraData> IconAuraDatas { get; set; }

        #endregion ProperTyValue

        public void Initialize(BattleSpriteManager battleSpriteManager)
        {
            frame.sprite = battleSpriteManager.GetSprite(BattleSpriteFileNames.Etc, (int)EtcType.AuraBallon);

            conditionPool = new List<BattleConditionIconObject>();
        }

        public void InitializedCondition()
        {
            foreach (var con in conditionPool)
            {
                con.Close();
            }
        }
        public BattleConditionIconObject CreateConditionIcon(BattleAuraManager.IconAuraData iconAuraData)
        {
            BattleConditionIconObject icon = GetConditionIcon();
            // A pooled icon may keep an old transform, so after parenting its scale is reset to
            // one and its position to the content origin.
            icon.transform.SetParent(content.transform);
            icon.transform.localScale = new Vector3(1, 1, 1);
            icon.transform.localPosition = new Vector3(0, 0, 0);

            icon.Set(iconAuraData.Icon, iconAuraData.ConditionCount, iconAuraData.IsNewLogic, iconAuraData.AuraState);

            return icon;
        }

        /// <summary>
        /// Only moves and shows the frame; icons are added through separate CreateConditionIcon
        /// calls.
        /// </summary>
        public void Open(Vector3 position)
        {
            this.transform.position = position;
            frame.enabled = true;
        }

        public void Close()
        {
            frame.enabled = false;
            InitializedCondition();
        }

        public EventTrigger GetEventTrigger()
        {
            return eventTrigger;
        }

        #region private method

        private BattleConditionIconObject GetConditionIcon()
        {
            // Returns the first inactive icon in pool order. For example, with three icons where
            // only the second is inactive, the second is reused.
            var conditions = conditionPool.Where(c => !c.IsActive);
            if (conditions.Count() > 0)
            {
                return conditions.First();
            }

            BattleConditionIconObject icon = Instantiate(originIcon);
            // The clone is made active even if the template is inactive, then pooled for later
            // reuse.
            icon.gameObject.SetActive(true);
            conditionPool.Add(icon);
            return icon;
        }
        #endregion  private method
    }
}
