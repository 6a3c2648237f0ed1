/*
 * Gacha panel that shows the character gacha button layout and otherwise uses the base panel
 * unchanged.
 */
using System;
using UniRx;

namespace Otogi.Scenes.Gacha.GachaDetail
{
    /// <summary>
    /// プレミアムガチャ(キャラクター)の詳細パネル
    /// </summary>
    public class CharacterGachaPanel : GachaPanelBase
    {
        protected override IObservable<Unit> ShowButtons()
        {
            return buttonsPanel.ShowCharacterGachaButtons();
        }
    }
}
