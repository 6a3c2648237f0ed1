/*
 * Sets up the footer of the boss-battle event scene. It writes the event period and the exchange
 * deadline as text using zh-TW culture, then wires the back, rule, twelve-organization and quest
 * buttons. Before each click stream is subscribed, the button's runtime listeners are cleared, and
 * every subscription ends with this component through AddTo. If server time is already past
 * endDate, the quest button is disabled and left without a handler. Otherwise a click fetches the
 * event's world details and opens the quest list at the first location.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Otogi.ApiClients;
using UniRx;

namespace Otogi
{
    // ボス戦Scene Footer
    public class TenBattleEventSceneFooter : MonoBehaviour
    {
        #region const/static
        // 日付表示用カルチャー情報
        private System.Globalization.CultureInfo twCultureInfo
            = new System.Globalization.CultureInfo("zh-TW");
        #endregion

        #region Field
        [SerializeField]
        QuestListPanel questListPanel = null;

        [SerializeField]
        Text startAndEndDateText = null;

        [SerializeField]
        Text exchangeEndDateText = null;

        [SerializeField]
        Button backButton = null;

        [SerializeField]
        Button ruleButton = null;

        [SerializeField]
        Button questButton = null;

        [SerializeField]
        Button organizationTwelveButton = null;

        [SerializeField]
        TenBattleEventScene tenBattleEventScene = null;

        [SerializeField]
        RuleWindow ruleWindow = null;
        #endregion

        #region Method
        public void SettingFooterButton(
            EventViewModel eventViewModel,
            DateTime startDate,
            DateTime endDate,
            DateTime exchangeDate)
        {
            // 開始と終了時間を設定します
            startAndEndDateText.text = startDate.ToString("yyyy年MM月dd日(ddd)", twCultureInfo) + "～" +
                endDate.ToString("yyyy年MM月dd日(ddd)HH:mm", twCultureInfo) + "為止";
            // Unlike the period text, the exchange deadline leaves out the year and weekday, for
            // example "MM月dd日HH:mm" followed by the suffix.
            exchangeEndDateText.text = exchangeDate.ToString("MM月dd日HH:mm", twCultureInfo) + "為止";

            var worldsId = eventViewModel.Worlds;

            // 戻るボタン
            backButton.onClick.RemoveAllListeners();
            backButton.OnClickAsObservableWithEffect()
                .Subscribe(unit =>
                {
                    // Goes back to the previous scene with an automatic fade.
                    SceneChanger.Instance.Prev(null, new FadeTransition(FadeTransition.Control.Auto));
                }).AddTo(this);

            // ルール確認ボタン
            ruleButton.onClick.RemoveAllListeners();
            ruleButton.OnClickAsObservableWithEffect()
                .Subscribe(unit =>
                {
                    // The rule window receives the event Id of the view model passed to this
                    // method.
                    ruleWindow.Show(new RuleWindow.Arguments(eventViewModel.Id));
                }).AddTo(this);

            // 神12ボタン
            organizationTwelveButton.onClick.RemoveAllListeners();
            organizationTwelveButton.OnClickAsObservableWithEffect()
                .Subscribe(unit =>
                {
                    SceneChanger.Instance.Next(UnityConstants.UnitySceneNames.OrganizationTwelve, null, new FadeTransition(FadeTransition.Control.Auto), true);
                }).AddTo(this);

            // Server time is checked only when this method runs; a footer set up before endDate
            // keeps its quest button enabled after the event ends.
            if(GlobalDataManager.Instance.GetServerTime() > endDate)
            {
                questButton.interactable = false;
                return;
            }

            // 出陣Button
            questButton.onClick.RemoveAllListeners();
            questButton.OnClickAsObservableWithEffect()
                .Subscribe(_ =>
                {
                    var worldClient = OtogiApiClientCreator.Instance.GetApiClient<WorldsClient>();
                    // The request uses the event Id, and the panel opens at the first entry of
                    // Locations, so First() throws if the response has no locations.
                    worldClient.GetWorldsDetailsAsync(eventViewModel.Id)
                        .ToObservable()
                        .ObserveOnMainThread()
                        .Subscribe(response =>
                        {
                            // QuestListPanelの表示
                            questListPanel.Show(response.Result.Locations.First().Id, true, true, false, false, false, QuestType.TenBattle);
                        }).AddTo(this);
                }).AddTo(this);
        }
        #endregion
    }
}
