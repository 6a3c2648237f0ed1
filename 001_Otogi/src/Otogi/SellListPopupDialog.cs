/*
 * Bundle-sale dialog: DialogAwake asks UGiftBoxesClient which gifts match the serialized rarity
 * and rank settings and lists them; only after that reply is the yes button wired. Yes posts every
 * listed gift box id, then closes the dialog, refreshes global data, and makes the PresentScene
 * from the arguments reset and reload its gifts.
 */
using System.Linq;
using Otogi.ApiClients;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi
{
    /// <summary>
    /// プレゼントボックスの一括売却 売却できる贈り物を並べ、はいで売ってボックスを読み直す
    /// </summary>
    public class SellListPopupDialog : Dialog
    {
        public new class Arguments : Dialog.Arguments
        {
            public PresentScene PresentScene;

            public Arguments(PresentScene presentScene)
            {
                PresentScene = presentScene;
            }
        }

        [SerializeField] private Text itemsLabel;
        [SerializeField] private Button yesButton;
        [SerializeField] private Button noButton;
        //! 売却の対象にするレアリティ・ランク (プレハブで選ぶ)
        [SerializeField] private BundleSaleRarities monsterRarities;
        [SerializeField] private BundleSaleRarities weaponRarities;
        [SerializeField] private BundleSaleRarities accessoryRarities;
        [SerializeField] private BundleSaleSkillSlotRanks skillSlotRanks;

        protected override void DialogAwake(Dialog.Arguments args)
        {
            var presentScene = ((Arguments)args).PresentScene;
            var client = OtogiApiClientCreator.Instance.GetApiClient<UGiftBoxesClient>();
            // Take(1) ends the subscription after the first click, so a second click does nothing.
            noButton.OnClickAsObservableWithEffect().Take(1).Subscribe(_ => Close()).AddTo(this);
            client.GetBundleSaleCategoryAsync(monsterRarities, weaponRarities, accessoryRarities, skillSlotRanks).ToObservable().ObserveOnMainThread()
                .Subscribe(response =>
                {
                    var items = response.Result;
                    itemsLabel.text = items.Any()
                        ? string.Join("\n", items.Select(i => $"{MasterDataManager.Instance.GetItemName(i.ItemType, i.ItemId)}x{i.Quantity}"))
                        : "沒有可賣出的道具。";
                    yesButton.interactable = items.Any();
                    // Take(1) means one click sends one sale request; the ids come from the same
                    // items shown in the label.
                    yesButton.OnClickAsObservableWithEffect().Take(1)
                        .SelectMany(_ => client.PostBundleSaleCategoryAsync(items.Select(i => i.UGiftBoxId)).ToObservable().ObserveOnMainThread())
                        .Subscribe(_ =>
                        {
                            Close();
                            GlobalDataManager.Instance.UpdateAtom();
                            presentScene.ResetGiftData();
                            presentScene.SettingGiftData();
                        }).AddTo(this);
                }).AddTo(this);
        }
    }
}
