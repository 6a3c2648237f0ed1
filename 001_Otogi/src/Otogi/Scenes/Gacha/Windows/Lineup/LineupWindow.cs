/*
 * Lineup window: Show expects a LineupWindow.Arguments, fetches the gacha lineup from
 * MGachasClient, and clones the hidden item template once per returned item, highest rarity first.
 * Spirit items also open the spirit info panel when clicked. Close destroys every clone it
 * recorded before the base close, so the next Show starts from an empty list.
 */
using System.Collections.Generic;
using System.Linq;
using Otogi.ApiClients;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi.Scenes.Gacha.Windows.Lineup
{
    /// <summary>
    /// ガチャ詳細のラインナップ 出るアイテムのアイコンを並べ、スピリットを押すとその情報を見せる
    /// </summary>
    public class LineupWindow : Window
    {
        public new class Arguments : Window.Arguments
        {
            public int GachaId { get; }
            public int GachaDetailsId { get; }

            public Arguments(int gachaId, int gachaDetailsId)
            {
                GachaId = gachaId;
                GachaDetailsId = gachaDetailsId;
            }
        }

        [SerializeField] private Button itemTemplate;
        [SerializeField] private LineupSpiritInfo spiritInfo;
        [SerializeField] private Button closeButton;

        private readonly List<GameObject> items = new List<GameObject>();

        public override void Show(Window.Arguments args = null)
        {
            base.Show(args);
            // Direct cast: args must be this window's Arguments; a null args leaves arguments
            // null, and the GachaId read below then throws.
            var arguments = (Arguments)args;
            itemTemplate.gameObject.SetActive(false);
            spiritInfo.gameObject.SetActive(false);
            closeButton.OnClickAsObservableWithEffect().Subscribe(_ => Close()).AddTo(autoDisposable);
            OtogiApiClientCreator.Instance.GetApiClient<MGachasClient>().GetGachaLineupAsync(arguments.GachaId, arguments.GachaDetailsId)
                .ToObservable()
                .ObserveOnMainThread()
                .Where(response => response.Result != null)
                .Subscribe(response =>
                {
                    foreach (var item in response.Result.Items.OrderByDescending(i => i.Rarity))
                    {
                        var button = Instantiate(itemTemplate, itemTemplate.transform.parent);
                        // Clone names join item type and id, e.g. type Spirit with id 12 gives
                        // "Spirit12".
                        button.name = $"{item.ItemType}{item.ItemId}";
                        button.gameObject.SetActive(true);
                        button.GetComponent<ItemIcon>().SetItem(item.ItemType, item.ItemId).Subscribe().AddTo(button);
                        if (item.ItemType == ItemType.Spirit)
                        {
                            button.OnClickAsObservableWithEffect().Subscribe(_ =>
                            {
                                spiritInfo.gameObject.SetActive(true);
                                // item is the foreach variable and is captured per iteration, so
                                // each button shows its own spirit.
                                spiritInfo.ShowSpiritInfo(item.ItemId);
                            }).AddTo(button);
                        }
                        // Recorded so that Close can destroy it.
                        items.Add(button.gameObject);
                    }
                })
                .AddTo(autoDisposable);
        }

        public override void Close()
        {
            items.ForEach(item => Destroy(item));
            items.Clear();
            base.Close();
        }
    }
}
