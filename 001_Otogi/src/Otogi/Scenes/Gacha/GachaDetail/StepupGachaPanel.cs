/*
 * Gacha panel for step-up gachas. It shows the step-up button layout and adds roll buttons only
 * for the current step.
 */
using System;
using System.Linq;
using Otogi.ApiClients;
using UniRx;

namespace Otogi.Scenes.Gacha.GachaDetail
{
    /// <summary>
    /// ステップアップガチャの詳細パネル 今の段階のガチャ詳細だけを回せる
    /// </summary>
    public class StepupGachaPanel : GachaPanelBase
    {
        protected override IObservable<Unit> ShowButtons()
        {
            return buttonsPanel.ShowStepupGachaButtons();
        }

        protected override void AddButtons(GachaInfoViewModel info)
        {
            // Details from other steps get no button, and each label starts with its step number.
            // Which buttons appear depends on the CurrentStep of the info passed to Show.
            foreach (var detail in info.GachaDetails.Where(d => d.Step == info.CurrentStep))
            {
                AddButton(detail.Order, $"STEP{detail.Step} {GachaRollButton.PriceText(detail)}", detail.CanRoll, () => Roll(detail));
            }
        }
    }
}
