/*
 * Sort window for equipment recipes. Each sort button records the chosen order, re-sorts the
 * recipes passed to Show, pushes them to the scroll panel, and closes. SortedRecipeData is public
 * and applies the current Sort to any array given to it.
 */
using System.Linq;
using Otogi.ApiClients;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi
{
    /// <summary>
    /// 工坊の装備製作手冊の並べ替え 選んだ順で一覧を並べ直す
    /// </summary>
    public class WorkshopSceneSortWindow : Window
    {
        public enum SortType
        {
            Id,
            New,
            Quantity,
        }

        public new class Arguments : Window.Arguments
        {
            public RecipeInfoViewModel[] Recipes;

            public Arguments(RecipeInfoViewModel[] recipes)
            {
                Recipes = recipes;
            }
        }

        [SerializeField] private WorkshopScrollPanel scrollPanel;
        [SerializeField] private Button idButton;
        [SerializeField] private Button newButton;
        [SerializeField] private Button quantityButton;
        [SerializeField] private Button closeButton;

        public SortType Sort { get; private set; } = SortType.Id;

        public override void Show(Window.Arguments args = null)
        {
            var recipes = ((Arguments)args).Recipes;
            // Every click re-sorts the same array that was captured when Show ran.
            idButton.OnClickAsObservableWithEffect().Subscribe(_ => Apply(SortType.Id, recipes)).AddTo(autoDisposable);
            newButton.OnClickAsObservableWithEffect().Subscribe(_ => Apply(SortType.New, recipes)).AddTo(autoDisposable);
            quantityButton.OnClickAsObservableWithEffect().Subscribe(_ => Apply(SortType.Quantity, recipes)).AddTo(autoDisposable);
            closeButton.OnClickAsObservableWithEffect().Subscribe(_ => Close()).AddTo(autoDisposable);
            base.Show(args);
        }

        private void Apply(SortType sort, RecipeInfoViewModel[] recipes)
        {
            Sort = sort;
            SortedRecipeData(recipes);
            Close();
        }

        //! 選んでいる順に並べて一覧に出す
        public void SortedRecipeData(RecipeInfoViewModel[] recipes)
        {
            // New puts new recipes first, and Quantity puts higher held quantity first; both break
            // ties by ascending id. Id sorts by id alone. For example, ids 3 (new), 1 and 2 (new)
            // sorted by New give 2, 3, 1.
            var sorted = Sort == SortType.New ? recipes.OrderByDescending(r => r.IsNew).ThenBy(r => r.Id)
                : Sort == SortType.Quantity ? recipes.OrderByDescending(r => r.HaveQuantity).ThenBy(r => r.Id)
                : recipes.OrderBy(r => r.Id);
            scrollPanel.ResetRecipeList(sorted.ToArray());
        }
    }
}
