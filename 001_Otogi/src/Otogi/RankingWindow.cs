/*
 * Shows a boss event's stadium ranking with two pairs of toggles: this week against last week, and
 * top players against the user's bracket. Show fetches all four lists and both quest names in one
 * request and stores them. Only then does it open the window on this week's top players. Each
 * click reads the stored arrays. previousWeekFlag and userRankingFlag remember each pair's choice,
 * so a click in one pair picks the matching list for the other. RankingToggle reports its state
 * from its visible on object, not its isOn field, so SwitchButton must follow SetIsOn for a change
 * to count.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using Otogi.ApiClients;

namespace Otogi
{
	/// <summary>
	/// ランキング画面ウィンドウ
	/// </summary>
	public class RankingWindow : AnimationWindow
	{
		// 現在開催中のボスの名前
		[SerializeField]
		[Header("Text")]
		private Text bossName;

		// 今週のランキングへのボタン
		[Header("Button")]
		[SerializeField]
		private RankingToggle thisWeekToggle;

		// 先週のランキングへのボタン
		[SerializeField]
		private RankingToggle previousWeekToggle;

		// 上位プレイヤーを確認用のボタン
		[SerializeField]
		private RankingToggle topPlayerToggle;

		// 対象プレイヤーを確認用のボタン
		[SerializeField]
		private RankingToggle userBracketPlayerToggle;

		// 閉じるボタン
		[SerializeField]
		private Button closeButton;

		// ランキング表示部分
		[Header("Respond")]
		[SerializeField]
		private RespondToLayoutElement respondToLayoutElement;

		// スクロールバー：ランキングがなければ隠す
		[SerializeField]
		private GameObject scrollbar;

		// リストになにもないときに出るパネル
		[Header("Panel")]
		[SerializeField]
		private GameObject noDataPanel;

		// 引数
		public class Arguments : Window.Arguments
		{
			// ボスのイベントId
			public int EventId { get; set; }

			public Arguments(int eventId)
			{
				EventId = eventId;
			}
		}

		private StadiumRankingEntryViewModel[] thisWeekTopPlayers;
		private StadiumRankingEntryViewModel[] thisWeekUserBracketPlayers;
		private StadiumRankingEntryViewModel[] previousWeekTopPlayers;
		private StadiumRankingEntryViewModel[] previousWeekUserBracketPlayers;

		// 今週のクエスト名
		private string thisWeekQuestName;

		// 先週のクエスト名
		private string previousWeekQuestName;

		// ランキングフラグ
		private bool userRankingFlag;
		private bool previousWeekFlag;

		public override void Show(Window.Arguments args)
		{
			// The args must be RankingWindow.Arguments, because EventId is read from the cast
			// result with no null check.
			var windowArgs = args as Arguments;

			// 閉じるボタン
			closeButton.OnClickAsObservableWithEffect()
				.Subscribe(_ =>
				{
					Close();
				})
				.AddTo(this);

			// ランキング情報取得
			OtogiApiClientCreator.Instance.GetApiClient<StadiumRankingClient>()
				.GetStadiumRankingAsync(windowArgs.EventId)
				.ToObservable()
				.ObserveOnMainThread()
				.Subscribe(response =>
				{
					// データ格納
					var result = response.Result;
					thisWeekQuestName = result.ThisWeekQuestName;
					thisWeekTopPlayers = result.ThisWeekTopPlayers;
					thisWeekUserBracketPlayers = result.ThisWeekUserBracketPlayers;
					previousWeekQuestName = result.PreviousWeekQuestName;
					previousWeekTopPlayers = result.PreviousWeekTopPlayers;
					previousWeekUserBracketPlayers = result.PreviousWeekUserBracketPlayers;

					// base.Show waits until the response has been stored on the main thread, so
					// the window opens only once every list is available to the toggles.
					base.Show(args);

					//	ボス名セット：今週のランキング
					bossName.text = thisWeekQuestName;

                    // ランキングの表示
					SettingRanking(thisWeekTopPlayers);

					// 各ボタンの設定
					SettingButtons();
				});
		}

		/// <summary>
		/// ランキングの表示
		/// </summary>
		private void SettingRanking(StadiumRankingEntryViewModel[] rankingEntryViewModel)
		{
			// パネルを隠す
			noDataPanel.SetActive(false);
			// Both panels are reset first, so whichever branch runs leaves exactly one of
			// scrollbar and noDataPanel visible.
			scrollbar.SetActive(true);

			// ランキングリスト
			respondToLayoutElement.Clear();

			// リストに中身がある時は入れる
			if (rankingEntryViewModel.Any())
			{
				// The callback gets each entry together with the object built for it and fills
				// that object's RankingCell. The content is then refreshed and scrolled back to
				// the first row.
				respondToLayoutElement.Setting(rankingEntryViewModel, (data, obj) =>
				{
					obj.GetComponent<RankingCell>()
						.SetUp(data.UUserId, data.MMonsterId, data.Name, data.Rank, data.IsFriend, data.Level, data.Introduction, data.MTrophyId, data.Score, data.Party);
				});
				respondToLayoutElement.RefreshScrollContentData();
				respondToLayoutElement.ScrollToTop();
			}
			// なかったらパネルを出す
			else
			{
				scrollbar.SetActive(false);
				noDataPanel.SetActive(true);
			}
		}

		/// <summary>
		/// ボタンの処理（中身）
		/// </summary>
		private void SettingButtons()
		{
			// 閉じるボタン
			closeButton.OnClickAsObservableWithEffect()
				.Subscribe(_ =>
				{
					Close();
				});

			// 今週のランキングボタン
			thisWeekToggle.SetIsOn(true);
			// OnClickButton calls SwitchButton right away, so the SetIsOn(true) just before it is
			// what makes the this-week "on" image visible at start.
			thisWeekToggle.OnClickButton()
				.Subscribe(_ =>
				{
					// ボタンがオン以外だったら
					if (!thisWeekToggle.GetIsOn())
					{
						// シングル：ユーザー　今週の設定
						previousWeekFlag = false;

						// シングル：ユーザー　ランキングフラグで弾く
						if (userRankingFlag)
						{
							// 今週ドラゴンランキング
							SettingRanking(thisWeekUserBracketPlayers);
						}
						else
						{
							// 今週みんなランキング
							SettingRanking(thisWeekTopPlayers);
						}

						// 今週オン
						thisWeekToggle.SetIsOn(true);
						thisWeekToggle.SwitchButton();

						// 先週オフ
						previousWeekToggle.SetIsOn(false);
						previousWeekToggle.SwitchButton();

						// ボタンをオンは反映したから、改めて先週か今週を確認する
						if (thisWeekToggle.GetIsOn())
						{
							// ボス名セット：今週のランキング
							bossName.text = thisWeekQuestName;
						}
					}
				});

			// 先週のランキングボタン
			previousWeekToggle.SetIsOn(false);
			// Starts unselected, showing its off image, to match the initial this-week view.
			previousWeekToggle.OnClickButton()
				.Subscribe(_ =>
				{
					// ボタンがオン以外だったら
					if (!previousWeekToggle.GetIsOn())
					{
						// プレイヤー　先週の設定
						previousWeekFlag = true;

						// プレイヤー　ランキングフラグで弾く
						if (userRankingFlag)
						{
							// 先週ドラゴンランキング：ドラゴン
							SettingRanking(previousWeekUserBracketPlayers);
						}
						else
						{
							// 先週みんなランキング：プレイヤー
							SettingRanking(previousWeekTopPlayers);
						}

						// 先週オン
						previousWeekToggle.SetIsOn(true);
						previousWeekToggle.SwitchButton();

						// 今週オフ
						thisWeekToggle.SetIsOn(false);
						thisWeekToggle.SwitchButton();

						// ボタンをオンでは反映したから、改めて先週か今週を確認する
						if (previousWeekToggle.GetIsOn())
						{
							// ボス名セット：先週のランキング
							bossName.text = previousWeekQuestName;
						}
					}
				});

			// プレイヤーランキングボタン
			topPlayerToggle.SetIsOn(true);
			// The top-player view starts selected, which matches the list Show displayed first.
			topPlayerToggle.OnClickButton()
				.Subscribe(_ =>
				{
					// ボタンがオン以外だったら
					if (!topPlayerToggle.GetIsOn())
					{
						// プレイヤーじゃない
						userRankingFlag = false;

						// 先週か今週で弾く
						if (previousWeekFlag)
						{
							// 先週フラグ：トッププレイヤー
							SettingRanking(previousWeekTopPlayers);
						}
						else
						{
							// 今週フラグ：トッププレイヤー
							SettingRanking(thisWeekTopPlayers);
						}

						// プレイヤーボタンオン
						topPlayerToggle.SetIsOn(true);
						topPlayerToggle.SwitchButton();

						// ドラゴンボタンオフ
						userBracketPlayerToggle.SetIsOn(false);
						userBracketPlayerToggle.SwitchButton();
					}
				});

			// ドラゴンランキングボタン
			userBracketPlayerToggle.SetIsOn(false);
			// Mirrors the top-player handler. The bracket list for the week in previousWeekFlag is
			// shown, and the top-player toggle is cleared.
			userBracketPlayerToggle.OnClickButton()
				.Subscribe(_ =>
				{
					// ボタンがオン以外だったら
					if (!userBracketPlayerToggle.GetIsOn())
					{
						// ドラゴンランキング
						userRankingFlag = true;

						// 先週か今週で弾く
						if (previousWeekFlag)
						{
							// 先週フラグ：ドラゴン
							SettingRanking(previousWeekUserBracketPlayers);
						}
						else
						{
							// 今週フラグ：ドラゴン
							SettingRanking(thisWeekUserBracketPlayers);
						}

						// ドラゴンボタンオン
						userBracketPlayerToggle.SetIsOn(true);
						userBracketPlayerToggle.SwitchButton();

						// プレイヤーボタンオフ
						topPlayerToggle.SetIsOn(false);
						topPlayerToggle.SwitchButton();
					}
				});
		}

		// ボタンクラス
		[System.Serializable]
		private class RankingToggle
		{
			[SerializeField]
			private Button button;
			[SerializeField]
			private GameObject on;
			[SerializeField]
			private GameObject off;

			/// <summary>
			/// isOn is only the requested state. It reaches the on and off images through
			/// SwitchButton.
			/// </summary>
			private bool isOn;

			// ボタンクリック
			public IObservable<Unit> OnClickButton()
			{
				// Subscribing also applies the current isOn to the images, so SetIsOn must be
				// called before this.
				SwitchButton();
				return button.OnClickAsObservableWithEffect();
			}

			// ボタン切り替え
			public void SwitchButton()
			{
				if (isOn)
				{
					on.SetActive(true);
					off.SetActive(false);
				}
				else
				{
					on.SetActive(false);
					off.SetActive(true);
				}
			}

			// ボタンのオンオフ
			public bool GetIsOn()
			{
				// Returns what SwitchButton last applied, which can differ from isOn between a
				// SetIsOn call and the next SwitchButton.
				return on.activeSelf;
			}
			public void SetIsOn(bool isOn)
			{
				this.isOn = isOn;
			}
		}
	}
}
