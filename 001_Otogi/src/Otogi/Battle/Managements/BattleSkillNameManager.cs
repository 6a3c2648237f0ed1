/*
 * Shows a skill-name balloon above a monster and hides it again after a delay that shortens with
 * battle speed. Balloon objects are kept in a list and reused. Draw first looks for the balloon
 * already tied to the monster's position, then for one whose IsUse is true, and creates a new one
 * from the skill-name group only when neither exists. The balloon is filled and placed as soon as
 * Draw is called, but the timer, and with it the close, runs only once the caller subscribes to
 * the returned stream.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanvinex.BattleEngine.Models;
using Otogi.Battle.Objects;
using UniRx;
using UnityEngine;

namespace Otogi.Battle.Managements
{
    /// <summary>
    /// スキル名の吹き出し（モンスター毎に一つ、しばらく出して閉じる）
    /// </summary>
    public class BattleSkillNameManager
    {
        /// <summary>吹き出しを出しておく秒数</summary>
        private const float ShowSeconds = 1.2f;

        private readonly BattleClientApi api;
        /// <summary>
        /// Grows by one each time no reusable balloon is found, and entries are never removed, so
        /// every created balloon stays in the scene for later reuse.
        /// </summary>
        private readonly List<BattleSkillNameObject> nameObjects = new List<BattleSkillNameObject>();

        public BattleSkillNameManager(BattleClientApi battleClientApi)
        {
            api = battleClientApi;
        }

        /// <summary>
        /// monsterState の上に skill の名前を出し、閉じたら流れる
        /// </summary>
        public IObservable<Unit> Draw(MonsterState monsterState, Skill skill)
        {
            var group = api.BattleObjectManager.GetSkillNameGroup();
            var nameObject = nameObjects.FirstOrDefault(o => o.IsPosition(monsterState.Position))
                             ?? nameObjects.FirstOrDefault(o => o.IsUse());
            if (nameObject == null)
            {
                // A new balloon is parented without keeping its world position and is initialised
                // before it is registered, so the next Draw can find it.
                nameObject = group.BattleSkillNameObject.Create();
                nameObject.transform.SetParent(group.SkillNameParent, false);
                nameObject.Initialized();
                nameObjects.Add(nameObject);
            }

            nameObject.Set(monsterState, skill, api.BattleSpriteManager);
            var positionData = api.BattleMonsterManager.GetMonsterPositionData(monsterState);
            if (positionData != null)
            {
                // Players use PlayerPositioning, a non-player whose flags include Boss uses
                // BossPositioning, and any other non-player uses EnemyPositioning.
                var positioning = !monsterState.MonsterRef.IsPlayer
                    ? ((monsterState.MonsterRef.Flags & MonsterFlags.Boss) == MonsterFlags.Boss ? group.BossPositioning : group.EnemyPositioning)
                    : group.PlayerPositioning;
                // The offset is added in world space to the monster's anchor. When no position
                // data is found, the balloon stays wherever it was last placed.
                nameObject.transform.position = positionData.Position.position + new Vector3(positioning.X, positioning.Y, 0);
            }

            // The divisor is at least 1, so speed 2 gives 0.6 s, speed 3 gives 0.4 s, and any
            // speed below 1 keeps the full 1.2 s.
            return Observable.Timer(TimeSpan.FromSeconds(ShowSeconds / Math.Max(1, api.BattleSpeed)))
                .Do(_ =>
                {
                    // Closing is skipped when the balloon has since been set for a monster at a
                    // different position.
                    if (nameObject.IsPosition(monsterState.Position))
                    {
                        nameObject.Close();
                    }
                })
                .AsUnitObservable();
        }
    }
}
