/*
 * Root of the workshop scene. It creates the workshop API client that its panels use, sets up the
 * header and footer, and lets the footer report initialization. Selecting a recipe records its id
 * and loads its details into the status panel; the create button is enabled once those details
 * arrive.
 */
using Otogi.ApiClients;
using UniRx;
using UnityEngine;

namespace Otogi
{
    /// <summary>
    /// 工坊 製作手冊の一覧から選んで製作欄で作る 一覧・製作欄・状態欄・ボタンは各パネルが持ち、選んだ製作手冊はここが持つ
    /// </summary>
    public class WorkshopScene : SceneBase
    {
        [SerializeField] private WorkshopStatusPanel statusPanel;
        [SerializeField] private WorkshopCraftingPanel craftingPanel;
        [SerializeField] private WorkshopScrollPanel scrollPanel;
        [SerializeField] private WorkshopCraftWindow craftWindow;
        [SerializeField] private WorkshopSceneHeader sceneHeader;
        [SerializeField] private WorkshopSceneFooter footer;

        public WorkshopClient Client { get; private set; }

        //! 選んでいる製作手冊 (RecipeInfoViewModel.Id)
        public int? SelectRecipeId { get; set; }

        public override void SceneStart(Subject<Unit> onSceneInitialized)
        {
            Client = OtogiApiClientCreator.Instance.GetApiClient<WorkshopClient>();
            sceneHeader.SettingHeaderButton();
            // The create button stays disabled until a recipe's details have loaded.
            footer.ChangeCreateButtonEnable(false);
            footer.SettingFooterButton(onSceneInitialized);
        }

        //! 一覧の製作手冊が押された 状態欄に材料を出し、読めたら製作ボタンを押せるようにする
        public void SelectRecipe(RecipeInfoViewModel recipe)
        {
            SelectRecipeId = recipe.Id;
            // If the details request fails, the button is never enabled.
            statusPanel.SetRecipe(recipe.Id).Subscribe(_ => footer.ChangeCreateButtonEnable(true)).AddTo(this);
        }
    }
}
