/*
 * Fills one ranking row with an icon, a name, a rank shown as an image or as text, and a time
 * formatted as minutes and seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using Otogi;
using Otogi.ApiClients;
using UniRx;

public class AprilfoolRankingCell : MonoBehaviour
{
    [SerializeField]
    public GameObject cell;

    [SerializeField]
    private Image cellIcon;

    [SerializeField]
    private Text cellName;

    [SerializeField]
    private Text cellTime;

    [SerializeField]
    private Text cellRank;

    [SerializeField]
    private Image cellRankImage;

    public void SetUp(Sprite icon, string name, int rank, int time, AprilfoolRankingWindow.RankingImage rankImage)
    {
        cellIcon.sprite = icon;
        cellName.text = name;

        // Rank 0 shows blank text, any rank up to 3 (negatives included) takes a sprite from
        // rankImage, and higher ranks show the number.
        if(rank == 0)
        {
            cellRank.gameObject.SetActive(true);
            cellRankImage.gameObject.SetActive(false);
            cellRank.text = "";
        }
        else if(rank <= 3)
        {
            cellRank.gameObject.SetActive(false);
            cellRankImage.gameObject.SetActive(true);
            cellRankImage.sprite = rankImage.GetImage(rank);
        }
        else
        {
            cellRank.gameObject.SetActive(true);
            cellRankImage.gameObject.SetActive(false);
            cellRank.text = rank.ToString();
        }

        // Time is in seconds, so 125 becomes 02:05.
        cellTime.text = $"{time / 60:00}:{time % 60:00}";
    }
}
