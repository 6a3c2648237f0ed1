/*
 * Gacha panel that shows the festival button layout and otherwise uses the base panel unchanged.
 */
using System;
using UniRx;

namespace Otogi.Scenes.Gacha.GachaDetail
{
    /// <summary>
    /// ボタン一つのガチャの詳細パネル
    /// </summary>
    public class OneButtonGachaPanel : GachaPanelBase
    {
        protected override IObservable<Unit> ShowButtons()
        {
            return buttonsPanel.ShowFestivalGachaButtons();
        }
    }
}
