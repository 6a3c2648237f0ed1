/*
 * Lists the player's owned non-native skills in a scrolling grid and shows the clicked skill's
 * details in a side panel. Setup fetches all skills once from USkillsClient, drops those with
 * Native set, sorts them with sortManager and hands them to Refresh, which rebuilds the cells
 * through respondToLayoutElement. Each cell's click callback moves the single selection highlight,
 * fills DetaileData and, when toLock is on, asks the server to flip that skill's favorite flag.
 * cellPool maps skill Id to its cell so SetFavorite and SetSelectLock can reach cells after the
 * list is built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Otogi.ApiClients;
using SkillCategory = Lanvinex.BattleEngine.Models.SkillCategory;

namespace Otogi.Scenes.Belongings
{
    public class BelongingsSkillList : MonoBehaviour, IBelongingsContent
    {
        [SerializeField]
        private RespondToLayoutElement respondToLayoutElement;
        [SerializeField]
        private DetaileData detaileData;
        [SerializeField]
        private Sprite voidIcon;
        [SerializeField]
        private Sprite voidEquiped;
        [SerializeField]
        private Sprite LockOn;
        [SerializeField]
        private Sprite LockOff;
        [SerializeField]
        private SkillSortManager sortManager;
        /// <summary>
        /// Cell whose Selected marker is on, so the next click or Initialized can switch it off
        /// without scanning every cell.
        /// </summary>
        private BelongingsSkillCell prevIcon;
        private USkillsClient client;
        /// <summary>
        /// Skill Id to the last cell bound for it; cleared and refilled on every Refresh and read
        /// by SetFavorite and SetSelectLock.
        /// </summary>
        private Dictionary<int, BelongingsSkillCell> cellPool = new Dictionary<int, BelongingsSkillCell>();
        /// <summary>
        /// Model shown in the detail panel; SetIconData marks the cell whose Id matches it as
        /// selected.
        /// </summary>
        private USkillViewModel selectedModel = new USkillViewModel();

        /// <summary>
        /// When true, clicking a cell also toggles that skill's favorite on the server, and cells
        /// bound during Refresh show their SelectLock sprite.
        /// </summary>
        public bool toLock { get; set; }
        public List<USkillViewModel> UModels = new List<USkillViewModel>();

        /// <summary>
        /// Draws one cell from its model: lock sprite from Fav, skill image from MSkillId, the
        /// equipped marker, and the selection marker only for the cell whose Id matches
        /// selectedModel.
        /// </summary>
        private void SetIconData(USkillViewModel viewModel, BelongingsSkillCell icon)
        {
            Sprite lockSprite = viewModel.Fav ? LockOn: LockOff;
            icon.DisplayLock.sprite = lockSprite;
            icon.Image.SetItem(ItemType.Skill, viewModel.MSkillId);
            icon.Equiped.SetActive(viewModel.Equipped);
            icon.Selected.SetActive(selectedModel.Id == viewModel.Id);
        }

        public void Setup(GameObject content)
        {
            // Once a list has loaded, later calls keep it instead of fetching again; an empty
            // result leaves the count at zero, so the next call requests again.
            if (UModels.Count > 0) return;

            client = OtogiApiClientCreator.Instance.GetApiClient<USkillsClient>();


            // The reply is observed on the main thread because the callback touches Unity objects,
            // and AddTo ties the subscription to this component's lifetime.
            client
                .GetAllUSkillsAsync()
                .ToObservable()
                .ObserveOnMainThread()
                .Subscribe(
                    (resp) => {
                        UModels = resp.Result;
                        // Native skills are filtered out before sorting, so they never reach the
                        // grid or cellPool.
                        UModels = UModels.Where(us => us.Native == false).ToList();
                        UModels = sortManager.GetSortList(UModels);
                        Refresh(UModels);
                    })
                .AddTo(this);
        }

        /// <summary>
        /// Rebuilds the whole grid from viewModels, which may be a re-sorted UModels; it resets the
        /// selection first so no highlight or detail panel still refers to the old list.
        /// </summary>
        public void Refresh(List<USkillViewModel> viewModels)
        {
            Initialized();

            // Cleared before Setting so ids from the previous list do not keep stale cells.
            cellPool.Clear();
            respondToLayoutElement.Clear();
            // Setting runs this callback to bind a model to a cell object; each binding also
            // replaces the cell's click handler and its pool entry.
            respondToLayoutElement.Setting(viewModels.ToArray(), (USkillViewModel data, GameObject obj) =>
            {
                BelongingsSkillCell icon = obj.GetComponent<BelongingsSkillCell>();
                icon.viewModel = data;
                // DisplayLock is visible only for favorites; SetIconData then picks its sprite.
                icon.DisplayLock.enabled = data.Fav;
                this.SetIconData(data, icon);
                // Click handler: clears the previous highlight, optionally toggles the favorite,
                // highlights this cell and fills every section of the detail panel with the
                // clicked model.
                icon.CallBack = (USkillViewModel model) => {

                    if (prevIcon != null) prevIcon.Selected.SetActive(false);
                    // SetFavorite is asynchronous; the cell's lock images change only when the
                    // server replies.
                    if (toLock) SetFavorite(model.Id);
                    icon.Selected.SetActive(true);
                    prevIcon = icon;
                    selectedModel = model;
                    detaileData.SetInfo(model);
                    detaileData.SetStatus(model);
                    detaileData.SetEquiped(model, voidEquiped);
                    detaileData.SetLevel(model);
                };

                // Only switches SelectLock on; turning it off across all cells is done by
                // SetSelectLock.
                if (toLock) {
                    icon.SelectLock.enabled = true;
                    icon.SelectLock.sprite = data.Fav ? LockOn : LockOff;
                }

                // Adding and then assigning means a later binding for the same Id replaces the
                // earlier cell.
                if (cellPool.ContainsKey(data.Id) == false) cellPool.Add(data.Id, null);
                cellPool[data.Id] = icon;
            });

            // Run after Setting so the scroll content reflects the new data, then the view returns
            // to the top.
            respondToLayoutElement.RefreshScrollContentData();
            respondToLayoutElement.ScrollToTop();
        }

        /// <summary>
        /// Clears the selection highlight and model and blanks the detail panel to the placeholder
        /// sprites; Refresh calls it before rebuilding.
        /// </summary>
        public void Initialized()
        {
            if (prevIcon != null) prevIcon.Selected.SetActive(false);
            prevIcon = null;
            selectedModel = new USkillViewModel();

            detaileData.Initialize(voidIcon, voidEquiped);
        }

        /// <summary>
        /// Posts a favorite toggle for the skill id; the reply's Result is taken as the new Fav
        /// state and written to the pooled cell's lock images and to its model.
        /// </summary>
        private void SetFavorite(int id)
        {
            client.PostUpdateFavAsync(id)
                .ToObservable()
                .ObserveOnMainThread()
                .Subscribe(
                    fav => {

                        // The list may have been rebuilt while the request was pending; an id no
                        // longer pooled is ignored.
                        if (cellPool.ContainsKey(id) == false) return;

                        BelongingsSkillCell cell = cellPool[id];
                        cell.DisplayLock.enabled = fav.Result;
                        cell.DisplayLock.sprite = fav.Result ? LockOn : LockOff;
                        cell.SelectLock.sprite = fav.Result ? LockOn : LockOff;

                        // Updating the model keeps later SetSelectLock and SetIconData calls in
                        // step with the server's state.
                        cellPool[id].viewModel.Fav = fav.Result;
                    })
                .AddTo(this);
        }

        /// <summary>
        /// Shows or hides the select lock on every pooled cell, resetting each sprite from the
        /// model's current Fav.
        /// </summary>
        public void SetSelectLock(bool enabled)
        {
            foreach(var cell in cellPool)
            {
                cell.Value.SelectLock.enabled = enabled;
                cell.Value.SelectLock.sprite = cell.Value.viewModel.Fav ? LockOn : LockOff;
            }
        }

        /// <summary>
        /// Detail panel for the selected skill; its text and icon fields are assigned in the
        /// Inspector because the class is serializable.
        /// </summary>
        [System.Serializable]
        class DetaileData
        {
            [SerializeField]
            private ItemIcon icon;
            [SerializeField]
            private Text name;
            [SerializeField]
            private Text kind;
            [SerializeField]
            private Text attribute;
            [SerializeField]
            private Text ct;
            [SerializeField]
            private Text range;
            [SerializeField]
            private Text description;
            [SerializeField]
            private ItemIcon equipedMonsterIcon;
            [SerializeField]
            private Text equipedMonsterName;
            [SerializeField]
            private Text currentLevel;
            [SerializeField]
            private Text maxLevel;

            /// <summary>
            /// Display label per skill category; SetStatus indexes this directly, so a category not
            /// listed throws KeyNotFoundException.
            /// </summary>
            private Dictionary<SkillCategory, string> skillCategoryName = new Dictionary<SkillCategory, string>()
            {
                { SkillCategory.Attack, "攻撃" },
                { SkillCategory.Support, "特殊" },
                { SkillCategory.AttackMagical, "魔法" },
                { SkillCategory.SupportMagical, "補助魔法" },
                { SkillCategory.Passive, "被動" }
            };

            public Dictionary<Constant.Attribute, string> skillAttributeName = new Dictionary<Constant.Attribute, string>()
            {
                { Constant.Attribute.Fire, "火" }, { Constant.Attribute.Tree, "樹" }, { Constant.Attribute.Water, "水" },
                { Constant.Attribute.Darkness, "闇" }, { Constant.Attribute.Light, "光" }, { Constant.Attribute.None, "無" }
            };

            /// <summary>
            /// Keyed by float but looked up with an int cast: an EffectRange of 2 converts to key
            /// 2.0f, and a fractional value is truncated before the lookup.
            /// </summary>
            public Dictionary<float, string> EffectRange = new Dictionary<float, string>()
            {
                { 1.0f, "敵単体" }, { 2.0f, "敵方全體" }, { 3.0f, "隨機敵方" }, { 4.0f, "單一我方" },
                { 5.0f, "我方全體" }, { 6.0f, "隨機我方" }, { 7.0f, "僅自身" }, { 8.0f, "我方自身以外" },
                { 9.0f, "自身以外全體" }, { 10.0f, "敵我方全體" }, { 11.0f, "我方火屬性" }, { 12.0f, "我方水屬性" },
                { 13.0f, "我方樹屬性" }, { 14.0f, "我方光屬性" }, { 15.0f, "我方闇屬性" }, { 16.0f, "隊伍全體" }, { 17.0f, "自身以外我方" },
            };

            public void Initialize(Sprite voidIcon, Sprite voidEquiped)
            {
                icon.Clear();
                icon.GetComponent<Image>().sprite = voidIcon;
                name.text = "";
                description.text = "";
                kind.text = "";
                attribute.text = "";
                ct.text = "";
                range.text = "";
                currentLevel.text = "";
                maxLevel.text = "";

                equipedMonsterIcon.GetComponent<Image>().sprite = voidEquiped;
                equipedMonsterName.text = "";
            }

            public void SetInfo(USkillViewModel viewModel)
            {
                icon.SetItem(ItemType.Skill, viewModel.MSkillId);
                name.text = viewModel.MSkill.Name;
                description.text = viewModel.MSkill.Description.ReplaceUnityTextNewReline();
            }

            public void SetStatus(USkillViewModel viewModel)
            {
                kind.text = skillCategoryName[viewModel.MSkill.SkillCategory];
                attribute.text = skillAttributeName[viewModel.MSkill.Attribute];
                ct.text = viewModel.MSkill.Cooltime.ToString();
                range.text = EffectRange[(int)viewModel.MSkill.EffectRange];
            }

            /// <summary>
            /// With no equipped monster the section falls back to voidSprite and an empty name;
            /// otherwise the monster is read from master data by MMonsterId for its name and icon.
            /// </summary>
            public void SetEquiped(USkillViewModel viewModel, Sprite voidSprite)
            {
                if (!viewModel.Equipped) 
                {
                    equipedMonsterIcon.GetComponent<Image>().sprite = voidSprite;
                    equipedMonsterName.text = "";
                    return;
                }

                Models.MMonster monster =
                    MasterDataManager.Instance.MMonsters.GetDataById((int)viewModel.MMonsterId);

                equipedMonsterIcon.SetItem(ItemType.Monster, (int)viewModel.MMonsterId);
                equipedMonsterName.text = monster.Name;
            }

            public void SetLevel(USkillViewModel viewModel)
            {
                currentLevel.text = viewModel.Level.ToString();
                maxLevel.text = viewModel.MSkill.MaxLevel.ToString();
            }
        }
    }
}
