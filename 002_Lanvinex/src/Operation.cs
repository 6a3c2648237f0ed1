/*
 * Runs a tree of asynchronous tasks in which each node calls an optional start callback and then
 * its body, and completes only when Done runs (directly or triggered by a completing child) while
 * all of its children are already complete. Children made with Nest start at once, while those
 * made with NestCold wait for RunColdOperations, yet both kinds hold back the parent's completion.
 * A completing node calls Done on its parent through a weak reference, so completion climbs the
 * tree. Exceptions thrown by callbacks are logged, not rethrown, and the node is then completed on
 * their behalf.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class Operation {

    /// <summary>
    /// Returns a wrapper that calls Done after the action even if it throws, so an event handler
    /// cannot leave the operation pending; the exception is logged and swallowed.
    /// </summary>
    public static Action AutoDone(Operation operation, Action action) {
        return new Action(() => {
            try {
                action();
            } catch (Exception e) {
                Debug.LogWarningFormat("Operation exception {0}\n{1}", operation, DateTime.UtcNow);
                Debug.LogError(e);
            } finally {
                operation.Done();
            }
        });
    }
    /// <summary>
    /// Returns a callback that only completes the operation, for use where a plain Action is
    /// expected.
    /// </summary>
    public static Action AutoDone(Operation operation) {
        return new Action(() => {
            operation.Done();
        });
    }
    public static Operation Start(string label, Action<Operation> onStarted, Action<Operation> body, Action<Operation> onCompleted) {
        // Root operations get id 0, so their path is "0", and they have no parent to notify.
        var op = new Operation(label, null, 0, onStarted, body, onCompleted);
        op.Run();
        return op;
    }

    public static Operation Start(string label, Action<Operation> body) {
        var op = new Operation(label, null, 0, null, body, null);
        op.Run();
        return op;
    }


    /// <summary>
    /// この処理が修了しているかどうか
    /// </summary>
    public bool IsCompleted { get; private set; }

    /// <summary>
    /// 実行中の子オペレーション
    /// </summary>
    List<Operation> ChildOperations { get; set; }

    /// <summary>
    /// 親オペレーション
    /// </summary>
    WeakReference Parent { get; set; }

    /// <summary>
    /// オペレーションID
    /// </summary>
    int Id { get; set; }

    /// <summary>
    /// 処理実行
    /// </summary>
    Action<Operation> Body { get; set; }

    private Action<Operation> OnStarted { get; set; }

    private Action<Operation> OnCompleted { get; set; }

    /// <summary>
    /// 子オペレーションのId
    /// </summary>
    int IdCounter { get; set; }

    /// <summary>
    /// オペレーションのパス
    /// </summary>
    string Path { get; set; }

    /// <summary>
    /// デバッグ用のラベル
    /// </summary>
    string Label { get; set; }


    /// <summary>
    /// コールド実行の場合は true
    /// </summary>
    bool IsCold { get; set; }

    /// <summary>
    /// 開始フラグ
    /// </summary>
    bool WasStarted { get; set; }




    /// <summary>
    /// Chains to the four-argument constructor, then stores the start and completion callbacks.
    /// </summary>
    Operation(string label, Operation parent, int id, Action<Operation> onStarted, Action<Operation> body, Action<Operation> onCompleted) : this(label, parent, id, body) {
        OnStarted = onStarted;
        OnCompleted = onCompleted;
    }


    Operation(string label, Operation parent, int id, Action<Operation> body) {
        this.Id = id;
        this.Body = body;
        this.ChildOperations = new List<Operation>();
        this.Path = id.ToString();
        // Slashes in a label become underscores, since slashes are used to join parent and child
        // labels.
        this.Label = label.Replace("/", "_");
        this.WasStarted = false;
        this.IsCold = false;

        if (parent != null) {
            this.Parent = new WeakReference(parent);
            // For example, parent path "0" and label "load", with child id 2 and label "a/b", give
            // path "0/2" and label "load/a_b".
            this.Path = string.Format("{0}/{1}", parent.Path, id);
            this.Label = string.Format("{0}/{1}", parent.Label, Label);
        }
    }



    /// <summary>
    /// 【非推奨】 次のオペレーションを再帰的に生成
    /// Operation処理の中ループする場合、動的にDoneを呼ぶように調整する
    /// </summary>
    /// <param name="label"></param>
    /// <returns></returns>
    public Operation Nest(string label) {
        // Pre-increment makes the first child id 1. The child has no body and is not run, so the
        // caller must call Done on it, or the parent never completes.
        var operation = new Operation(label, this, ++IdCounter, null);
        ChildOperations.Add(operation);

        Debug.Log(string.Format("+ {0}\n{1}", operation, DateTime.UtcNow));

        return operation;
    }
    /// <summary>
    /// 次のオペレーションを再起的に生成
    /// </summary>
    /// <param name="label"></param>
    /// <param name="body"></param>
    public void Nest(string label, Action<Operation> body) {
        // Added to the list before Run, so a body that finishes synchronously is seen by the
        // parent's completion check.
        var operation = new Operation(label, this, ++IdCounter, body);
        ChildOperations.Add(operation);

        operation.Run();
    }
    /// <summary>
    /// キック対象ではないオペレーションを設定しておく
    /// </summary>
    /// <param name="body"></param>
    public void NestCold(string label, Action<Operation> body) {
        var operation = new Operation(label, this, ++IdCounter, body);
        // Cold children count in the parent's completion check, so the parent waits until
        // RunColdOperations starts them and they finish.
        operation.IsCold = true;
        ChildOperations.Add(operation);

        Debug.Log(string.Format("c {0}\n{1}", operation, DateTime.UtcNow));
    }

    public void NestCold(string label, Action<Operation> body, Action<Operation> onCompleted) {
        var operation = new Operation(label, this, ++IdCounter, null, body, onCompleted);
        operation.IsCold = true;
        ChildOperations.Add(operation);

        Debug.Log(string.Format("c {0}\n{1}", operation, DateTime.UtcNow));
    }


    public void Nest(string label, Action<Operation> onStart, Action<Operation> body, Action<Operation> onCompleted) {
        var operation = new Operation(label, this, ++IdCounter, onStart, body, onCompleted);
        ChildOperations.Add(operation);

        operation.Run();
    }





    /// <summary>
    /// 自身の完了を通知する
    /// 主にUnityのカスタムイベント等からの呼び出しで使われることを想定。
    /// </summary>
    public void Done() {

        // Repeated calls, including those from several finishing children, do nothing once
        // complete.
        if (IsCompleted) {
            return;
        }

        // Returns while any child is pending; that child's own completion calls Done here again.
        if (!ChildOperations.All(op => op.IsCompleted)) {
            return;
        }

        if (OnCompleted != null) {
            var action = OnCompleted;
            // Cleared before the call so the callback runs at most once, even if it re-enters
            // Done.
            OnCompleted = null;
            try {
                action(this);
            } catch (Exception e) {
                Debug.LogWarningFormat("Operation exception {0}\n{1}", this, DateTime.UtcNow);
                Debug.LogError(e);
            }

            // The callback may have nested new children, and completion then waits for them.
            if (!ChildOperations.All(op => op.IsCompleted)) {
                return;
            }
        }

        Debug.Log(string.Format("- {0}\n{1}", this, DateTime.UtcNow));
        // Set before notifying so the parent's check over its children sees this one as complete.
        this.IsCompleted = true;

        TryNotifyParent();
    }



    /// <summary>
    /// コールドとして登録されたオペレーションを実行する
    /// </summary>
    public void RunColdOperations() {
        foreach (var operation in ChildOperations) {
            // The WasStarted check keeps repeated calls from rerunning cold children that already
            // started.
            if (operation.IsCold && !operation.WasStarted) {
                operation.Run();
            }
        }
    }


    /// <summary>
    /// 親オペレーションへ通知
    /// </summary>
    void TryNotifyParent() {
        // If the parent has been garbage collected, the notification is dropped.
        if (Parent != null && Parent.IsAlive) {
            var parent = Parent.Target as Operation;
            if (parent != null) {
                parent.NotifyCompleted(this);
            }
        }
    }

    /// <summary>
    /// 子オペレーションから呼び出される
    /// </summary>
    /// <param name="completedOperation"></param>
    void NotifyCompleted(Operation completedOperation) {
        // The argument is not used; any child finishing re-evaluates this operation's completion.
        Done();
    }



    /// <summary>
    /// オペレーションの開始
    /// </summary>
    void Run() {
        if (WasStarted) {
            // 二重起動防止
            return;
        }
        WasStarted = true;

        Debug.Log(string.Format("+ {0}\n{1}", this, DateTime.UtcNow));

        if (OnStarted != null) {
            try {
                OnStarted(this);
            } catch (Exception e) {
                Debug.LogWarningFormat("Operation exception {0}\n{1}", this, DateTime.UtcNow);
                Debug.LogError(e);
                // A failing start callback completes the operation and skips the body.
                Done();
                return;
            }
        }

        if (Body != null) {
            try {
                // The body must call Done itself, for example through AutoDone; only a thrown
                // exception makes Run call it.
                Body(this);
            } catch (Exception e) {
                Debug.LogWarningFormat("Operation exception {0}\n{1}", this, DateTime.UtcNow);
                Debug.LogError(e);
                Done();
            }
        }

    }


    /// <summary>
    /// デバッグ用文字列
    /// </summary>
    public override string ToString() {
        // The label includes the labels of all ancestors joined by slashes, so log lines show the
        // tree position.
        return Label;
    }
}
