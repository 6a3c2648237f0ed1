/*
 * Shows a mini-game ranking window. On each Show it asks the server for the ranking list. It fills
 * a fixed cell for the player's own entry with the large rank sprites. It then hands every entry
 * ranked 10 or better, sorted by descending score, to a layout element that builds a small-sprite
 * cell for each one. The request callback runs on the main thread, and both it and the
 * close-button subscription are tied to the window through AddTo before the base Show opens it.
 */
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using System.Linq;
using System.Collections.Generic;
using Otogi;
using Otogi.ApiClients;

public class AprilfoolRankingWindow : AnimationWindow
{
    /// <summary>
    /// Holds three podium sprites set in the inspector: one instance serves the small list cells
    /// and the other the large player cell.
    /// </summary>
    [System.Serializable]
    public class RankingImage
    {
        [SerializeField]
        private Sprite no1;
        [SerializeField]
        private Sprite no2;
        [SerializeField]
        private Sprite no3;
        /// <summary>
        /// Maps ranks 1 to 3 to their sprite; any other rank, such as 0 or 11, leaves image null
        /// and returns null.
        /// </summary>
        public Sprite GetImage(int rank)
        {
            Sprite image = null;
            switch (rank)
            {
                case 1: image = no1; break;
                case 2: image = no2; break;
                case 3: image = no3; break;
            }
            return image;
        }
    }

    [Header("RankingCell")]
    [SerializeField]
    private GameObject myRankingCell;

    /// <summary>
    /// Indexed by CharacterId cast to int, so each character id in the response must be a valid
    /// index into this array.
    /// </summary>
    [SerializeField]
    private Sprite[] iconList;

    [SerializeField]
    private Button closeButton;

    [SerializeField] private RespondToLayoutElement respondToLayoutElement;

    [Header("RankImage")]
    [SerializeField]
    private RankingImage rankingImageSmall;

    [SerializeField]
    private RankingImage rankingImageLarge;

    public override void Show(Window.Arguments args = null)
    {
        //----    全ランキングデータ取得    ----
        List<MiniGameRankViewModel> rankingCollection = new List<MiniGameRankViewModel>();

        OtogiApiClientCreator
            .Instance
            .GetApiClient<MiniGamesClient>()
            .GetMiniGameRankingAsync()
            .ToObservable()
            .ObserveOnMainThread()
            .Subscribe(response =>
            {
                //----    ランキングデータを格納    ----
                rankingCollection = response.Result;

                //----    自分のランキングセル生成    ----
                MiniGameRankViewModel myData = rankingCollection
                    .Where(c => c.IsPlayer == true)
                    .FirstOrDefault();
                // When no entry is flagged as the player, the own cell gets the first icon, an
                // empty name and rank and score of 0.
                if(myData == null)
                {
                    myRankingCell.GetComponent<AprilfoolRankingCell>()
                        .SetUp(iconList[0], "", 0, 0, rankingImageLarge);
                }
                else
                {
                    myRankingCell.GetComponent<AprilfoolRankingCell>()
                        .SetUp(iconList[(int)myData.CharacterId], myData.DisplayName, myData.Rank, myData.Score, rankingImageLarge);
                }

                //----    ランキングセルを生成するコレクションを生成    ----
                List<MiniGameRankViewModel> topRanks = rankingCollection
                    .Where(c => c.Rank <= 10)
                    .ToList();
                // Subtracting a's score from b's puts higher scores first: for a=300 and b=500 the
                // result is 200, so 500 sorts ahead of 300.
                topRanks.Sort((a, b) => { return (b.Score - a.Score); });
                // Clearing first keeps cells from an earlier Show from mixing with the new list.
                respondToLayoutElement.Clear();
                respondToLayoutElement.Setting(topRanks.ToArray(), (MiniGameRankViewModel data, GameObject obj) =>
                {
                    obj.SetActive(true);
                    obj.GetComponent<AprilfoolRankingCell>()
                    .SetUp(iconList[(int)data.CharacterId], data.DisplayName, data.Rank, data.Score, rankingImageSmall);
                });

                // Resetting the scroll position and refreshing after Setting makes the newly
                // assigned data visible from the first row.
                respondToLayoutElement.ScrollToTop();
                respondToLayoutElement.RefreshScrollContentData();
            })
            .AddTo(this);

        closeButton.OnClickAsObservableWithEffect().Subscribe(_ =>
        {
            base.Close();
        })
            .AddTo(this);

        base.Show(args);
    }
}
