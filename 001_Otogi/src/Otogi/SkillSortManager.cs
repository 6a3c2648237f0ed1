/*
 * Skill settings for the shared sort panel: three keys (slot rank, level, id), ties broken by Id,
 * and filtering by the master skill's attribute.
 */
using System;
using Otogi.ApiClients;
using Attribute = Constant.Attribute;

namespace Otogi
{
    /// <summary>
    /// スキル一覧の並び替えと属性での絞り込み
    /// </summary>
    public class SkillSortManager : SortManagerBase<USkillViewModel>
    {
        protected override (string Name, Func<USkillViewModel, int> Key)[] SortKeys { get; } =
        {
            ("ランク", s => (int)s.MSkill.SlotRank),
            ("等級", s => s.Level),
            ("入手順", s => s.Id),
        };

        protected override int IdOf(USkillViewModel model) => model.Id;

        protected override Attribute AttributeOf(USkillViewModel model) => model.MSkill.Attribute;
    }
}
