/*
 * Gacha panel that shows the three-button layout and otherwise uses the base panel unchanged.
 */
using System;
using UniRx;

namespace Otogi.Scenes.Gacha.GachaDetail
{
    /// <summary>
    /// 三種のガチャの詳細パネル
    /// </summary>
    public class ThreeButtonAnotherGachaPanel : GachaPanelBase
    {
        protected override IObservable<Unit> ShowButtons()
        {
            return buttonsPanel.ShowThreeAnotherGachaButtons();
        }
    }
}
