/*
 * Fills one row of the ranking list from one entry's values. SetUp uses the highlighted background
 * when the entry's user id matches the logged-in user's id. It writes the rank, monster icon,
 * friend badge, name, level, introduction and score. A trophy name from master data appears only
 * when trophyId has a value. The detail button is hidden, but its click handler still passes the
 * party to the RankingOrganization on organizationPanel and shows that panel.
 */
using UnityEngine;
using UnityEngine.UI;
using Otogi.ApiClients;
using UniRx;

namespace Otogi
{
	/// <summary>
	/// ランキング　セル
	/// </summary>
	public class RankingCell : MonoBehaviour
	{
		// 順位
		[SerializeField]
		private Text rank;

		// アイコン
		[SerializeField]
		private ItemIcon icon;

		// フレンドバッジ
		[SerializeField]
		private GameObject friendBadge;

		// プレイヤー名
		[SerializeField]
		private Text playerName;

		// このプレイヤーのプレイヤーランク
		[SerializeField]
		private Text playerRank;

		// プレイヤーのコメント
		[SerializeField]
		private Text playerComment;

		// プレイヤーのメダル
		[SerializeField]
		private GameObject playerMedal;

		// メダルがないときはこの文章
		[SerializeField]
		private Text playerMedalText;

		// ボタン
		[SerializeField]
		private Button detailButton;

		// スコア（獲得ダメージ)
		[SerializeField]
		private Text point;

		// セルの背景画像の管理
		[SerializeField]
		private BackgroundImage backGroundImage;

		// BackgroundImageクラス
		[System.Serializable]
		private class BackgroundImage
		{
            // デフォルトを感じさせる部分：本人じゃないときのイメージ
			[SerializeField]
			private GameObject Other;

            // 本人だけはいるイメージ
			[SerializeField]
			private GameObject User;

			// 画像を切り替える関数
			public void SwitchImage(bool isUser)
			{
				// Each call leaves exactly one of the two background objects active.
				if (isUser)
				{
					Other.SetActive(false);
					User.SetActive(true);
				}
				else
				{
					Other.SetActive(true);
					User.SetActive(false);
				}
			}
		}

		// 以下、部隊確認に必要なデータ
		// 部隊編成のオブジェクト
		[SerializeField]
		private GameObject organizationPanel;

		/// <summary>
		/// セルの初期設定
		/// </summary>
		public void SetUp(int userId, int iconId, string playerName, int rank, bool friendFlag, int playerLevel, string playerIntroduction, int? trophyId, long score, StadiumRankingPartyViewModel[] party)
		{
			// 自身のセルだったら背景を変える
			if (userId == GlobalDataManager.Instance.Atom.Value.UUserId)
			{
				backGroundImage.SwitchImage(true);
			}
			else
			{
				backGroundImage.SwitchImage(false);
			}

			// 順位
			this.rank.text = rank.ToString();

			// アイコン
			icon.SetItem(ItemType.Monster, iconId);

			// フレンドバッジ
			friendBadge.SetActive(friendFlag);

			// プレイヤー名
			this.playerName.text = playerName;

			// プレイヤーのレベル
			playerRank.text = playerLevel.ToString();

			// プレイヤーの自己紹介文
			playerComment.text = playerIntroduction;

			// プレイヤーのメダル
			if (trophyId == null)
			{
				playerMedal.SetActive(false);
			}
			else
			{
				// trophyId.Value is used as a key into the MTrophies master table, and the label
				// shows that trophy's Name.
				playerMedalText.text = MasterDataManager.Instance.MTrophies[trophyId.Value].Name;
				playerMedal.SetActive(true);
			}

			// スコア（与ダメージ)
			point.text = string.Format("{0:#,0} ", score);

			// 部隊確認を一時隠す
			detailButton.gameObject.SetActive(false);

			// 部隊編成確認
			detailButton.OnClickAsObservableWithEffect()
				.Subscribe(_ =>
				{
					// 中身データ渡して
					organizationPanel.GetComponent<RankingOrganization>().SetUp(party);
					organizationPanel.SetActive(true);
				})
				.AddTo(this);
		}
	}
}
