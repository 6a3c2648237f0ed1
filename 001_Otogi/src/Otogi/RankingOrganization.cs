/*
 * Fills fixed party slots with monster icons. For each slot index i, SetUp finds the party member
 * whose Position equals i and sets that slot's icon. Slots with no matching member are left
 * unchanged.
 */
using System.Linq;
using UnityEngine;
using Otogi.ApiClients;

namespace Otogi
{
	/// <summary>
	/// ランキング　部隊編成
	/// </summary>
	public class RankingOrganization : MonoBehaviour
	{
        // 各セル
		[SerializeField]
		private PartyCell[] cells;

		// 中のアイコンへ設定
		[System.Serializable]
		private class PartyCell
		{
			// 中のアイコン
			[SerializeField]
			private ItemIcon icon;

			// 中のアイコンへ設定
			public void SetUp(int iconId)
			{
				icon.SetItem(ItemType.Monster, iconId);
			}
		}

        // 各セルへSetUp
		public void SetUp(StadiumRankingPartyViewModel[] party)
		{
			for (var i = 0; i < cells.Length; i++)
			{
				// A member with Position 3 fills cells[3]. Positions outside the cells array are
				// never shown.
				var p = party.Where(x => x.Position == i).FirstOrDefault();

				if (p != null)
				{
					cells[i].SetUp(p.MMonsterId);
				}
			}
		}
	}
}
