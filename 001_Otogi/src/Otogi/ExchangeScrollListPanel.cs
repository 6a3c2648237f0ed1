/*
 * Keeps the full exchange item list and context, and hands the base panel only the items tagged
 * with the chosen filter group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Otogi.ApiClients;

namespace Otogi
{
	/// <summary>
	/// フィルターグループごとの交換品リスト 選んだグループの交換品だけをExchangeScrollPanelに並べる
	/// </summary>
	public class ExchangeScrollListPanel : ExchangeScrollPanel
	{
		private Action onClosed;
		private List<EventExchangeItemViewModel> items;
		private EventViewModel eventViewModel;
		private List<UItemViewModel> currencies;

		/// <summary>
		/// Must run before SetCurrentList, which filters the list stored here.
		/// </summary>
		public void SettingContentData(Action onClosed, List<EventExchangeItemViewModel> items, EventViewModel eventViewModel, List<UItemViewModel> currencies, int filterId)
		{
			this.onClosed = onClosed;
			this.items = items;
			this.eventViewModel = eventViewModel;
			this.currencies = currencies;
			SetCurrentList(filterId);
		}

		public void SetCurrentList(int filterId)
		{
			// Items with no filter groups never appear. This calls the base class overload with
			// four arguments, not this method.
			SettingContentData(onClosed, items.Where(x => x.FilterGroups != null && x.FilterGroups.Any(f => f.Id == filterId)).ToList(), eventViewModel, currencies);
		}
	}
}
