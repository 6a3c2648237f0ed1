/*
 * Builds the quest list for one location. Show requests the location from the API client, and once
 * the response reaches the main thread it clones the template cell once per quest, fills each
 * clone through SetCellInfo and keeps it in cellGOList. The back button is wired only after that
 * response, so the window can be closed from it only once the list has loaded. Close destroys the
 * clones before the base window closes, and every subscription is added to autoDisposable.
 */
using System;
using System.Collections.Generic;
using Otogi.ApiClients;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi
{
    public class QuestListWindow : Window
    {
        public class Arguments : Window.Arguments
        {
            public int LocationID;

            public Arguments(int locationID)
            {
                LocationID = locationID;
            }
        }

        [SerializeField]
        private Button backButton;
        [SerializeField]
        private GameObject templateCellGO;

        private List<GameObject> cellGOList = new List<GameObject>();

        public override void Show(Window.Arguments args = null)
        {
            base.Show(args);

            // args must be a QuestListWindow.Arguments; a null or any other type leaves arguments
            // null, and reading LocationID below then throws.
            var arguments = args as Arguments;

            OtogiApiClientCreator.Instance.GetApiClient<WorldsClient>()
                .GetLocationsAsync(arguments.LocationID)
                .ToObservable()
                .ObserveOnMainThread()
                .Subscribe(resp =>
                {
                    foreach (var questViewModel in resp.Result.Quests)
                    {
                        // Each clone is parented beside the template so it lands in the same
                        // layout container; false keeps the template's local transform values
                        // rather than its world position.
                        GameObject cellGO = Instantiate(templateCellGO, templateCellGO.transform.parent, false);
                        SetCellInfo(cellGO, questViewModel);
                        cellGO.SetActive(true);
                        cellGOList.Add(cellGO);
                    }

                    backButton
                        .OnClickAsObservableWithEffect()
                        .Take(1)
                        .Subscribe(_ =>
                        {
                            Close();
                        })
                        .AddTo(autoDisposable);
                })
                .AddTo(autoDisposable);
        }

        public override void Close()
        {
            // Only the clones made in Show are in this list, so the template cell itself is never
            // destroyed.
            for (int i = cellGOList.Count - 1; 0 <= i; --i)
            {
                Destroy(cellGOList[i]);
            }
            base.Close();
        }

        private void SetCellInfo(GameObject cellGO, QuestViewModel questViewModel)
        {
            cellGO.transform.Find("TitleLabel")
                .GetComponent<Text>().text = questViewModel.Name;
            cellGO.transform.Find("APLabel")
                .GetComponent<Text>().text = string.Format("消耗AP：{0}", questViewModel.ApCost);
            cellGO.transform.Find("DifficultyLabel")
                .GetComponent<Text>().text = string.Format("難易度：{0}", questViewModel.Difficulty);

            var enemyImage = cellGO.transform.Find("EnemyImage")
                .GetComponent<ItemIcon>();
            // The attribute icon is set only when a thumbnail monster exists, and a non-empty
            // custom attribute resource name takes precedence over the plain attribute value.
            if (questViewModel.ThumbnailMonsterId != null)
            {
                enemyImage.SetItem(ItemType.Monster, questViewModel.ThumbnailMonsterId.Value);

                if (string.IsNullOrEmpty(questViewModel.ThumbnailMonsterCustomAttributeResourceName) == false)
                {
                    cellGO.transform.Find("Attribute")
                        .GetComponent<AttributeIcon>().SetCustomAttribute(questViewModel.ThumbnailMonsterCustomAttributeResourceName);
                }
                else if (questViewModel.ThumbnailMonsterAttribute != null)
                {
                    cellGO.transform.Find("Attribute")
                        .GetComponent<AttributeIcon>().SetAttribute(questViewModel.ThumbnailMonsterAttribute.Value);
                }
            }

            // Only the first first-clear reward is shown; with an empty list RewardImage keeps
            // whatever it had when cloned from the template.
            if (0 < questViewModel.FirstClearReward.Count)
            {
                var itemViewModel = questViewModel.FirstClearReward[0];
                cellGO.transform.Find("RewardImage")
                    .GetComponent<ItemIcon>().SetItem(itemViewModel.ItemType, itemViewModel.ItemId);
            }

            cellGO.GetComponent<Button>().OnClickAsObservableWithEffect().Subscribe(_ => {}).AddTo(autoDisposable);
        }
    }
}
