/*
 * Loads a banner sprite and wires the banner button to change scene when clicked. Each setup
 * method builds a path from the view model's ImagePath, downloads the sprite, assigns it to
 * bannerImage, and only then subscribes to clicks, so no click is handled here before the image
 * arrives. Subscriptions are tied to this component's lifetime through AddTo. The icon variants
 * also start an endless jump tween on the image.
 */
namespace Otogi
{
    using ApiClients;
    using DG.Tweening;
    using System;
    using UniRx;
    using UnityEngine;
    using UnityEngine.UI;

    /// <summary>
    /// バナーのボタンが持つデータを格納するクラス
    /// </summary>
    public class HomeBannerData : MonoBehaviour
    {
        /// <summary>
        /// バナーData
        /// </summary>
        [SerializeField]
        private Image bannerImage;

        [SerializeField]
        private Button bannerButton;

        public void SetBasicBannerData(HomeBannerViewModel bannerData, Action callBack = null)
        {
            // Large banners come from the "Banner/Large/" folder, while the other two methods use
            // "Banner/Icon/".
            SingletonMonoBehaviour<OtogiAssetBundleManager>.Instance.DownloadStaticImage("Banner/Large/" + bannerData.ImagePath).
            Subscribe(spr =>
            {
                bannerImage.sprite = spr;

                // A banner without a button still shows its image; setup stops once the sprite is
                // set.
                if(this.bannerButton == null)
                {
                    return;
                }

                // Take(1) handles only the first click, so repeated taps cannot request several
                // scene changes.
                bannerButton.OnClickAsObservableWithEffect()
                .Take(1)
                .Subscribe(_ =>
                {
                    // The optional callback runs before any transition is requested.
                    if (callBack != null)
                    {
                        callBack();
                    }

                    // Cases are checked in order, MovePageId first and then MovePageMWorldId; any
                    // other pair goes to MovePageIdTransitionManager.JumpScene.
                    if (bannerData.MovePageId == 1)
                    {
                        var argGacha = new WorldMapScene.Arguments(false, false, true);
                        SceneChanger.Instance.Next(UnityConstants.UnitySceneNames.WorldMap, argGacha, new FadeTransition(), true);
                    }
                    else if (bannerData.MovePageMWorldId == 5603)
                    {
                        SceneChanger.Instance.Next(UnityConstants.UnitySceneNames.Aprilfool, default, new FadeTransition(), true);
                    }
                    else
                    {
                        MovePageIdTransitionManager.JumpScene(bannerData.MovePageId, bannerData.MovePageMWorldId);
                    }
                }).AddTo(this);
            }).AddTo(this);
        }

        /// <summary>
        /// ユニゾンレイドのバナーをセットする
        /// </summary>
        public void SetUnisonRaidBannerData(HomeBannerViewModel bannerData)
        {
            // SetLoops(-1) repeats forever: three jumps of height 10 every 3 seconds, ending at
            // the current local position.
            bannerImage.transform.DOLocalJump(bannerImage.transform.localPosition, 10f, 3, 3f).SetLoops(-1);

            SingletonMonoBehaviour<OtogiAssetBundleManager>.Instance.DownloadStaticImage("Banner/Icon/" + bannerData.ImagePath)
            .Subscribe(spr =>
            {
                bannerImage.sprite = spr;

                // There is no Take(1) or null check here, so every click jumps and bannerButton
                // must be assigned.
                bannerButton.OnClickAsObservableWithEffect()
                .Subscribe(_ =>
                {
                    MovePageIdTransitionManager.JumpScene(bannerData.MovePageId, bannerData.MovePageMWorldId);
                }).AddTo(this);
            }).AddTo(this);
        }

        /// <summary>
        /// EMU-1391 ホームバナー処理
        /// </summary>
        /// <param name="bannerData">遷移先の情報</param>
        public void SetBannerData(HomeBannerViewModel bannerData)
        {
            bannerImage.transform.DOLocalJump(bannerImage.transform.localPosition, 10f, 3, 3f).SetLoops(-1);

            SingletonMonoBehaviour<OtogiAssetBundleManager>.Instance.DownloadStaticImage("Banner/Icon/" + bannerData.ImagePath)
                .ObserveOnMainThread()
                .Select(spr =>
                {
                    bannerImage.sprite = spr;
                    // The object is shown only after its sprite has loaded.
                    this.gameObject.SetActive(true);
                    return Observable.ReturnUnit();
                }).SelectMany(_ => 
                {
                    bannerButton.OnClickAsObservableWithEffect()
                    .Subscribe(__ =>
                    {
                        if (bannerData.MovePageMWorldId == 5603)
                        {
                            SceneChanger.Instance.Next(UnityConstants.UnitySceneNames.Aprilfool, default, new FadeTransition(), true);
                        }
                        else
                        {
                            MovePageIdTransitionManager.JumpScene(bannerData.MovePageId, bannerData.MovePageMWorldId);
                        }
                    }).AddTo(this);

                    return Observable.Return(true);
                }).Subscribe(jumpAnimation =>
                {
                    return;
                }).AddTo(this);
        }
    }
}
