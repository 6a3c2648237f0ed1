/*
 * Details panel for the dice board. It shows the current level out of the total and either the
 * free rolls left or the item cost of a roll. It then brings up the dice buttons, and closing
 * hides them before deactivating itself.
 */
using System;
using Otogi.ApiClients;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi.Scenes.Gacha.Dice
{
    /// <summary>
    /// すごろくの詳細パネル 今のマップ、無料で振れる回数、振るのに要るアイテムを見せ、さいころのボタンを出す
    /// </summary>
    public class DicePanel : MonoBehaviour, IDetailsPanel
    {
        [SerializeField] private ButtonsPanelController buttonsPanel;
        [SerializeField] private Text levelLabel;
        [SerializeField] private Text rollsLabel;

        public IObservable<Unit> Show(SugorokuViewModel diceInfo)
        {
            gameObject.SetActive(true);
            // With level 3 of 10 this reads 3/10; a null current level leaves the part before the
            // slash empty.
            levelLabel.text = $"{diceInfo.CurrentLevel?.Level}/{diceInfo.TotalLevels}";
            // Free rolls take priority. At zero, the label shows the required item's name and
            // count instead.
            rollsLabel.text = diceInfo.FreeRollsLeft > 0 ? $"免費剩餘{diceInfo.FreeRollsLeft}次"
                : $"{MasterDataManager.Instance.MItems[diceInfo.RequiredMItemId].Name}×{diceInfo.RequiredItemsCount}";
            return buttonsPanel.ShowDiceButtons();
        }

        public IObservable<Unit> Close()
        {
            return buttonsPanel.HideAllButtons().Do(_ => gameObject.SetActive(false));
        }
    }
}
