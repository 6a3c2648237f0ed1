/*
 * Home scene. SceneAwake hides the two banner templates. SceneStart first refreshes the user's
 * parties, then fetches home data and clones a template for each banner, in position order and
 * then by Order. Large positions use the large template, and the remaining positions use the icon
 * template set up one of two ways. Initialization is signalled after all banners are built.
 */
using System.Linq;
using UniRx;
using UnityEngine;
using Otogi.ApiClients;

namespace Otogi
{
    /// <summary>
    /// ホームのシーン サーバーのホーム情報のバナーを位置ごとに並べる (左右下は大きいバナー、ユニゾン・討伐戦はアイコン、コラボは跳ねるアイコン)
    /// ユーザーの編成(UPartys)もここで読み込み、ホームから行く編成画面や出撃がそれを使う
    /// </summary>
    public class HomeTopScene : SceneBase
    {
        [SerializeField] private HomeBannerData largeBanner;
        [SerializeField] private HomeBannerData iconBanner;
        [SerializeField] private Transform bannerParent;

        public override void SceneAwake(object context, object result, Transition transition)
        {
            // The templates stay hidden, and only the copies are activated below.
            largeBanner.gameObject.SetActive(false);
            iconBanner.gameObject.SetActive(false);
        }

        public override void SceneStart(Subject<Unit> onSceneInitialized)
        {
            // Parties are refreshed before the home request is made.
            GlobalDataManager.Instance.UpdateUPartys()
                .SelectMany(_ => OtogiApiClientCreator.Instance.GetApiClient<HomeClient>().GetHomeAsync().ToObservable())
                .ObserveOnMainThread()
                .Subscribe(response =>
                {
                    // A missing banner list counts as empty.
                    foreach (var banner in (response.Result.Banners ?? new System.Collections.Generic.List<HomeBannerViewModel>()).OrderBy(b => b.HomeBannerPosition).ThenBy(b => b.Order))
                    {
                        // Depends on the large positions being declared at or before Down in
                        // HomeBannerPosition.
                        var large = banner.HomeBannerPosition <= HomeBannerPosition.Down;
                        var data = Instantiate(large ? largeBanner : iconBanner, bannerParent);
                        data.name = $"{banner.HomeBannerPosition}Banner{banner.Order}";
                        if (large)
                        {
                            data.gameObject.SetActive(true);
                            data.SetBasicBannerData(banner);
                        }
                        else if (banner.HomeBannerPosition == HomeBannerPosition.Collaboration)
                        {
                            // Collaboration banners are left inactive here, and only their data is
                            // set.
                            data.SetBannerData(banner);
                        }
                        else
                        {
                            data.gameObject.SetActive(true);
                            data.SetUnisonRaidBannerData(banner);
                        }
                    }
                    onSceneInitialized.OnNext(Unit.Default);
                    onSceneInitialized.OnCompleted();
                })
                .AddTo(this);
        }
    }
}
