/*
 * Craft confirmation. It lists the materials one per line and offers craft one, craft all, or
 * cancel. Each button closes the window first and then runs its callback.
 */
using System;
using System.Collections.Generic;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi
{
    /// <summary>
    /// 製作の確認 材料を出し、一つ作るか空いている製作欄の全部で作るかを選ぶ
    /// </summary>
    public class WorkshopCraftWindow : Window
    {
        public new class Arguments : Window.Arguments
        {
            public Action OnCraft;
            public Action OnCraftAll;
            public IEnumerable<string> Materials;

            public Arguments(Action onCraft, Action onCraftAll, IEnumerable<string> materials)
            {
                OnCraft = onCraft;
                OnCraftAll = onCraftAll;
                Materials = materials;
            }
        }

        [SerializeField] private Text materialsLabel;
        [SerializeField] private Button craftButton;
        [SerializeField] private Button craftAllButton;
        [SerializeField] private Button cancelButton;

        public override void Show(Window.Arguments args = null)
        {
            // args must be this window's Arguments. OnCraft and OnCraftAll are called without a
            // null check, so both need values.
            var arguments = (Arguments)args;
            // Materials are enumerated once here. An empty sequence gives an empty label.
            materialsLabel.text = string.Join("\n", arguments.Materials);
            // Each button handler fires at most once per Show. autoDisposable holds the
            // subscriptions.
            craftButton.OnClickAsObservableWithEffect().Take(1).Subscribe(_ => { Close(); arguments.OnCraft(); }).AddTo(autoDisposable);
            craftAllButton.OnClickAsObservableWithEffect().Take(1).Subscribe(_ => { Close(); arguments.OnCraftAll(); }).AddTo(autoDisposable);
            cancelButton.OnClickAsObservableWithEffect().Take(1).Subscribe(_ => Close()).AddTo(autoDisposable);
            base.Show(args);
        }
    }
}
