/*
 * A window lets the user choose favorite battle stamps from a scrolling list of owned stamps into
 * a fixed row of favorite slots. Show remembers the initial favorites, either from the arguments
 * or as five empty entries, only while nothing is remembered yet; it then clears the slots and
 * subscribes the buttons. WindowStart fills the slots from the remembered list and builds the
 * stamp list. Clicking a list cell puts it into the first empty slot or clears its slot, and
 * clicking a slot clears it and deselects the matching list cell. Confirm collects the filled slot
 * ids, remembers them, stores them as JSON in the user preferences and sends them to the server.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Otogi.ApiClients;
using Otogi;
using Cute;
using Newtonsoft.Json;

public class StampSetWindow : AnimationWindow
{
    public class Arguments : Window.Arguments
    {
        public Arguments(UserStampViewModel[] stampList, int?[] favStampList) 
        {
            StampList = stampList;
            FavStampList = favStampList;
        }

        public UserStampViewModel[] StampList;

        public int?[] FavStampList;
    }

    [SerializeField] RespondToLayoutElement respondToLayoutElement;

    [SerializeField] Button closeButton;
    [SerializeField] Button confirmButton;
    [SerializeField] GameObject favoriteStampContent;

    [SerializeField] GameObject[] favoriteStampCell;

    // 変更前(GUIをクローズさせない事)
    List<int?> battleStampsBefore = new List<int?>();

    [SerializeField] Sprite noneImage;

    Arguments argument;

    public override void Show(Window.Arguments args)
    {
        base.Show(args);

        argument = args as Arguments;

        // 変更前が空の場合
        if (!battleStampsBefore.Any())
        {
            // 既に登録されているお気に入りIDを一旦退避記憶
            if (argument.FavStampList != null)
            {
                // The caller's array is copied into a new list, so later changes here do not
                // affect it.
                battleStampsBefore = new List<int?>(argument.FavStampList);
            }
            else
            {
                // With no favorites given, five empty entries are remembered, and ShowFavStampList
                // skips nulls, so no slot gets filled.
                battleStampsBefore = new List<int?>()
                {
                    null,
                    null,
                    null,
                    null,
                    null
                };
            }
        }

        // 生成済みの表示をクリア（覗いて見る等で表示が残る）
        foreach(var gameOject in favoriteStampCell)
        {
            // Slots keep their ids between shows, so clearing them lets ShowFavStampList find
            // empty slots again in WindowStart.
            gameOject.GetComponent<StampSetListCell>().Clear(noneImage);
        }
        
        SetupButtons();
    }

    protected override void WindowStart()
    {
        // Slots must be filled before the list is built, because each list cell reads its selected
        // state from the slot ids.
        ShowFavStampList(battleStampsBefore.ToArray());
        ShowStampList(argument.StampList);
    }
    void SetupButtons()
    {
        closeButton.OnClickAsObservableWithEffect()
            .Subscribe(_ => {
                Close();
            })
            .AddTo(autoDisposable);

        confirmButton.OnClickAsObservableWithEffect()
            .Subscribe(_ => {
                // Only confirm saves; the close button leaves battleStampsBefore unchanged, so the
                // next Show restores the earlier favorites.
                SetFavStampList();
                Close();
            })
            .AddTo(autoDisposable);                
    }

    public override void Close()
    {
        respondToLayoutElement.Clear();
        base.Close();
    }

    void ShowStampList(UserStampViewModel[] stampList)
    {
        // Sorting by MStampId keeps the order stable, so ids 12, 3, 7 are listed as 3, 7, 12.
        var stamps = stampList.OrderBy(s => s.MStampId).ToArray();

        respondToLayoutElement.Clear();
        respondToLayoutElement.Setting<UserStampViewModel>(stamps, (UserStampViewModel data, GameObject obj) =>
        {
            var cell = obj.GetComponent<StampListCell>();
            cell.Setup(data.MStampId, ItemType.Stamp);
            // A list cell starts selected when any favorite slot holds its id.
            cell.IsSelected = favoriteStampCell.Any(x => x.GetComponent<StampSetListCell>().Id == data.MStampId);
            cell.Select(cell.IsSelected);

            // Pooled cells are reused, so the previous click subscription is disposed before a new
            // one is stored; otherwise one click would run several handlers.
            if (cell.Subscription != null)
            {
                cell.Subscription.Dispose();
            }

            cell.Subscription = cell.OnClickAsObservable()
            .Subscribe(_ => {

                if (!cell.IsSelected)
                {
                    // 空冲を探す
                    var emptyCell = favoriteStampCell.Select(x => x.gameObject.GetComponent<StampSetListCell>()).Where(x => !x.Id.HasValue).FirstOrDefault();

                    // When every slot is filled, the click is ignored and the cell stays
                    // unselected.
                    if (emptyCell == null)
                    {
                        // 満杯
                        return;
                    }

                    // The first empty slot in array order is used, so slots holding 4, empty, 9
                    // take the new id in the second.
                    CreateFavStampCell(cell.Id, emptyCell);

                    cell.IsSelected = true;
                    cell.Select(cell.IsSelected);
                }
                else
                {
                    // リストから外す
                    // クリアする
                    foreach (Transform filterChild in favoriteStampContent.transform)
                    {
                        // Every slot holding the same id is cleared, not just the first.
                        if (filterChild.GetComponent<StampSetListCell>().Id == cell.Id)
                        {
                            filterChild.gameObject.GetComponent<StampSetListCell>().Clear(noneImage);
                        }
                    }

                    cell.IsSelected = false;
                    cell.Select(cell.IsSelected);
                }
                
            })
            .AddTo(autoDisposable);
        });

        respondToLayoutElement.RefreshScrollContentData();
        respondToLayoutElement.ScrollToTop();
    }


    void ShowFavStampList(int?[] battleStamps)
    {
        // Null entries are skipped, and filling stops at the first id that finds no empty slot.
        foreach(var battleStamp in battleStamps)
        {
            if(battleStamp != null)
            {
                // 空冲を探す
                var emptyCell = favoriteStampCell.Select(x => x.gameObject.GetComponent<StampSetListCell>()).Where(x => !x.Id.HasValue).FirstOrDefault();

                if (emptyCell == null)
                {
                    // 満杯
                    return;
                }

                CreateFavStampCell(battleStamp, emptyCell);
            }
        }
    }

    void CreateFavStampCell(int? id, StampSetListCell cell)
    {
        // A slot click clears the slot and deselects the list cell showing the same id, which is
        // searched in the layout's object pool.
        cell.Setup(id, ItemType.Stamp);

        cell.OnClickAsObservable()
        .Subscribe(_ =>
        {
            // お気に入りからスタンプが外されたので
            // スタンプセットウィンドウ側のスタンプ表示も選択を外す

            var target = respondToLayoutElement.ObjectPool
                            .Select(x => x.GetComponent<StampListCell>())
                            .Where(x => x.Id == cell.Id).FirstOrDefault();

            // If no pooled cell matches, only the slot is cleared.
            if (target != null)
            {
                target.IsSelected = false;
                target.Select(false);
            }
           
            cell.Clear(noneImage);
        })
        .AddTo(autoDisposable);
    }     
    
    void SetFavStampList()
    {
        // This query is deferred, so each use below runs it again and reads the current non-null
        // slot ids.
        var battleStamps = favoriteStampCell.Select(x => x.GetComponent<StampSetListCell>().Id).Where(x => x.HasValue);

        battleStampsBefore = new List<int?>(battleStamps);

        // The same JSON array of ids, for example [3,12], is stored in the local preference and
        // sent as the BattleStamps value.
        Global.UserMng.preference.BattleStamps = JsonConvert.SerializeObject(
            battleStamps.ToArray()
        );

        // 設定された文字列で処理する
        var apiClientUUsers = OtogiApiClientCreator.Instance.GetApiClient<UUsersClient>();
        apiClientUUsers.SetPreferenceAsync("BattleStamps", new ValueModel() { Value = JsonConvert.SerializeObject(battleStamps.ToArray()) })
        .ToObservable();

    }
}
