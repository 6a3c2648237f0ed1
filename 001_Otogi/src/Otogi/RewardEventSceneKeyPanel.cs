/*
 * Shows the event's key currency. It asks the item API about the event's currency entries and
 * then, on the main thread, sets the icon and the stock count from the first returned item.
 */
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using UniRx.Async;
using System.Linq;
using Otogi.ApiClients;

namespace Otogi
{
    public class RewardEventSceneKeyPanel : MonoBehaviour
    {
        [SerializeField] ItemIcon currencyIcon = default;
		[SerializeField] Text currencyQuantity = default;

        public void SettingKeyQuantity(EventViewModel eventViewModel)
        {
            if(eventViewModel.Currency.Count== 0){
                return;
            }
			OtogiApiClientCreator.Instance.GetApiClient<UItemsClient>().SearchUItemAsync(eventViewModel.Currency.AsEnumerable()).ToObservable().ObserveOnMainThread().Subscribe(response => {
				// An empty result leaves the icon and text as they were.
				var key = response.Result.FirstOrDefault();
				if (key != null)
				{
					currencyIcon.SetItem(ItemType.Item, key.MItemId);
					currencyQuantity.text = key.Stock.ToString();
				}
			}).AddTo(this);
        }
    }
}
