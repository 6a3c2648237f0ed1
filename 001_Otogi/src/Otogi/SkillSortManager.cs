using System.Collections.Generic;
using System.Linq;
using Otogi.ApiClients;
using UnityEngine;

namespace Otogi
{
    /// <summary>
    /// スキル一覧の並び順 スロットランクの高い順、同じならレベルの高い順、図鑑番号順
    /// </summary>
    public class SkillSortManager : MonoBehaviour
    {
        public List<USkillViewModel> GetSortList(List<USkillViewModel> list)
        {
            return list.OrderByDescending(s => s.MSkill.SlotRank).ThenByDescending(s => s.Level).ThenBy(s => s.MSkillId).ThenBy(s => s.Id).ToList();
        }
    }
}
