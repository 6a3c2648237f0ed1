/*
 * Ties DOTween callbacks and Unity coroutines to Operation objects, calling Done on the nested or
 * given operation once the callback or coroutine ends, whether it succeeds or throws. Nesting
 * happens when the helper is called, not when the callback later fires.
 */
using System;
using System.Collections;
using DG.Tweening;
using UnityEngine;

public static class OperationExtensions
{
    /// <summary>
    /// DoTweenのCallback処理中にOperationも処理する
    /// </summary>
    public static Sequence AppendOperationCallback(this Sequence s, string label, Operation operation, Action<Operation> callback)
    {
        // The child is nested when the callback is appended, not when the sequence reaches it.
        // Exceptions from callback are logged and swallowed so the sequence keeps running, and
        // finally marks the child done either way.
        Operation child = operation.Nest(label);
        return s.AppendCallback(() =>
        {
            try
            {
                callback(child);
            }
            catch (Exception e)
            {
                Debug.LogWarningFormat("Operation exception {0}\n{1}",
                    operation, DateTime.UtcNow);
                Debug.LogError(e);
            }
            finally
            {
                child.Done();
            }
        });
    }

    /// <summary>
    /// DoTweenのOnComplete処理中にOperationも完了し、操作をblockingしないようにする
    /// </summary>
    public static Tweener OnCompleteContinueOperation(this Tweener tweener, Operation operation, Action callback)
    {
        // Unlike the nesting variants, this marks the given operation itself done. An exception
        // from callback still propagates after Done.
        return tweener.OnComplete(() =>
        {
            try
            {
                callback();
            }
            finally
            {
                operation.Done();
            }
        });
    }

    /// <summary>
    /// DoTweenのOnComplete処理中にOperationもネストして処理する
    /// </summary>
    public static Tweener OnCompleteNestOperation(this Tweener tweener, string label, Operation operation, Action<Operation> callback)
    {
        // Works like AppendOperationCallback but runs on the tweener's completion and catches
        // nothing, so a thrown exception propagates after child.Done.
        Operation child = operation.Nest(label);
        return tweener.OnComplete(() =>
        {
            try
            {
                callback(child);
            }
            finally
            {
                child.Done();
            }
        });
    }

    /// <summary>
    /// コルーチンを開始する際にOperation作成し、コルーチン終了時に処理完了する
    /// </summary>
    public static Coroutine StartOperationCoroutine(this MonoBehaviour monoBehaviour, string label, Operation operation, Func<Operation, IEnumerator> routine)
    {
        // The generator is invoked at once, so the nested operation exists from the moment the
        // coroutine starts.
        Func<IEnumerator> routineGenerator = () =>
        {
            var newOperation = operation.Nest(label);
            return RunAndDone(newOperation, routine(newOperation));
        };

        return monoBehaviour.StartCoroutine(routineGenerator());
    }

    /// <summary>
    /// Steps the inner enumerator by hand and forwards each yielded value, so Unity waits on it as
    /// usual. The finally block calls Done when the routine ends or throws.
    /// </summary>
    private static IEnumerator RunAndDone(Operation operation, IEnumerator inner)
    {
        try
        {
            while (inner.MoveNext())
            {
                yield return inner.Current;
            }
        }
        finally
        {
            operation.Done();
        }
    }
}
