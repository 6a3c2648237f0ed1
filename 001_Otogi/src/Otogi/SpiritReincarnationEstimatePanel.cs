/*
 * Material estimate panel: AddEstimateData and RemoveEstimateData keep the chosen spirits keyed by
 * Id and rebuild the text. The transform configurations are requested on the first add and then
 * kept; until they arrive, ShowEstimate does nothing.
 */
using System.Collections.Generic;
using System.Linq;
using Otogi.ApiClients;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi
{
    /// <summary>
    /// 選んだ精霊を転生させると得られる素材の見込み 転生の設定(稀有度・レベル帯ごとの素材と数)はサーバーから読む
    /// </summary>
    public class SpiritReincarnationEstimatePanel : MonoBehaviour
    {
        [SerializeField] private Text estimateText;

        private List<TranformConfigurationViewModel> configurations;
        private readonly Dictionary<int, USpiritViewModel2> selected = new Dictionary<int, USpiritViewModel2>();

        public void AddEstimateData(USpiritViewModel2 uSpirit)
        {
            // Keyed by Id, so adding the same spirit twice keeps one entry.
            selected[uSpirit.Id] = uSpirit;
            if (configurations != null)
            {
                ShowEstimate();
                return;
            }
            OtogiApiClientCreator.Instance.GetApiClient<USpiritsClient>().GetTransformConfigrationsAsync().ToObservable()
                .ObserveOnMainThread()
                .Subscribe(response =>
                {
                    configurations = response.Result;
                    ShowEstimate();
                })
                .AddTo(this);
        }

        public void RemoveEstimateData(int uSpiritId)
        {
            selected.Remove(uSpiritId);
            ShowEstimate();
        }

        private void ShowEstimate()
        {
            if (configurations == null)
            {
                return;
            }
            // Each selected spirit contributes every configuration that applies; results are
            // grouped by material with their quantities summed, e.g. two spirits matching a rule
            // for 3 of one material give "name ×6".
            var materials = selected.Values
                .SelectMany(uSpirit => configurations.Where(c => Applies(c, uSpirit)))
                .GroupBy(c => c.MMaterialId)
                .Select(g => $"{MasterDataManager.Instance.MMaterials[g.Key].Name} ×{g.Sum(c => c.Quantity)}");
            // An empty selection gives empty text.
            estimateText.text = string.Join("\n", materials);
        }

        private static bool Applies(TranformConfigurationViewModel configuration, USpiritViewModel2 uSpirit)
        {
            // Null fields act as wildcards, and the level bounds are inclusive, so a level-10
            // spirit matches FromLevel 10 through UpToLevel 10.
            return (configuration.Rarity == null || configuration.Rarity == MasterDataManager.Instance.MSpirits[uSpirit.MSpiritId].Rarity)
                && (configuration.FromLevel == null || uSpirit.Level >= configuration.FromLevel)
                && (configuration.UpToLevel == null || uSpirit.Level <= configuration.UpToLevel);
        }
    }
}
