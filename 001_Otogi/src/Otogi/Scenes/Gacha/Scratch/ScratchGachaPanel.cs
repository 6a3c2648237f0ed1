/*
 * Gacha detail panel whose action area is a scratch card. AddButtons clones an inactive card
 * template next to itself, sets it up and loads its art, and wires button 1 to start scratching.
 * Close destroys the clone before the base close runs.
 */
using System;
using Otogi.ApiClients;
using Otogi.Scenes.Gacha.GachaDetail;
using UniRx;
using UnityEngine;

namespace Otogi.Scenes.Gacha.Scratch
{
    /// <summary>
    /// スクラッチガチャの詳細パネル 見せるたびにスクラッチカード(ScratchGachaHandler)を作り直し、
    /// 始めるボタンでこすれるようにする こすり終えたら詳細の取り直しを求める
    /// </summary>
    public class ScratchGachaPanel : GachaPanelBase
    {
        [SerializeField] private ScratchGachaHandler scratchGachaHandler;

        private ScratchGachaHandler handler;

        protected override IObservable<Unit> ShowButtons()
        {
            return buttonsPanel.ShowFestivalGachaButtons();
        }

        protected override void AddButtons(GachaInfoViewModel info)
        {
            // The clone copies the template's local position and scale into its init data below,
            // so the template stays untouched as a pattern.
            handler = Instantiate(scratchGachaHandler, scratchGachaHandler.transform.parent);
            handler.name = "ScratchCard";
            handler.gameObject.SetActive(true);
            handler.TextsScrollWindow = Scene.ResultWindow;
            handler.SetInitializeData(info, new ScratchGachaHandler.InitializeData
            {
                position = scratchGachaHandler.transform.localPosition,
                size = scratchGachaHandler.transform.localScale,
            });
            handler.SetScratchCard(info.ScratchGacha.CardResourceUri).Subscribe().AddTo(handler);
            // Subscriptions are tied to the clone with AddTo, so destroying it in Close disposes
            // them; RequireRefresh is the second callback given to Subscribe.
            AddButton(1, "開始刮刮樂", info.ScratchGacha.MustScratch, () =>
                handler.StartScratch().Subscribe(_ => { }, RequireRefresh).AddTo(handler));
        }

        public override IObservable<Unit> Close()
        {
            if (handler != null)
            {
                Destroy(handler.gameObject);
            }
            return base.Close();
        }
    }
}
