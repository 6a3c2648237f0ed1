/*
 * Keeps a row of gacha tab buttons in step with the selected tab type and passes clicks on to the
 * scene.
 */
using Otogi.ApiClients;
using Otogi.Scenes.Gacha;
using UniRx;
using UnityEngine;

namespace Otogi
{
	public class GachaListFooter : MonoBehaviour
	{
		[SerializeField]
		GachaScene gachaScene = default;

		[SerializeField]
		GachaTab[] gachaTabs = default;

		GachaTabs type = default;

		public void SetFooterButton(GachaTabs type)
		{
			this.type = type;
			foreach (var gachaTab in gachaTabs)
			{
				// Only the selected tab is disabled; every other tab stays clickable.
				gachaTab.ChangeInteractable(gachaTab.GachaType != this.type);
				// AddTo ends these subscriptions when this component is destroyed.
				gachaTab.Button.OnClickAsObservableWithEffect().Subscribe(_ =>
				{
					this.type = gachaTab.GachaType;
					gachaScene.ChangeGachaList(gachaTab.GachaType, true);
					foreach(var tab in gachaTabs)
					{
						tab.ChangeInteractable(tab.GachaType != gachaTab.GachaType);
					}
				}).AddTo(this);
			}
		}

		/// <summary>
		/// Returns the type from the last SetFooterButton call or tab click.
		/// </summary>
		public GachaTabs GetSelectTab()
		{
			return type;
		}
	}
}
