/*
 * Shows the state of a spirit's three chain skills. The skill level table is fetched from the
 * server on first use and kept in a field for later calls. Each panel then gets its master skill,
 * the user's progress and that table. After that, the caller's subject is signaled once and
 * completed.
 */
using System.Linq;
using Otogi.ApiClients;
using UniRx;
using UnityEngine;

namespace Otogi
{
    /// <summary>
    /// 精霊の三つのチェインスキルの状態 スキルはマスターの精霊から、レベルごとの経験値はサーバーから読む
    /// </summary>
    public class ChainSkillScenePanel : MonoBehaviour
    {
        [SerializeField] private ChainSkillSceneData[] chainSkills;

        /// <summary>
        /// Cached level table; null until the first successful fetch.
        /// </summary>
        private MSpiritSkillLevelViewModel[] skillLevels;

        public void ShowChainSKillsStatus(USpiritDetailsViewModel uSpirit, Subject<Unit> onSceneInitialized)
        {
            var levels = skillLevels != null
                ? Observable.Return(skillLevels)
                : OtogiApiClientCreator.Instance.GetApiClient<USpiritsClient>().GetSkillLevelsMasterAsync().ToObservable()
                    .ObserveOnMainThread().Select(response => skillLevels = response.Result.ToArray());
            levels.Subscribe(spiritSkillLevels =>
            {
                var mSpirit = MasterDataManager.Instance.MSpirits[uSpirit.MSpiritId];
                var mSkillIds = new[] { mSpirit.MSkillId1, mSpirit.MSkillId2, mSpirit.MSkillId3 };
                var progresses = new[] { uSpirit.Skill1, uSpirit.Skill2, uSpirit.Skill3 };
                for (var i = 0; i < chainSkills.Length && i < mSkillIds.Length; i++)
                {
                    //! まだ開放していないスキルはフィルターで隠す
                    var mSkill = mSkillIds[i] != null && progresses[i] != null ? MasterDataManager.Instance.MSkills[mSkillIds[i].Value] : null;
                    chainSkills[i].ShowChainSKillStatus(mSkill, progresses[i], spiritSkillLevels, mSkillIds[i] != null);
                }
                onSceneInitialized?.OnNext(Unit.Default);
                onSceneInitialized?.OnCompleted();
            }).AddTo(this);
        }
    }
}
