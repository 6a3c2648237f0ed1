/*
 * Dialogue listing received gifts as name×count lines. Each Show first hides every existing row
 * under content and queues it for reuse. It then fills rows from the argument arrays, reusing
 * queued rows before instantiating new ones, and only then opens the window; the OK button closes
 * it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;
using UnityEngine.UI;

using UniRx;
using Otogi;

namespace Albevio
{
    /// <summary>
    /// 贈り物を受け取った際に表示されるダイアログ
    /// </summary>
    public class SendGiftWindow: Window
    {
        [SerializeField] private Button ok;
        [SerializeField] private GameObject rewardCell;
        [SerializeField] private Transform content;
        private Queue<GameObject> cellPool;

        /// <summary>
        /// ウィンドウの表示引数
        /// </summary>
        public class Arguments : Window.Arguments
        {
            public string[] Names { get; set; }

            public string[] Counts { get; set; }

            public Arguments(string[] names, string[] counts)
            {
                this.Names = names;
                this.Counts = counts;
            }
        }

        public override void Show(Window.Arguments args = null)
        {
            var data = args as Arguments;

            // Defer runs Initialize at subscription time, so rows are reset and filled before
            // base.Show makes the window visible.
            Observable.Defer(() => Initialize())
            .Select(_ => SetupContent(data))
            .Subscribe(_ =>
            {
                base.Show(args);
            })
            .AddTo(this.autoDisposable);

            this.ok.OnClickAsObservableWithEffect()
                .Take(1)
                .Subscribe(_ =>
                {
                    Close();
                })
                .AddTo(this.autoDisposable);
        }

        private string CreateRewardText(string name, string count)
        {
            return name + "×" + count;
        }

        /// <summary>
        /// 初期化を行う
        /// </summary>
        /// <returns>IObservable</returns>
        private IObservable<Unit> Initialize()
        {
            this.cellPool = new Queue<GameObject>();
            // Rows left from a previous Show are hidden here, so a shorter gift list shows no
            // stale entries.
            foreach (Transform child in this.content)
            {
                child.gameObject.SetActive(false);
                this.cellPool.Enqueue(child.gameObject);
            }

            return Observable.ReturnUnit();
        }

        /// <summary>
        /// スクロール中身初期化
        /// </summary>
        /// <param name="data"></param>
        private IObservable<Unit> SetupContent(Arguments data)
        {
            // Both arrays must be non-null for anything to show; the row count follows Names, so
            // Counts needs at least as many entries.
            int displayCount = data.Names != null && data.Counts != null ? data.Names.Length : 0;
            for (int i = 0;  i < displayCount; ++i)
            {
                GameObject instance = null;
                // For example, three names with two pooled rows: two rows are reused and one is
                // instantiated; any extra pooled rows stay hidden.
                if (this.cellPool.Count > 0)
                {
                    instance = this.cellPool.Dequeue();
                }
                else
                {
                    instance = Instantiate(this.rewardCell, this.content);
                }

                instance.SetActive(true);
                // The first Text found in the row gets the label; for example, "Gem" and "5" give
                // "Gem×5".
                instance.GetComponentInChildren<Text>().text = CreateRewardText(data.Names[i], data.Counts[i]);
            }

            return Observable.ReturnUnit();
        }
    }
}
