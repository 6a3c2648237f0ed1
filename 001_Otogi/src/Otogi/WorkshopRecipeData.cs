/*
 * One row of the recipe list. It shows the icon, name, held quantity and new mark, and a click
 * passes the row's recipe to the parent WorkshopScene.
 */
using Otogi.ApiClients;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi
{
    /// <summary>
    /// 工坊の製作手冊一覧の一行 押すとその製作手冊を選ぶ
    /// </summary>
    public class WorkshopRecipeData : MonoBehaviour
    {
        [SerializeField] private ItemIcon icon;
        [SerializeField] private Text nameLabel;
        [SerializeField] private Text quantityLabel;
        [SerializeField] private GameObject newMark;
        [SerializeField] private Button button;

        public RecipeInfoViewModel Recipe { get; private set; }

        public void SettingData(RecipeInfoViewModel recipe)
        {
            Recipe = recipe;
            icon.SetItem(recipe.ItemType, recipe.ItemId);
            nameLabel.text = MasterDataManager.Instance.GetItemName(recipe.ItemType, recipe.ItemId);
            quantityLabel.text = recipe.HaveQuantity.ToString();
            newMark.SetActive(recipe.IsNew);
            // Clears the button's runtime listeners before subscribing for this recipe.
            button.onClick.RemoveAllListeners();
            // The handler reads Recipe at click time, so it selects whatever data was set on this
            // row most recently.
            button.OnClickAsObservableWithEffect().Subscribe(_ => GetComponentInParent<WorkshopScene>().SelectRecipe(Recipe));
        }
    }
}
