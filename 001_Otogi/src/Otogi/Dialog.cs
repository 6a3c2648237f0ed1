/*
 * Base for dialogs that are created on demand. Show loads a prefab named after the dialog type, or
 * else adds the component to a new empty GameObject. It then brings the dialog to the front and
 * passes the arguments through DialogAwake. ShowOk and ShowYesNo wrap the OK and yes/no dialogs in
 * observables that emit once when the dialog's callback fires.
 */
using System;
using UniRx;
using UnityEngine;

namespace Otogi
{
    /// <summary>
    /// 確認ダイアログの基底 Showでプレハブ(Resources/Dialogs/クラス名)から作って開き、閉じたら破棄する
    /// </summary>
    public abstract class Dialog : MonoBehaviour
    {
        /// <summary>
        /// ダイアログに渡す情報 各ダイアログが入れ子のArgumentsとして派生させる
        /// </summary>
        public class Arguments
        {
        }

        public static T Show<T>(Arguments args) where T : Dialog
        {
            return (T)Show(typeof(T), args);
        }

        //! 引数の型(XxxDialog.Arguments)からダイアログの型を決める
        public static Dialog Show(Arguments args)
        {
            // DeclaringType is the class the Arguments type is nested in, e.g. OKDialog for
            // OKDialog.Arguments.
            return Show(args.GetType().DeclaringType, args);
        }

        static Dialog Show(Type type, Arguments args)
        {
            var prefab = (Dialog)Resources.Load("Dialogs/" + type.Name, type);
            // Without a prefab the component sits on an empty GameObject, so none of its
            // serialized references are set.
            var dialog = prefab != null ? Instantiate(prefab) : (Dialog)new GameObject(type.Name).AddComponent(type);
            dialog.name = type.Name;
            dialog.gameObject.SetActive(true);
            dialog.transform.SetAsLastSibling();
            dialog.DialogAwake(args);
            return dialog;
        }

        //! OKで閉じたら値を一つ流す
        public static IObservable<Unit> ShowOk(string message)
        {
            return ShowOk(string.Empty, message);
        }

        public static IObservable<Unit> ShowOk(string title, string message)
        {
            // The ReplaySubject keeps the answer, so a subscriber that attaches after the dialog
            // has closed still receives it.
            var answer = new ReplaySubject<Unit>();
            Show<OKDialog>(new OKDialog.Arguments(message, () =>
            {
                answer.OnNext(Unit.Default);
                answer.OnCompleted();
            }) { Title = title });
            return answer;
        }

        //! メンテナンス中の通知 OKで閉じたら値を一つ流す
        public static IObservable<Unit> ShowMaintenanceOk(string message)
        {
            return ShowOk(message);
        }

        //! はいならtrue、いいえならfalseを一つ流す
        public static IObservable<bool> ShowYesNo(string title, string message)
        {
            var answer = new ReplaySubject<bool>();
            Show<YesNoDialog>(new YesNoDialog.Arguments(title, message, string.Empty, string.Empty, result =>
            {
                // Any result other than Yes is reported as false.
                answer.OnNext(result == YesNoDialog.Result.Yes);
                answer.OnCompleted();
            }));
            return answer;
        }

        //! 開いた直後 引数を画面に反映する
        protected virtual void DialogAwake(Arguments args)
        {
        }

        protected virtual void Close()
        {
            Finish();
        }

        //! 閉じ終わった ダイアログを破棄する
        protected void Finish()
        {
            Destroy(gameObject);
        }
    }
}
