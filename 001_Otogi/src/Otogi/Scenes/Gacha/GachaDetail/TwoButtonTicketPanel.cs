/*
 * Gacha panel that shows the two-ticket button layout and otherwise uses the base panel unchanged.
 */
using System;
using UniRx;

namespace Otogi.Scenes.Gacha.GachaDetail
{
    /// <summary>
    /// ボタン二つのチケットガチャの詳細パネル
    /// </summary>
    public class TwoButtonTicketPanel : GachaPanelBase
    {
        protected override IObservable<Unit> ShowButtons()
        {
            return buttonsPanel.ShowTwoTicketGachaButtons();
        }
    }
}
