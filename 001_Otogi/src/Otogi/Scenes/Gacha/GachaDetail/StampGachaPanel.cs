/*
 * Gacha panel that shows the stamp gacha button layout and otherwise uses the base panel
 * unchanged.
 */
using System;
using UniRx;

namespace Otogi.Scenes.Gacha.GachaDetail
{
    /// <summary>
    /// スタンプガチャの詳細パネル
    /// </summary>
    public class StampGachaPanel : GachaPanelBase
    {
        protected override IObservable<Unit> ShowButtons()
        {
            return buttonsPanel.ShowStampGachaButtons();
        }
    }
}
