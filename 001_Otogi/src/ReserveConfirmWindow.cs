/*
 * A confirmation dialog shows a message and the list of items reserved for sale, then reports the
 * user's yes or no through a callback. Show binds the message and creates a fresh OnUserAction
 * subject. It wires the OK and cancel buttons to push true or false into that subject and close
 * the window. A subscription on the subject forwards the value to the caller's Result. After the
 * base window is shown, each reserve entry is laid out as a cell set up with its MId.
 */
using Otogi;
using Otogi.ApiClients;
using System;
using System.Collections.Generic;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

public class ReserveConfirmWindow : AnimationWindow
{
    // パラメータ(引数)
    public class Arguments : Window.Arguments
    {
        public Arguments(List<ReserveSelectedPanel.SellItemData> reserveList, string message, Action<bool> result = null)
        {
            ReserveList = reserveList;
            Message = message;
            Result = result;
        }

        // 売却予約一覧
        public List<ReserveSelectedPanel.SellItemData> ReserveList;
        
        // メッセージ
        public string Message;

        // 結果通知
        public Action<bool> Result;
    }

    // PREFAB アタッチオブジェクト

    // ボタン
    [SerializeField]
    Button okButton;

    [SerializeField]
    Button cancelButton;

    //メッセージ
    [SerializeField]
    Text Message;

    //自動レイアウトさせやつ
    [SerializeField]
    RespondToLayoutElement respondToLayoutElement;

    // OnClickCancel発行用
    public Subject<bool> OnUserAction { get; private set; }

    public override void Show(Window.Arguments args = null)
    {
        // Callers must pass an Arguments instance, because arg is dereferenced on the next line
        // without a check.
        var arg = args as Arguments;

        Message.text = arg.Message;

        // OnUserActionの初期化(連続表示の時など、狂るので)
        OnUserAction = new Subject<bool>();

        // キャンセルボタン
        cancelButton.onClick.RemoveAllListeners();
        cancelButton.OnClickAsObservableWithEffect()
        .Subscribe(_ => {
            // OnNext runs before Close, so Result is invoked while the window is still open.
            OnUserAction.OnNext(false);
            base.Close();
        })
        .AddTo(this);

        // OKボタン
        okButton.onClick.RemoveAllListeners();
        okButton.OnClickAsObservableWithEffect()
        .Subscribe( _ =>
        {
            //ユーザーボタンアクションにOKを発行する
            OnUserAction.OnNext(true);
            base.Close();
        })
        .AddTo(this);

        // The subject is only a relay, and a null Result simply drops the answer.
        OnUserAction
        .Subscribe(response =>
        {
            arg.Result?.Invoke(response);
        }).AddTo(this);

        // The list is filled only after the base Show, once the window is displayed.
        base.Show(args);

        // Each reserve entry becomes one cell, which receives only the entry's MId.
        this.respondToLayoutElement.Setting(arg.ReserveList.ToArray(), (data, obj) =>
        {
            obj.GetComponent<ReserveConfirmWindowCell>().SetUp(data.MId);
        });
    }
}
