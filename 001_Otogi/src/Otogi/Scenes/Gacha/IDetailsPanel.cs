/*
 * Close returns an observable, letting callers wait until the open panel has finished closing.
 */
using System;
using UniRx;

namespace Otogi.Scenes.Gacha
{
    /// <summary>
    /// DetailsControllerが開いているガチャの詳細パネル 別のガチャを開く前に閉じる
    /// </summary>
    public interface IDetailsPanel
    {
        IObservable<Unit> Close();
    }
}
