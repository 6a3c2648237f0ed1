/*
 * Gacha panel that shows the normal gacha button layout and otherwise uses the base panel
 * unchanged.
 */
using System;
using UniRx;

namespace Otogi.Scenes.Gacha.GachaDetail
{
    /// <summary>
    /// 通常ガチャの詳細パネル
    /// </summary>
    public class NormalGachaPanel : GachaPanelBase
    {
        protected override IObservable<Unit> ShowButtons()
        {
            return buttonsPanel.ShowNormalGachaButtons();
        }
    }
}
