using System.Collections.Generic;
using System.Linq;
using Otogi.ApiClients;
using UnityEngine;

namespace Otogi
{
    /// <summary>
    /// 飾品一覧の並び順 レアリティの高い順、同じなら図鑑番号順
    /// </summary>
    public class AccessorySortManager : MonoBehaviour
    {
        public List<UAccessoryViewModel> GetSortList(List<UAccessoryViewModel> list)
        {
            return list.OrderByDescending(a => a.MAccessory.Rarity).ThenBy(a => a.MAccessoryId).ThenBy(a => a.Id).ToList();
        }
    }
}
