/*
 * Prepares one gacha banner for display. It shows the last-day badge from the gacha's badges, and
 * it starts endless medal animations when the master badges include the festival flag. It then
 * downloads the banner image, assigns it on the main thread, and returns an observable that emits
 * once after the sprite is set.
 */
using UnityEngine;
using Otogi.ApiClients;
using UnityEngine.UI;
using static Constant;
using System;
using UniRx;
using DG.Tweening;
namespace Otogi.Scenes.Gacha
{
    public class GachaBanner : MonoBehaviour
    {
        [SerializeField] private Image banner;
        [SerializeField] private GameObject medal;
        [SerializeField] private GameObject withMedal;
        [SerializeField] private GameObject firstDay;
        [SerializeField] private GameObject lastDay;
        [SerializeField] private Button button;

        public Button Button
        {
            get {
                return this.button;
            }
        }

        public IObservable<Unit> SetData(AvailableGachaViewModel gacha) {
            this.lastDay.SetActive(gacha.Badges.HasFlag(GachaBadge.LastDay));
            if (gacha.MasterBadges.HasFlag(GachaBadge.Fes)) {
                this.medal.SetActive(true);
                this.withMedal.SetActive(true);
                // Spins the medal one full turn around Y each second at constant speed, repeating
                // forever because of the loop count of -1.
                this.medal.transform.DORotate(new Vector3(0f, 360f, 0f), 1.0f, RotateMode.FastBeyond360)
                    .SetEase(Ease.Linear)
                    .SetLoops(-1);
                // Hops three times, 10 units high, over 3 seconds, back to the current local
                // position, and repeats forever.
                this.withMedal.transform.DOLocalJump(this.withMedal.transform.localPosition, 10f, 3, 3.0f)
                    .SetLoops(-1);
            }
            return OtogiAssetBundleManager.Instance.DownloadStaticImage(gacha.BannerResourceUri)
            .ObserveOnMainThread()
            .ContinueWith(sprite => {
                this.banner.sprite = sprite;
                return Observable.ReturnUnit();
            });
        }
    }
}
