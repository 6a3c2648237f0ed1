/*
 * Shows a mission reward window after a battle. Show reads the Arguments, SetUp builds one text
 * block from the loot list, and the next button runs the caller's callback and closes the window.
 * Show must be given an Arguments instance, because both the list and the callback are read from
 * it.
 */
using Otogi;
using Otogi.ApiClients;
using Albevio.ApiClients;
using System;
using System.Collections.Generic;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

public class BattleResultDungeonMissionWindow : Window
{
    public class Arguments : Window.Arguments
    {
        public Arguments(List<AdditionalLootItemViewModel> addictionalList, Action callBack)
        {
            this.AddictionalList = addictionalList;
            this.CallBack = callBack;
        }

        public List<AdditionalLootItemViewModel> AddictionalList;
        public Action CallBack;
    }

    // PREFAB アタッチオブジェクト

    // ボタン
    [SerializeField]
    Button nextButton;

    //メッセージ
    [SerializeField]
    Text Message;

    public void SetUp(List<AdditionalLootItemViewModel> additionalLootList)
    {
        // The text is a header line, then one "name x quantity" line per loot entry in list order,
        // then a closing line. An empty list gives only the two fixed lines.
        var message = string.Empty;

        message += "任務報酬\n";

        foreach (var itemViewModel in additionalLootList)
        {
            var calcLoot = itemViewModel.LootItemViewModel;

            // アイテム名 ×　数量
            message += $"{MasterDataManager.Instance.GetItemName(calcLoot.ItemType, calcLoot.ItemId)}x{calcLoot.Quantity}{"\n"}";

        }

        message += "已獲得\n";

        this.Message.text = message;
    }

    public override void Show(Window.Arguments args = null)
    {
        base.Show(args);
        var arg = (args as Arguments);
        SetUp(arg.AddictionalList);

        // Take(1) lets the callback run at most once per Show, and AddTo ties the subscription to
        // the window's disposables.
        nextButton.OnClickAsObservableWithEffect()
            .Take(1)
            .Subscribe(_ => {
                arg.CallBack.Invoke();
                Close();
            })
            .AddTo(autoDisposable);
    }
}
