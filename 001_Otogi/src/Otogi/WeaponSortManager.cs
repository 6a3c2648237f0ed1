using System.Collections.Generic;
using System.Linq;
using Otogi.ApiClients;
using UnityEngine;

namespace Otogi
{
    /// <summary>
    /// 武器一覧の並び順 レアリティの高い順、同じなら図鑑番号順
    /// </summary>
    public class WeaponSortManager : MonoBehaviour
    {
        public List<UWeaponViewModel> GetSortList(List<UWeaponViewModel> list)
        {
            return list.OrderByDescending(w => w.MWeapon.Rarity).ThenBy(w => w.MWeaponId).ThenBy(w => w.Id).ToList();
        }
    }
}
