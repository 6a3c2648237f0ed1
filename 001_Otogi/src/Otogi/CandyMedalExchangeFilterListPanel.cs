/*
 * Builds one clickable banner per exchange filter group, each of which switches the exchange
 * scroll list to its filter. Groups are sorted by Order, and a banner is instantiated for each
 * group, with its filter id kept in FilterList. The scroll list is filled at once with the first
 * mapped filter id, or 0 when there are no groups. Banner images download in parallel, and the
 * returned observable shows the banners, sets their sprites and wires their clicks only after
 * every download finishes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Otogi.ApiClients;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi
{
	/// <summary>
	/// 交換フィルター
	/// </summary>
	public class CandyMedalExchangeFilterListPanel : MonoBehaviour
	{
		[SerializeField]
		private Transform contentTransform;

		[SerializeField]
		private GameObject fileterBanner;

		public IObservable<Unit> SettingFilterList(EventExchangeViewModel exchangeViewModel, List<EventExchangeItemViewModel> Items, EventViewModel eventViewModel, List<UItemViewModel> currencies)
		{
			List<string> bannerUrl = new List<string>();
			List<GameObject> banners = new List<GameObject>();

			// Sorts the view model's list in place by ascending Order, so banners, URLs and loaded
			// sprites all share the same index order.
			exchangeViewModel.FilterGroups.Sort((a, b) => a.Order - b.Order);
			foreach (var filter in exchangeViewModel.FilterGroups)
			{
				var banner = GameObject.Instantiate(fileterBanner, contentTransform);
				// A null URI is stored as an empty string so the URL list stays index-aligned with
				// the banners.
				bannerUrl.Add(filter.BannerResourceUri ?? "");
				banners.Add(banner);

				FilterList.Add(banner, filter.Id);
			}

			List<IObservable<Sprite>> bannerLoad = new List<IObservable<Sprite>>();
			foreach (var banner in bannerUrl)
			{
				bannerLoad.Add(OtogiAssetBundleManager.Instance.DownloadStaticImage(banner));
			}

			// 初期設定
			scrollListPanel.SettingContentData(() => { }, exchangeViewModel.Items, eventViewModel, currencies, FilterList.FirstOrDefault().Value);

			// WhenAll emits once, with the sprites in bannerLoad order, so index i pairs each
			// sprite with its banner.
			return Observable.WhenAll(bannerLoad).ObserveOnMainThread().SelectMany(sprList =>
			{
				int i = 0;
				foreach (var banner in banners)
				{
					banner.SetActive(true);
					banner.GetComponent<Image>().sprite = sprList[i];
					// Each click looks up this banner's filter id, and the subscription lives as
					// long as this panel.
					banner.GetComponent<Button>().OnClickAsObservableWithEffect().Subscribe(_ =>
					{
						scrollListPanel.SetCurrentList(FilterList[banner]);
					}).AddTo(this);


					i++;
				}

				return Observable.ReturnUnit();
			});
		}

		[SerializeField]
		private ExchangeScrollListPanel scrollListPanel;

		Dictionary<GameObject, int> FilterList = new Dictionary<GameObject, int>();
	}
}
