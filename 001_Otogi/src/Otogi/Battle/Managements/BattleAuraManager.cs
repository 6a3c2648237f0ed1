/*
 * Builds and refreshes the buff and debuff icon strip shown beside each monster. Strips are keyed
 * by EntityId. CreateAuraObject clones a template from the monster status group into the first
 * given transform, replaces any earlier strip for that id, and fills it at once through
 * UpdateAuraObject. UpdateAuraObject rebuilds the icons of each listed monster from its current
 * Auras and skips monsters that have no strip. Initialize destroys every strip, so a new battle
 * starts with an empty dictionary.
 */
using System.Collections.Generic;
using System.Linq;
using Lanvinex.BattleEngine.Models;
using Otogi.Battle.Objects;
using UnityEngine;

namespace Otogi.Battle.Managements
{
    /// <summary>
    /// モンスターに掛かっているバフ・デバフ（オーラ）のアイコンの表示
    /// </summary>
    public class BattleAuraManager
    {
        /// <summary>オーラ表示の種類（MonsterStatusGroup.AuraStates の何番目のプレハブか）</summary>
        public enum ObjectType
        {
            /// <summary>
            /// The numeric value of each member indexes the AuraStates template array, so member
            /// order must match template order.
            /// </summary>
            Player,
            Enemy,
            Boss,
        }

        /// <summary>オーラ表示の並べ方</summary>
        public enum PositionType
        {
            Default,
            Type1,
            Type2,
            TwelvePeopleBattle,
        }

        /// <summary>アイコン一つ分</summary>
        public class IconAuraData
        {
            public Sprite Icon { get; set; }
            /// <summary>残りターン</summary>
            public string ConditionCount { get; set; }
            public bool IsNewLogic { get; set; }
            public AuraState AuraState { get; set; }
        }

        private readonly BattleClientApi api;
        /// <summary>
        /// Holds one strip per EntityId. An entry can refer to a destroyed object, which is why
        /// readers also test the value against null.
        /// </summary>
        private readonly Dictionary<int, BattleAuraStateObject> auraObjects = new Dictionary<int, BattleAuraStateObject>();

        public BattleAuraManager(BattleClientApi battleClientApi)
        {
            api = battleClientApi;
        }

        /// <summary>前のバトルのオーラ表示を捨てる</summary>
        public void Initialize()
        {
            foreach (var auraObject in auraObjects.Values.Where(o => o != null))
            {
                Object.Destroy(auraObject.gameObject);
            }
            auraObjects.Clear();
        }

        /// <summary>
        /// モンスターのステータスの横（positions の最初）にオーラ表示を作り、今のオーラを出す
        /// </summary>
        public void CreateAuraObject(MonsterState monsterState, Transform[] positions)
        {
            var positionData = api.BattleMonsterManager.GetMonsterPositionData(monsterState);
            var templates = api.BattleObjectManager.GetMonsterStatusGroup().AuraStates;
            // Any missing input makes the call do nothing. No strip is recorded, so later updates
            // skip this monster.
            if (positionData == null || positions == null || positions.Length == 0 || templates.Length == 0)
            {
                return;
            }

            var objectType = positionData.AuraData.ObjectType;
            // Clamps the type index to the last template. For example, Boss (2) with only two
            // templates picks index 1.
            var template = templates[Mathf.Min((int)objectType, templates.Length - 1)];
            var auraObject = Object.Instantiate(template.gameObject, positions[0]).GetComponent<BattleAuraStateObject>();
            var isBoss = (monsterState.MonsterRef.Flags & MonsterFlags.Boss) == MonsterFlags.Boss;
            auraObject.Set(api.BattleSpriteManager, positionData.AuraData.PositionType, isBoss, api.BattleSize);

            BattleAuraStateObject old;
            // The previous strip for this monster is destroyed only after the new one exists. Its
            // dictionary slot is then overwritten.
            if (auraObjects.TryGetValue(monsterState.EntityId, out old) && old != null)
            {
                Object.Destroy(old.gameObject);
            }
            auraObjects[monsterState.EntityId] = auraObject;
            UpdateAuraObject(new[] { monsterState });
        }

        /// <summary>
        /// モンスターのオーラのアイコンを今掛かっているものに並べ直す（残りターン付き）
        /// </summary>
        public void UpdateAuraObject(MonsterState[] monsters)
        {
            foreach (var monsterState in monsters)
            {
                BattleAuraStateObject auraObject;
                if (!auraObjects.TryGetValue(monsterState.EntityId, out auraObject) || auraObject == null)
                {
                    continue;
                }
                auraObject.InitializedCondition();
                // Auras without an Effect get no icon. The icon sprite is looked up by the
                // effect's IconResourceName in the kept "Icon" resources.
                foreach (var aura in monsterState.Auras.Where(a => a.Effect != null))
                {
                    auraObject.CreateConditionIcon(new IconAuraData
                    {
                        Icon = Global.ResourceMng.Keep["Icon"][aura.Effect.IconResourceName],
                        ConditionCount = aura.TurnsLeft.HasValue ? aura.TurnsLeft.Value.ToString() : string.Empty,
                        AuraState = aura,
                    });
                }
                auraObject.WindowEventActive();
            }
        }
    }
}
