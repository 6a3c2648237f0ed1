/*
 * Loads workshop recipe lists per category, caches them in RecipeMap and fills the scroll list
 * with one WorkshopRecipeData row per recipe. SettingScrollContent picks which categories to
 * request, and GetRecipeList either reuses the cached array or fetches it once through the scene's
 * client on the main thread. Weapon and Armor are requested together and cached under the Weapon
 * key, and that list is handed to the sort window rather than straight to the list.
 * UpdateRecipeQuantity then lowers owned counts on the cached recipes after crafting and redraws,
 * so it needs the category loaded first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Otogi.ApiClients;
using UniRx;

namespace Otogi
{
    public class WorkshopScrollPanel : MonoBehaviour
    {
        /// <summary>
        /// Cache of recipe arrays sorted by Id, filled by GetRecipeList; the combined Weapon and
        /// Armor list lives only under the Weapon key.
        /// </summary>
        public Dictionary<RecipeCategories, RecipeInfoViewModel[]> RecipeMap = new Dictionary<RecipeCategories, RecipeInfoViewModel[]>();

        [SerializeField]
        RespondToLayoutElement respond;

        [SerializeField]
        WorkshopScene workshopScene;

        [SerializeField]
        WorkshopSceneSortWindow workshopSceneSort;

        /// <summary>
        /// Passed unchanged as extraListHeight to every respond.Setting call here.
        /// </summary>
        const int EXTRA_LIST_HEIGHT = 6;


        /// <summary>
        /// Food and Item each request one category; Weapon or Armor both request the pair, so
        /// either tab shares one cache entry. Other values do nothing, and onSceneInitialized is
        /// never signalled for them.
        /// </summary>
        public void SettingScrollContent(RecipeCategories category, Subject<Unit> onSceneInitialized = null)
        {
            switch (category)
            {
                case RecipeCategories.Food:
                    GetRecipeList(new[] { RecipeCategories.Food }.AsEnumerable(), onSceneInitialized);
                    break;
                case RecipeCategories.Item:
                    GetRecipeList(new[] { RecipeCategories.Item }.AsEnumerable(), onSceneInitialized);
                    break;
                case RecipeCategories.Weapon:
                case RecipeCategories.Armor:
                    GetRecipeList(new[] { RecipeCategories.Weapon ,RecipeCategories.Armor}.AsEnumerable(), onSceneInitialized);
                        break;
                default:
                    break;
            }
        }

        public void ResetRecipeList(RecipeInfoViewModel[] recipies)
        {
            // An empty array still reaches respond.Setting after the notice is shown.
            if (recipies.Length == 0)
            {
                Dialog.ShowOk("沒有可顯示項目。");
            }
            respond.Setting(recipies, (recipe, obj) =>
            {
                obj.GetComponent<WorkshopRecipeData>().SettingData(recipe);
            }, isCenterOn: false, extraListHeight: EXTRA_LIST_HEIGHT);
        }

        /// <summary>
        /// Any selectType other than Item or Food falls back to Weapon. The matching RecipeMap
        /// entry must already be loaded, or the dictionary indexer throws KeyNotFoundException.
        /// </summary>
        public void UpdateRecipeQuantity(WorkshopSceneFooter.SelectType selectType, List<RecipeMaterialViewModel> materials, int usedQuantity)
        {
            var recipeCategory = RecipeCategories.Weapon;

            switch (selectType)
            {
                case WorkshopSceneFooter.SelectType.Item:
                    recipeCategory = RecipeCategories.Item;
                    break;
                case WorkshopSceneFooter.SelectType.Food:
                    recipeCategory = RecipeCategories.Food;
                    break;
            }

            var affectList = GetRecipeInfos(recipeCategory)
                .Where(r => materials.Any(m => m.ItemId == r.ItemId))
                .ToArray();

            if (affectList != null)
            {
                foreach (var recipe in affectList)
                {
                    // The earlier filter matched ItemId only; here ItemType must also match, so a
                    // same-id material of another type is skipped.
                    var material = materials.Where(m => m.ItemId == recipe.ItemId && m.ItemType == recipe.ItemType)
                        .FirstOrDefault();
                    if (material != null)
                    {
                        // Subtracts the total material spent. For example, Count 2 with
                        // usedQuantity 3 takes HaveQuantity from 10 to 4. Assigning a member of
                        // the foreach variable compiles only for a reference type, so this changes
                        // the objects cached in RecipeMap.
                        recipe.HaveQuantity -= material.Count * usedQuantity;
                    }
                }

                // The weapon list is redrawn through the sort window so the current sort order is
                // kept.
                if (recipeCategory == RecipeCategories.Weapon)
                {
                    workshopSceneSort.SortedRecipeData(this.RecipeMap[RecipeCategories.Weapon]);
                    return; 

                }

                respond.Setting(this.RecipeMap[recipeCategory], (recipe, obj) =>
                {
                    obj.GetComponent<WorkshopRecipeData>().SettingData(recipe);

                }, isCenterOn: false, extraListHeight: EXTRA_LIST_HEIGHT);
            }
        }

        /// <summary>
        /// Item and Food return the cached array itself; any other value returns a copy of the
        /// Weapon array, whose elements are still the cached objects.
        /// </summary>
        RecipeInfoViewModel[] GetRecipeInfos(RecipeCategories recipeCategories)
        {
            switch (recipeCategories)
            {
                case RecipeCategories.Item:
                    return this.RecipeMap[RecipeCategories.Item];
                case RecipeCategories.Food:
                    return this.RecipeMap[RecipeCategories.Food];
                case RecipeCategories.Weapon:
                default:
                    return this.RecipeMap[RecipeCategories.Weapon].ToArray();
            }
        }


        void GetRecipeList(IEnumerable<RecipeCategories> category, Subject<Unit> onSceneInitialized = null)
        {
            // Only the first category is used as the cache key, so the pair Weapon and Armor maps
            // to Weapon.
            if (this.RecipeMap.ContainsKey(category.First()))
            {
                if (category.First() == RecipeCategories.Weapon)
                {
                    workshopSceneSort.SortedRecipeData(this.RecipeMap[category.First()]);

                }
                else
                {
                    respond.Setting(this.RecipeMap[category.First()], (recipe, obj) =>
                    {
                        obj.GetComponent<WorkshopRecipeData>().SettingData(recipe);
                    }, isCenterOn: false, extraListHeight: EXTRA_LIST_HEIGHT);
                }

            }
            else
            {
                // ObserveOnMainThread makes the callback run on Unity's main thread, and AddTo
                // disposes the subscription when this component's GameObject is destroyed.
                workshopScene.Client.GetRecipeListAsync(category)
                    .ToObservable()
                    .ObserveOnMainThread()
                    .Subscribe(response =>
                    {
                        // Fires only on this first fetch; a cache hit above never signals
                        // onSceneInitialized.
                        if (onSceneInitialized != null)
                        {
                            onSceneInitialized.OnNext(Unit.Default);
                            onSceneInitialized.OnCompleted();
                        }

                        // Sorting by Id gives a stable order, and storing before drawing lets
                        // later calls take the cached branch.
                        this.RecipeMap[category.First()] = response.Result.OrderBy(rc => rc.Id).ToArray();

                        if (category.First() == RecipeCategories.Weapon)
                        {
                            workshopSceneSort.SortedRecipeData(this.RecipeMap[category.First()]);
                        }
                        else
                        {
                            respond.Setting(this.RecipeMap[category.First()], (recipe, obj) =>
                            {
                                obj.GetComponent<WorkshopRecipeData>().SettingData(recipe);
                            }, isCenterOn: false, extraListHeight: EXTRA_LIST_HEIGHT);
                        }
                    })
                    .AddTo(this);
            }
        }

    }
}
