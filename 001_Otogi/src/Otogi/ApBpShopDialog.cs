/*
 * Dialog that shows the stock of one recovery item and lets the player use one. The close button
 * is wired first, so the dialog can always be closed. The use button stays disabled until the
 * stock is known. A type with no entry in the potion table shows a stock of 0 and never wires the
 * use button. A use posts the item, reloads user data through UpdateAtom, and only then closes the
 * dialog and calls OnUsed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Otogi.ApiClients;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi
{
    /// <summary>
    /// AP/BP/DPの回復薬を使うダイアログ 所持数を表示し、使うと一つ消費して回復する
    /// </summary>
    public class ApBpShopDialog : Dialog
    {
        public enum PotionType
        {
            Ap,
            Bp,
            Dp,
        }

        public new class Arguments : Dialog.Arguments
        {
            public PotionType Type;
            //! 回復薬を使ったとき
            public Action OnUsed;
            //! 閉じたとき
            public Action OnClosed;

            public Arguments(PotionType type, Action onUsed, Action onClosed)
            {
                Type = type;
                OnUsed = onUsed;
                OnClosed = onClosed;
            }
        }

        //! 回復薬のアイテム DPを回復するアイテムはEffectItemIdにない
        private static readonly Dictionary<PotionType, EffectItemId> potions = new Dictionary<PotionType, EffectItemId>
        {
            { PotionType.Ap, EffectItemId.HealAP },
            { PotionType.Bp, EffectItemId.HealBP },
        };

        [SerializeField] private Text messageLabel;
        [SerializeField] private Button useButton;
        [SerializeField] private Button closeButton;

        protected override void DialogAwake(Dialog.Arguments args)
        {
            var arguments = (Arguments)args;
            closeButton.OnClickAsObservableWithEffect().Take(1).Subscribe(_ =>
            {
                Close();
                arguments.OnClosed?.Invoke();
            }).AddTo(this);

            // Disabled before the stock request, so the dialog cannot post a use before the stock
            // is known.
            useButton.interactable = false;
            if (!potions.TryGetValue(arguments.Type, out var potion))
            {
                // The type name is upper-cased for the label, e.g. Dp becomes "DP".
                messageLabel.text = string.Format("{0}回復藥：0", arguments.Type.ToString().ToUpper());
                return;
            }
            // The enum value itself serves as the master item id sent to the items API.
            var mItemId = (int)potion;
            var client = OtogiApiClientCreator.Instance.GetApiClient<UItemsClient>();
            client.SearchUItemAsync(new[] { mItemId }).ToObservable().ObserveOnMainThread().Subscribe(response =>
            {
                // Sums every returned entry with this id; with none, the stock is 0 and the button
                // stays disabled.
                var stock = response.Result.Where(x => x.MItemId == mItemId).Sum(x => x.Stock);
                messageLabel.text = string.Format("{0}回復藥：{1}", arguments.Type.ToString().ToUpper(), stock);
                useButton.interactable = stock > 0;
            }).AddTo(this);

            // Take(1) allows a single use per dialog, and OnUsed runs only after the user data
            // reload, so callers see the updated values.
            useButton.OnClickAsObservableWithEffect().Take(1)
                .SelectMany(_ => client.PostUseUitemAsync(mItemId, 1).ToObservable())
                .SelectMany(_ => GlobalDataManager.Instance.UpdateAtom())
                .ObserveOnMainThread()
                .Subscribe(_ =>
                {
                    Close();
                    arguments.OnUsed?.Invoke();
                }).AddTo(this);
        }
    }
}
