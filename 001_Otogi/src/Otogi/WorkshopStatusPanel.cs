/*
 * Status area for the selected recipe. SetRecipe fetches the recipe's details, keeps them in
 * SelectRecipe, and fills in the icon, the name with held count, the craft time and the materials.
 * The returned observable emits once all of this is done. After crafting, the held count is raised
 * locally without a new request, and InitStatusPanel clears everything.
 */
using System;
using System.Linq;
using Otogi.ApiClients;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi
{
    /// <summary>
    /// 工坊の状態欄 選んだ製作手冊の品と材料(必要数/所持数)を出す
    /// </summary>
    public class WorkshopStatusPanel : MonoBehaviour
    {
        [SerializeField] private ItemIcon icon;
        [SerializeField] private Text nameLabel;
        [SerializeField] private Text materialsLabel;
        [SerializeField] private Text craftTimeLabel;

        //! 選んでいる製作手冊の詳細 (材料と所持数)
        public RecipeViewModel SelectRecipe { get; private set; }

        public void InitStatusPanel(ItemType type)
        {
            SelectRecipe = null;
            icon.Clear();
            nameLabel.text = string.Empty;
            materialsLabel.text = string.Empty;
            craftTimeLabel.text = string.Empty;
        }

        //! 製作手冊の詳細を読んで出す
        public IObservable<Unit> SetRecipe(int recipeId)
        {
            // The request starts as soon as SetRecipe is called. The labels are updated only if
            // the returned observable is subscribed.
            return GetComponentInParent<WorkshopScene>().Client.GetRecipeDetailsAsync(recipeId).ToObservable().ObserveOnMainThread().Select(response =>
            {
                SelectRecipe = response.Result;
                icon.SetItem(SelectRecipe.ItemType, SelectRecipe.ItemId);
                nameLabel.text = $"{MasterDataManager.Instance.GetItemName(SelectRecipe.ItemType, SelectRecipe.ItemId)} ({SelectRecipe.HasQuantity})";
                // For example, 5400 seconds shows as 01:30:00.
                craftTimeLabel.text = TimeSpan.FromSeconds(SelectRecipe.CraftTimeInSeconds).ToString();
                ShowMaterials();
                return Unit.Default;
            });
        }

        //! count回作った できた品の所持数を増やして出し直す
        public void CreateUpdateCurrentMapData(int count)
        {
            // Without loaded details there is no count to update.
            if (SelectRecipe == null) return;
            SelectRecipe.HasQuantity += count;
            nameLabel.text = $"{MasterDataManager.Instance.GetItemName(SelectRecipe.ItemType, SelectRecipe.ItemId)} ({SelectRecipe.HasQuantity})";
        }

        private void ShowMaterials()
        {
            // Materials are listed by their Order value, one per line, as the name followed by x
            // and the count.
            materialsLabel.text = string.Join("\n", SelectRecipe.Materials.OrderBy(m => m.Order)
                .Select(m => $"{MasterDataManager.Instance.GetItemName(m.ItemType, m.ItemId)}x{m.Count}"));
        }
    }
}
