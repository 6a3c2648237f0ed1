/*
 * Base for gacha detail panels. Show fills the name, adds one roll button per detail, toggles the
 * lineup button and loads the banner, then completes once the banner and the subclass's button
 * layout are both shown. Close disposes every subscription made while shown, destroys the cloned
 * buttons and hides the layout. A roll asks for confirmation, calls the server and shows the
 * result through the parent GachaScene. Once that result window closes, the panel emits its gacha
 * id on OnRefreshRequired.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Albevio.ApiClients;
using Otogi.ApiClients;
using Otogi.Scenes.Gacha.Windows.Lineup;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi.Scenes.Gacha.GachaDetail
{
    /// <summary>
    /// ガチャの詳細パネルの基底 バナーと名前、回すボタン(ガチャ詳細ごとに一つ)、ラインナップを見せ、
    /// 押されたら確認して回し、結果を見せたら詳細の取り直しを求める 種類ごとにボタンの並びが違う
    /// </summary>
    public abstract class GachaPanelBase : MonoBehaviour, IDetailsPanel
    {
        [SerializeField] protected ButtonsPanelController buttonsPanel;
        [SerializeField] private Image banner;
        [SerializeField] private Text gachaName;
        [SerializeField] private GachaRollButton rollButtonTemplate;
        [SerializeField] private Button lineupButton;
        [SerializeField] private LineupWindow lineupWindow;

        /// <summary>
        /// Carries the gacha id after a result window closes, so the listener can reload that
        /// gacha's details.
        /// </summary>
        private readonly Subject<int> onRefreshRequired = new Subject<int>();
        private readonly List<GachaRollButton> rollButtons = new List<GachaRollButton>();
        private readonly CompositeDisposable shownDisposable = new CompositeDisposable();
        protected GachaInfoViewModel gachaInfo;

        public IObservable<int> OnRefreshRequired => onRefreshRequired;

        /// <summary>
        /// This is looked up with GetComponentInParent on every access, so the panel must sit under
        /// a GachaScene.
        /// </summary>
        protected GachaScene Scene => GetComponentInParent<GachaScene>();

        //! 種類ごとのボタンの並びを出す
        protected abstract IObservable<Unit> ShowButtons();

        public IObservable<Unit> Show(GachaInfoViewModel info)
        {
            gachaInfo = info;
            gameObject.SetActive(true);
            gachaName.text = info.Name;
            AddButtons(info);
            // The lineup button shows only when the lineup is not closed and there is at least one
            // detail; a null list makes the count check false.
            lineupButton.gameObject.SetActive(!info.CloseLineup && info.GachaDetails?.Count > 0);
            // The lineup opens at the lowest-Order detail. This subscription goes into
            // shownDisposable, so Close must run before the next Show or a click would open the
            // lineup twice.
            lineupButton.OnClickAsObservableWithEffect()
                .Subscribe(_ => lineupWindow.Show(new LineupWindow.Arguments(info.Id, info.GachaDetails.OrderBy(d => d.Order).First().Id)))
                .AddTo(shownDisposable);
            // An empty banner URI counts as loaded at once, and WhenAll emits only after both the
            // banner and the button layout finish.
            var bannerLoaded = string.IsNullOrEmpty(info.BannerResourceUri) ? Observable.ReturnUnit()
                : OtogiAssetBundleManager.Instance.DownloadStaticImage(info.BannerResourceUri).ObserveOnMainThread()
                    .Do(sprite => banner.sprite = sprite).AsUnitObservable();
            return Observable.WhenAll(bannerLoaded, ShowButtons());
        }

        //! ガチャ詳細ごとに回すボタン
        protected virtual void AddButtons(GachaInfoViewModel info)
        {
            // A null detail list adds no buttons, and buttons are created in Order.
            foreach (var detail in (info.GachaDetails ?? new List<DetailsViewModel>()).OrderBy(d => d.Order))
            {
                // With RollsLeft set to 2, the label is the price followed by a remaining count of
                // 2; without a limit it is the price alone.
                var label = detail.RollsLeft.HasValue ? $"{GachaRollButton.PriceText(detail)} (剩餘{detail.RollsLeft}次)" : GachaRollButton.PriceText(detail);
                AddButton(detail.Order, label, detail.CanRoll, () => Roll(detail));
            }
        }

        protected void AddButton(int order, string label, bool interactable, Action onClick)
        {
            // Clones share the template's parent and are kept in rollButtons so Close can destroy
            // them.
            var rollButton = Instantiate(rollButtonTemplate, rollButtonTemplate.transform.parent);
            rollButton.name = "RollButton" + order;
            rollButton.gameObject.SetActive(true);
            rollButton.Setup(label, interactable);
            rollButton.OnClickAsObservable().Subscribe(_ => onClick()).AddTo(shownDisposable);
            rollButtons.Add(rollButton);
        }

        public virtual IObservable<Unit> Close()
        {
            // Clear disposes the click, lineup and pending roll subscriptions and leaves the
            // container usable for the next Show.
            shownDisposable.Clear();
            rollButtons.ForEach(b => Destroy(b.gameObject));
            rollButtons.Clear();
            return buttonsPanel.HideAllButtons().Do(_ => gameObject.SetActive(false));
        }

        //! 値段を見せて確認し、はいなら回す
        protected void Roll(DetailsViewModel detail)
        {
            // A pending roll lives in shownDisposable, so closing the panel before the server
            // answers means its result is not shown.
            Dialog.ShowYesNo("確認", $"要花費{GachaRollButton.PriceText(detail)}轉蛋嗎？")
                .Where(yes => yes)
                .SelectMany(_ => OtogiApiClientCreator.Instance.GetApiClient<UGachasClient>()
                    .DoRollGachaAsync(gachaInfo.Id, detail.Id).ToObservable().ObserveOnMainThread())
                .Subscribe(response => ShowResult(response.Result))
                .AddTo(shownDisposable);
        }

        //! 結果を見せたら、ガチャの詳細(残り回数、段階)を取り直してもらう
        protected void ShowResult(GachaResultViewModel result)
        {
            if (result == null) return;
            // A null result shows nothing. This subscription is tied to the panel rather than
            // shownDisposable, so the refresh request still fires after Close.
            Scene.ShowResult(result).Subscribe(_ => RequireRefresh()).AddTo(this);
        }

        protected void RequireRefresh()
        {
            onRefreshRequired.OnNext(gachaInfo.Id);
        }
    }
}
