/*
 * Fills one friend-list row from a friend view model and an optional trophy master record, and
 * wires the row's controls. The detail button fetches the friend's deck through the API client and
 * passes its party and spirit slots to the friend scene. The toggle both reflects and edits the
 * scene's shared SelectedIds collection, then asks the scene to refresh its request button. Each
 * SettingFriendList call clears the earlier listeners before adding new ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using Otogi.ApiClients;
using Otogi.Models;
using Albevio.ApiClients;

namespace Otogi
{
    /// <summary>
    /// One row of the friend list; every serialized reference is used unchecked, so all must be
    /// assigned in the inspector.
    /// </summary>
    public class FriendData : MonoBehaviour
    {
        /// <summary>
        /// ボタン背景画像
        /// </summary>
        [SerializeField] Toggle toggle;
        /// <summary>
        /// キャラクターアイコン
        /// </summary>
        [SerializeField] ItemIcon iconImage;
        /// <summary>
        /// ランク
        /// </summary>
        [SerializeField] Text rank;
        /// <summary>
        /// 名前
        /// </summary>
        [SerializeField] Text name;
        /// <summary>
        /// トロフィー
        /// </summary>
        [SerializeField] Text trophy;
        /// <summary>
        /// 最終ログイン日
        /// </summary>
        [SerializeField] Text lastLogin;
        /// <summary>
        /// トグルボタン
        /// </summary>
        [SerializeField] Button toggleButton;
        /// <summary>
        /// 詳細ボタン
        /// </summary>
        [SerializeField] Button detailButton;
        /// <summary>
        /// 友だち選択シーン
        /// </summary>
        [SerializeField] FriendScene friendScene;

        /// <summary>
        /// フレンドリスト表示設定
        /// </summary>
        /// <param name="friend">フレンド情報</param>
        /// <param name="mTrophy">マスタトロフィー情報</param>
        public void SettingFriendList( UFriendViewModel friend , MTrophy mTrophy )
        {
            //フレンドアイテム
            iconImage.SetItem(ItemType.Monster, friend.MMonsterId);
            //ランク
            rank.text = $"{friend.Level}";
            //フレンド名
            name.text = friend.Name;
            //トロフィー名
            trophy.text = mTrophy == null ? "無設定" : mTrophy.Name;
            //最終ログイン
            lastLogin.text = ToLastLoginText(DateTime.UtcNow - friend.LastLogin) ?? "";

            //詳細ボタン押下時処理
            detailButton.onClick.RemoveAllListeners();

            // The subscription is tied to this component's lifetime by AddTo(this), so it ends
            // when the row is destroyed.
            detailButton.OnClickAsObservableWithEffect()
                        .Subscribe(_ =>
                        {
                            // The deck request completes off the Unity main thread;
                            // ObserveOnMainThread is needed before the scene's UI objects are
                            // touched.
                            OtogiApiClientCreator.Instance.GetApiClient<UFriendsClient>().GetDeckAsync(friend.Id, 0).ToObservable().ObserveOnMainThread()
                                                         .Subscribe(FileResponse =>
                                                         {
                                                             //シーンデータセット
                                                             friendScene.ViewFriendDetail(friend, FileResponse.Result.UParty, FileResponse.Result.USpiritSlots, false, false);
                                                         })
                                                         .AddTo(this);
                        })
                        .AddTo(this);

            //トグルボタン押下処理
            toggleButton.onClick.RemoveAllListeners();
            toggleButton.OnClickAsObservableWithEffect()
                      .Subscribe(_ =>
                      {
                          // Flipping isOn raises onValueChanged, so a press on this button goes
                          // through the same selection handler as a direct toggle click.
                          toggle.isOn = !toggle.isOn;
                      })
                      .AddTo(this);

            //トグルがクリックされた時の処理
            toggle.onValueChanged.RemoveAllListeners();
            // The saved selection is restored after the old listeners are removed and before the
            // new one is added, so restoring it neither edits SelectedIds nor refreshes the
            // request button.
            toggle.isOn = friendScene.SelectedIds.Contains(friend.Id);
            toggle.onValueChanged.AddListener(isOn =>       //トグルが選択されたらIdをsetFriendIdsToggleに格納し、ボタンの活性化状態を切り替える
                     {
                            ToggleCheck(isOn, friend.Id);
                            friendScene.ChangeRequestButtonInteractable();				
			});           
        }

        /// <summary>
        /// last_login情報から差分を抜いたものを取得
        /// </summary>
        private string ToLastLoginText(TimeSpan timeSpan)
        {
            string lastLogin = string.Empty;
            // Only the largest non-zero unit is shown: 1 day 3 hours gives the day text, and 0
            // days 2 hours 10 minutes gives the hour text.
            if (timeSpan.Days > 0)
            {
                lastLogin = $"{timeSpan.Days}天前";
            }
            else if (timeSpan.Hours > 0)
            {
                lastLogin = $"{timeSpan.Hours}小時前";
            }
            //5分以下は「オンライン」と表示されるが、サーバを5分ごとに落としているため、厳密に5分以下を判定できない現状は妥協案として5分までを「オンライン」としている。
            else if (timeSpan.Minutes > 5)
            {
                // Reached for 6 to 59 minutes with zero days and hours; 5 minutes or less, or a
                // negative span from a future LastLogin, falls through to the online text.
                lastLogin = "未滿1小時";
            }

            else
            {
                lastLogin = "登入中";
            }

            return lastLogin;
        }

        private void ToggleCheck(bool isOn, int friendId)
        {
            Debug.Log("isOn = " + isOn.ToString() + "friendId = " + friendId);

            // SelectedIds is owned by the scene and shared by every row, so this add or remove
            // changes the selection that the scene reads.
            if (isOn)
            {
                friendScene.SelectedIds.Add(friendId);
            }
            else
            {
                friendScene.SelectedIds.Remove(friendId);
            }
        }
    }
}
