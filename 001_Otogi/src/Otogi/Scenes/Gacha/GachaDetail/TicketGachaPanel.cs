/*
 * Gacha panel that shows the ticket gacha button layout and otherwise uses the base panel
 * unchanged.
 */
using System;
using UniRx;

namespace Otogi.Scenes.Gacha.GachaDetail
{
    /// <summary>
    /// チケットガチャの詳細パネル
    /// </summary>
    public class TicketGachaPanel : GachaPanelBase
    {
        protected override IObservable<Unit> ShowButtons()
        {
            return buttonsPanel.ShowTicketGachaButtons();
        }
    }
}
