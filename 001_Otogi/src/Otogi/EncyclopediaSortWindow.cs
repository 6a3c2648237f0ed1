/*
 * Edits the sort and filter settings for one encyclopedia category and, on confirm, hands them to
 * EncyclopediaPanelManager. Awake seeds one EncyclopediaSortManager.SortStatus per category, and a
 * field seeds an ascending or descending flag per category; both dictionaries persist across
 * openings of the window. Show picks the entry for the requested category, sets its category field
 * and shows the filter groups that match the panel manager's current category.
 * InitializeSortButton then paints every button from the stored state, and SettingSortButton wires
 * the click handlers. Each filter handler toggles bits of a flags value on the captured entry and
 * repaints its own button group; the result button stores the entry, assigns it to the panel
 * manager, closes and asks the panel to rebuild.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi
{
    public class EncyclopediaSortWindow : Window
    {
        /// <summary>ソート昇順降順</summary>
        [SerializeField]
        Button orderButton;
        /// <summary>
        /// Order button sprites: index 0 is shown while the category sorts descending and index 1
        /// while ascending, so the array needs at least two entries.
        /// </summary>
        [SerializeField]
        Sprite[] orderSprits;

        /// <summary>決定/キャンセルボタン</summary>
        [SerializeField]
        Button closeButton;
        /// <summary>
        /// resultButton commits the edited settings and refreshes the panel, while closeButton only
        /// closes the window.
        /// </summary>
        [SerializeField]
        Button resultButton;


        /// <summary>
        /// Radio group of sort keys: pressing one writes its Type into SortStatusType, disables and
        /// lights it, and re-enables and dims the rest of this group.
        /// </summary>
        [Header("Sort Buttons")]
        [SerializeField]
        private SortStatus[] sortStatusButtons;

        /// <summary>
        /// Second radio group that writes the same SortStatusType field. It is hidden for Chara and
        /// Spirit and shown and wired for the other categories. Each group resets only its own
        /// buttons when one of them is pressed.
        /// </summary>
        [SerializeField]
        private SortStatus[] sortResistButtons;

        /// <summary>
        /// Each filter entry pairs a button with a flag value; the entry whose value is All resets
        /// the selection, and the others toggle their bits.
        /// </summary>
        [Header("Filter Buttons")]
        [SerializeField]
        private RarityFilterStatus[] rarityButtons;

        [SerializeField]
        private EvolutionFilterStatus[] evolutionButtons;

        [SerializeField]
        private SpiritTypeFilterStatus[] spiritTypeButtons;

        [SerializeField]
        private AttributeFilterStatus[] attributeButtons;

        [SerializeField]
        private EquipmentFilterStatus[] equipmentButtons;

        [SerializeField]
        private ResistFilterStatus[] resistButtons;

        /// <summary>
        /// Each group is active only while its category list contains the panel manager's current
        /// category.
        /// </summary>
        [Header("Filter Group")]
        [SerializeField]
        private FilterLayoutGroup[] filterLayoutGroups;

        /// <summary>ソート順の記憶</summary>
        Dictionary<EncyclopediaType, EncyclopediaSortManager.SortStatus> sortSatusDex;
        /// <summary>
        /// Descending flag per category, all starting false (ascending). The order button writes it
        /// immediately, so closing with the cancel button does not undo a toggle; the result button
        /// passes it to UpdatePanel.
        /// </summary>
        Dictionary<EncyclopediaType, bool> sortDescDex = new Dictionary<EncyclopediaType, bool>()
        {
            { EncyclopediaType.None, false },
            { EncyclopediaType.Chara, false },
            { EncyclopediaType.Spirit, false },
            { EncyclopediaType.Equipment, false }
        };

        /// <summary>
        /// Maps each of the five game rarities to the filter flag of the same rank.
        /// </summary>
        Dictionary<global::Constant.Rarity, FilterRarityType> raritymap = new Dictionary<global::Constant.Rarity, FilterRarityType>
        {
            { global::Constant.Rarity.Rare1, FilterRarityType.Rare1 },
            { global::Constant.Rarity.Rare2, FilterRarityType.Rare2 },
            { global::Constant.Rarity.Rare3, FilterRarityType.Rare3 },
            { global::Constant.Rarity.Rare4, FilterRarityType.Rare4 },
            { global::Constant.Rarity.Rare5, FilterRarityType.Rare5 }
        };

        /// <summary>
        /// Maps weapon categories to recipe filter types: Unspecified maps to Accessory, and every
        /// other category maps to the value of the same name.
        /// </summary>
        Dictionary<global::Constant.WeaponCategory, FilterRecipeType> recipetypemap = new Dictionary<global::Constant.WeaponCategory, FilterRecipeType>()
        {
            { global::Constant.WeaponCategory.Unspecified, FilterRecipeType.Accessory },
            { global::Constant.WeaponCategory.Sword, FilterRecipeType.Sword },
            { global::Constant.WeaponCategory.Axe, FilterRecipeType.Axe },
            { global::Constant.WeaponCategory.Spear, FilterRecipeType.Spear },
            { global::Constant.WeaponCategory.Book, FilterRecipeType.Book },
            { global::Constant.WeaponCategory.Wand, FilterRecipeType.Wand },
            { global::Constant.WeaponCategory.Dagger, FilterRecipeType.Dagger },
            { global::Constant.WeaponCategory.Bow, FilterRecipeType.Bow },
            { global::Constant.WeaponCategory.Special, FilterRecipeType.Special }
        };

        /// <summary>
        /// Builds resist filter flags from a resist group: each of the eight resist values that is
        /// nonzero adds its flag, and GetValueOrDefault makes a missing value count as zero. For
        /// example, Poison 10, Curse null and all others 0 yields only the Poison flag, and a group
        /// with no nonzero value yields None.
        /// </summary>
        Func<Models.ResistGroup, FilterResistType> resistFunc = rs =>
        {
            var ret = FilterResistType.None;

            if (rs.Confusion.GetValueOrDefault() != 0) ret |= FilterResistType.Confusion;
            if (rs.Curse.GetValueOrDefault() != 0) ret |= FilterResistType.Curse;
            if (rs.Dazzle.GetValueOrDefault() != 0) ret |= FilterResistType.Dazzle;
            if (rs.Paralysis.GetValueOrDefault() != 0) ret |= FilterResistType.Paralysis;
            if (rs.Poison.GetValueOrDefault() != 0) ret |= FilterResistType.Poison;
            if (rs.Rest.GetValueOrDefault() != 0) ret |= FilterResistType.Rest;
            if (rs.Seal.GetValueOrDefault() != 0) ret |= FilterResistType.Seal;
            // The Sleeping field sets the flag named Sleep.
            if (rs.Sleeping.GetValueOrDefault() != 0) ret |= FilterResistType.Sleep;

            return ret;
        };



        /// <summary>
        /// Creates the stored settings per category. Show indexes this dictionary, so Awake must
        /// have run before the first Show.
        /// </summary>
        void Awake()
        {
            // Every category starts on the Entry sort, with rarity, evolution and attribute set to
            // All and the resist filter set to None. Spirit starts with spirit type All and
            // equipment None; the other three categories start with spirit type None and equipment
            // All.
            sortSatusDex = new Dictionary<EncyclopediaType, EncyclopediaSortManager.SortStatus>()
            {
                {EncyclopediaType.None, new EncyclopediaSortManager.SortStatus(){
                    SortStatusType = SortStatusType.Entry,
                    FilterCategoryType = EncyclopediaSortManager.FilterCategoryType.None,
                    FilterRarityType = FilterRarityType.All,
                    FilterEvolutionType = EncyclopediaSortManager.FilterEvolutionType.All,
                    FilterAttributeType = FilterAttributeType.All,
                    FilterSpiritType = EncyclopediaSortManager.FilterSpiritType.None,
                    FilterEquipmentType = EncyclopediaSortManager.FilterEquipmentType.All,
                    FilterResistType = FilterResistType.None}
                },
                {EncyclopediaType.Chara, new EncyclopediaSortManager.SortStatus(){
                    SortStatusType = SortStatusType.Entry,
                    FilterCategoryType = EncyclopediaSortManager.FilterCategoryType.None,
                    FilterRarityType = FilterRarityType.All,
                    FilterEvolutionType = EncyclopediaSortManager.FilterEvolutionType.All,
                    FilterAttributeType = FilterAttributeType.All,
                    FilterSpiritType = EncyclopediaSortManager.FilterSpiritType.None,
                    FilterEquipmentType = EncyclopediaSortManager.FilterEquipmentType.All,
                    FilterResistType = FilterResistType.None}
                },
                {EncyclopediaType.Spirit, new EncyclopediaSortManager.SortStatus(){
                    SortStatusType = SortStatusType.Entry,
                    FilterCategoryType = EncyclopediaSortManager.FilterCategoryType.None,
                    FilterRarityType = FilterRarityType.All,
                    FilterEvolutionType = EncyclopediaSortManager.FilterEvolutionType.All,
                    FilterAttributeType = FilterAttributeType.All,
                    FilterSpiritType = EncyclopediaSortManager.FilterSpiritType.All,
                    FilterEquipmentType = EncyclopediaSortManager.FilterEquipmentType.None,
                    FilterResistType = FilterResistType.None}
                },
                {EncyclopediaType.Equipment, new EncyclopediaSortManager.SortStatus(){
                    SortStatusType = SortStatusType.Entry,
                    FilterCategoryType = EncyclopediaSortManager.FilterCategoryType.None,
                    FilterRarityType = FilterRarityType.All,
                    FilterEvolutionType = EncyclopediaSortManager.FilterEvolutionType.All,
                    FilterAttributeType = FilterAttributeType.All,
                    FilterSpiritType = EncyclopediaSortManager.FilterSpiritType.None,
                    FilterEquipmentType = EncyclopediaSortManager.FilterEquipmentType.All,
                    FilterResistType = FilterResistType.None}
                }
            };
        }

        /// <summary>
        /// args must be an EncyclopediaSortWindow.Arguments. The as-cast gives null for anything
        /// else, and reading its EncyclopediaType then throws NullReferenceException.
        /// </summary>
        public override void Show(Window.Arguments args = null)
        {
            base.Show(args);

            var datas = args as Arguments;
            // The category must be one of the four keys seeded in Awake; for any other key the
            // indexer throws KeyNotFoundException before the switch runs.
            var filter = sortSatusDex[datas.EncyclopediaType];

            // Sets the category filter from the requested category; a category not listed, such as
            // None, keeps the value already stored.
            switch (datas.EncyclopediaType)
            {
                case EncyclopediaType.Chara:
                    filter.FilterCategoryType = EncyclopediaSortManager.FilterCategoryType.Chara; break;
                case EncyclopediaType.Spirit:
                    filter.FilterCategoryType = EncyclopediaSortManager.FilterCategoryType.Spirit; break;
                case EncyclopediaType.Equipment:
                // Weapon and Accessory fall through to the Equipment category filter.
                case EncyclopediaType.Weapon:
                case EncyclopediaType.Accessory:
                    filter.FilterCategoryType = EncyclopediaSortManager.FilterCategoryType.Equipment; break;
            }

            foreach (var group in filterLayoutGroups)
            {
                // Visibility follows the panel manager's current category rather than the
                // argument, so the two are expected to name the same category.
                group.Group.SetActive(group.EncyclopediaType.Contains(EncyclopediaPanelManager.Instance.CurrentEncyclopediaType));
            }

            // 各ボタン初期化
            InitializeSortButton(datas.EncyclopediaType);
            // Wiring runs after painting. Every handler it creates captures the entry for this
            // category and writes into it, not into the copy kept for other categories.
            SettingSortButton(datas.EncyclopediaType);
        }

        /// <summary>ソートボタン初期化</summary>
        void SettingSortButton(EncyclopediaType encyclopediaType)
        {
            // All handlers below close over this single entry. The explicit store back into
            // sortSatusDex, and the hand-off to the panel manager, happen only in the result
            // handler.
            var filter = sortSatusDex[encyclopediaType];

            // ソート
            foreach (var status in sortStatusButtons)
            {
                // SettingSortButton runs on every Show, so onClick is cleared first to keep
                // listeners from earlier openings from piling up on the same button.
                status.Button.onClick.RemoveAllListeners();
                status.Button.OnClickAsObservableWithEffect()
                    .Subscribe(_ =>
                    {
                        // 元を戻す
                        foreach (var s in sortStatusButtons)
                        {
                            // Restoring every button in the group first means that, after the
                            // click, exactly one button of the group is disabled and lit.
                            s.Button.enabled = true;
                            s.Image.sprite = s.Off;
                        }

                        // ソートタイプ変更
                        filter.SortStatusType = status.Type;

                        // 押せなくする
                        status.Button.enabled = false;
                        // The chosen button stays disabled, so pressing it again cannot fire while
                        // it is the current key.
                        status.Image.sprite = status.On;
                    })
                    .AddTo(autoDisposable);
            }

            // Resist sort keys are not offered for Chara and Spirit, so their buttons are hidden
            // and left unwired.
            if (encyclopediaType == EncyclopediaType.Chara || encyclopediaType == EncyclopediaType.Spirit)
            {
                foreach (var status in sortResistButtons)
                {
                    status.Button.gameObject.SetActive(false);
                }
            }
            else
            {
                foreach (var resist in sortResistButtons)
                {
                    resist.Button.gameObject.SetActive(true);
                    // Same radio behaviour as the main sort group, limited to sortResistButtons;
                    // the main group's buttons are not repainted by these presses.
                    resist.Button.onClick.RemoveAllListeners();
                    resist.Button.OnClickAsObservableWithEffect()
                    .Subscribe(_ =>
                    {
                        // 元を戻す
                        foreach (var s in sortResistButtons)
                        {
                            s.Button.enabled = true;
                            s.Image.sprite = s.Off;
                        }

                        // ソートタイプ変更
                        filter.SortStatusType = resist.Type;

                        // 押せなくする
                        resist.Button.enabled = false;
                        resist.Image.sprite = resist.On;
                    })
                    .AddTo(autoDisposable);
                }
            }

            // 昇順降順
            orderButton.onClick.RemoveAllListeners();
            // Flips the stored descending flag for this category and swaps the sprite: true shows
            // orderSprits[0] and false shows orderSprits[1]. For example, a fresh category is
            // false, and one press makes it true and shows index 0.
            orderButton.OnClickAsObservableWithEffect()
                .Subscribe(_ =>
                {                                        
                    var desc = sortDescDex[encyclopediaType];
                    desc = !desc;
                    orderButton.GetComponent<Image>().sprite = desc ? orderSprits[0] : orderSprits[1];
                    sortDescDex[encyclopediaType] = desc;
                })
                .AddTo(autoDisposable);

            // キャンセルボタン
            closeButton.onClick.RemoveAllListeners();
            // Cancel closes without storing the entry in sortSatusDex or assigning it to the panel
            // manager.
            closeButton.OnClickAsObservableWithEffect()
                .Subscribe(_ =>
                {
                    Close();
                })
                .AddTo(autoDisposable);

            // Order matters here: the entry is stored and assigned to the panel manager before
            // UpdatePanel runs, so the rebuild sees the new settings along with this category's
            // order flag.
            resultButton.onClick.RemoveAllListeners();
            resultButton.OnClickAsObservableWithEffect()
                .Subscribe(_ =>
                {
                    sortSatusDex[encyclopediaType] = filter;
                    EncyclopediaPanelManager.Instance.SortStatus = filter;
                    Close();
                    EncyclopediaPanelManager.Instance.UpdatePanel(sortDescDex[encyclopediaType]);
                })
                .AddTo(autoDisposable);

            // Rarity toggling: if the current value is All or the pressed button is All, the value
            // is first cleared to None. The pressed flag is then XORed in, and an empty result
            // falls back to All. Trace: from All, pressing Rare3 leaves only Rare3; pressing Rare5
            // adds it; pressing Rare3 again leaves only Rare5; pressing Rare5 empties the value,
            // which becomes All.
            foreach (var status in rarityButtons)
            {
                status.Button.onClick.RemoveAllListeners();
                status.Button.OnClickAsObservableWithEffect()
                    .Subscribe(_ =>
                    {
                        if (filter.FilterRarityType == FilterRarityType.All || status.FilterRarityType.Equals(FilterRarityType.All))
                        {
                            filter.FilterRarityType = FilterRarityType.None;
                        }

                        filter.FilterRarityType ^= status.FilterRarityType;

                        if (filter.FilterRarityType == FilterRarityType.None)
                        {
                            filter.FilterRarityType = FilterRarityType.All;
                        }

                        // While the value is All, only the All button is lit; otherwise a button
                        // is lit when the value contains all of its bits (HasFlag).
                        foreach (var s in rarityButtons)
                        {
                            if (filter.FilterRarityType == FilterRarityType.All)
                            {
                                s.ButtonImage.sprite = s.FilterRarityType.Equals(FilterRarityType.All) ? s.On : s.Off;
                            }
                            else
                            {
                                s.ButtonImage.sprite = filter.FilterRarityType.HasFlag(s.FilterRarityType) ? s.On : s.Off;
                            }
                        }
                    }).AddTo(autoDisposable);
            }

            // spirit only
            foreach (var type in spiritTypeButtons)
            {
                // Spirit type buttons follow the same clear, XOR and fall-back-to-All rules as
                // rarity, through the wrapper methods of SpiritTypeFilterStatus.
                type.RemoveAllListeners();
                // These subscriptions are tied to this component through AddTo(this) rather than
                // to autoDisposable like the other buttons, so they are released on a different
                // lifetime.
                type.OnClickAsObservable()
                    .Subscribe(_ =>
                    {
                        if (filter.FilterSpiritType == EncyclopediaSortManager.FilterSpiritType.All || type.FilterSpiritType.Equals(EncyclopediaSortManager.FilterSpiritType.All))
                        {
                            filter.FilterSpiritType = EncyclopediaSortManager.FilterSpiritType.None;
                        }

                        filter.FilterSpiritType ^= type.FilterSpiritType;

                        if (filter.FilterSpiritType == EncyclopediaSortManager.FilterSpiritType.None)
                        {
                            filter.FilterSpiritType = EncyclopediaSortManager.FilterSpiritType.All;
                        }

                        foreach (var s in spiritTypeButtons)
                        {
                            if (filter.FilterSpiritType == EncyclopediaSortManager.FilterSpiritType.All)
                            {
                                s.SwitchSpriteOnOff(s.FilterSpiritType.Equals(EncyclopediaSortManager.FilterSpiritType.All));
                            }
                            else
                            {
                                s.SwitchSpriteOnOff(filter.FilterSpiritType.HasFlag(s.FilterSpiritType));
                            }
                        }
                    })
                    .AddTo(this);
            }

            // evolution only
            foreach (var evolution in evolutionButtons)
            {
                // Evolution filter: same clear, XOR and fall-back-to-All rules and the same
                // repaint rule as rarity.
                evolution.Button.onClick.RemoveAllListeners();
                evolution.Button.OnClickAsObservableWithEffect()
                    .Subscribe(_ =>
                    {

                        if (filter.FilterEvolutionType == EncyclopediaSortManager.FilterEvolutionType.All || evolution.FilterEvolutionType.Equals(EncyclopediaSortManager.FilterEvolutionType.All))
                        {
                            filter.FilterEvolutionType = EncyclopediaSortManager.FilterEvolutionType.None;
                        }

                        filter.FilterEvolutionType ^= evolution.FilterEvolutionType;

                        if (filter.FilterEvolutionType == EncyclopediaSortManager.FilterEvolutionType.None)
                        {
                            filter.FilterEvolutionType = EncyclopediaSortManager.FilterEvolutionType.All;
                        }

                        foreach (var s in evolutionButtons)
                        {
                            if (filter.FilterEvolutionType == EncyclopediaSortManager.FilterEvolutionType.All)
                            {
                                s.ButtonImage.sprite = s.FilterEvolutionType.Equals(EncyclopediaSortManager.FilterEvolutionType.All) ? s.On : s.Off;
                            }
                            else
                            {
                                s.ButtonImage.sprite = filter.FilterEvolutionType.HasFlag(s.FilterEvolutionType) ? s.On : s.Off;
                            }
                        }
                    })
                    .AddTo(autoDisposable);
            }

            // attribute only
            foreach (var attribute in attributeButtons)
            {
                // Attribute filter: same clear, XOR and fall-back-to-All rules and the same
                // repaint rule as rarity.
                attribute.Button.onClick.RemoveAllListeners();
                attribute.Button.OnClickAsObservableWithEffect()
                    .Subscribe(_ =>
                    {
                        if (filter.FilterAttributeType == FilterAttributeType.All || attribute.FilterAttributeType.Equals(FilterAttributeType.All))
                        {
                            filter.FilterAttributeType = FilterAttributeType.None;
                        }

                        filter.FilterAttributeType ^= attribute.FilterAttributeType;

                        if (filter.FilterAttributeType == FilterAttributeType.None)
                        {
                            filter.FilterAttributeType = FilterAttributeType.All;
                        }

                        foreach (var s in attributeButtons)
                        {
                            if (filter.FilterAttributeType == FilterAttributeType.All)
                            {
                                s.ButtonImage.sprite = s.FilterAttributeType.Equals(FilterAttributeType.All) ? s.On : s.Off;
                            }
                            else
                            {
                                s.ButtonImage.sprite = filter.FilterAttributeType.HasFlag(s.FilterAttributeType) ? s.On : s.Off;
                            }
                        }
                    })
                    .AddTo(autoDisposable);
            }

            // equipment only
            foreach (var equipment in equipmentButtons)
            {
                // Equipment filter: same rules as rarity, with the comparisons written with Equals
                // instead of ==.
                equipment.Button.onClick.RemoveAllListeners();
                equipment.Button.OnClickAsObservableWithEffect()
                    .Subscribe(_ =>
                    {
                        if (filter.FilterEquipmentType.Equals(EncyclopediaSortManager.FilterEquipmentType.All) || equipment.FilterEquipmentType.Equals(EncyclopediaSortManager.FilterEquipmentType.All))
                        {
                            filter.FilterEquipmentType = EncyclopediaSortManager.FilterEquipmentType.None;
                        }

                        filter.FilterEquipmentType ^= equipment.FilterEquipmentType;

                        if (filter.FilterEquipmentType.Equals(EncyclopediaSortManager.FilterEquipmentType.None))
                        {
                            filter.FilterEquipmentType = EncyclopediaSortManager.FilterEquipmentType.All;
                        }

                        foreach (var s in equipmentButtons)
                        {
                            if (filter.FilterEquipmentType.Equals(EncyclopediaSortManager.FilterEquipmentType.All))
                            {
                                s.ButtonImage.sprite = s.FilterEquipmentType.Equals(EncyclopediaSortManager.FilterEquipmentType.All) ? s.On : s.Off;
                            }
                            else
                            {
                                s.ButtonImage.sprite = filter.FilterEquipmentType.HasFlag(s.FilterEquipmentType) ? s.On : s.Off;
                            }
                        }
                    })
                    .AddTo(autoDisposable);
            }

            // Resist filter uses different rules. Pressing All while the value is All clears it to
            // None, and any other press XORs the pressed value in; an empty value stays None, with
            // no fall-back to All. Trace: from None, pressing Poison sets Poison, and pressing
            // Poison again returns to None.
            foreach (var resist in resistButtons)
            {
                resist.Button.OnClickAsObservableWithEffect()
                    .Subscribe(_ =>
                    {
                        if (filter.FilterResistType.Equals(FilterResistType.All) && resist.FilterResistType.Equals(FilterResistType.All))
                        {
                            filter.FilterResistType = FilterResistType.None;
                        }
                        else
                        {
                            // When the value is not All, pressing the All button also lands here,
                            // and the XOR inverts every bit that All contains.
                            filter.FilterResistType ^= resist.FilterResistType;
                        }                        

                        // Repaint matches rarity: while the value is All only the All button is
                        // lit, and otherwise each button whose bits the value fully contains is
                        // lit.
                        foreach(var s in resistButtons)
                        {
                            if(filter.FilterResistType.Equals(FilterResistType.All))
                            {
                                s.ButtonImage.sprite = s.FilterResistType.Equals(FilterResistType.All) ? s.On : s.Off;
                            }
                            else
                            {
                                s.ButtonImage.sprite = filter.FilterResistType.HasFlag(s.FilterResistType) ? s.On : s.Off;
                            }
                        }

                    })
                    .AddTo(autoDisposable);
            }
        }

        /// <summary>
        /// Paints buttons from the stored state without wiring anything. Sort buttons, rarity and
        /// the order button are painted for every category. The other groups are painted only when
        /// the panel manager's current category uses them: evolution and attribute for Chara and
        /// Spirit, spirit type for Spirit, resist for Equipment, and equipment for Chara and
        /// Equipment.
        /// </summary>
        void InitializeSortButton(EncyclopediaType encyclopediaType)
        {
            // 昇順降順ボタン
            orderButton.GetComponent<Image>().sprite = sortDescDex[encyclopediaType] ? orderSprits[0]:orderSprits[1];

            // The entry comes from the category passed in, while the group checks below read the
            // panel manager's current category.
            var filter = sortSatusDex[encyclopediaType];
            // ソートボタン
            foreach (var status in sortStatusButtons)
            {
                // The current sort key's button is disabled and lit, matching the state that
                // pressing it would leave.
                if (filter.SortStatusType.Equals(status.Type))
                {
                    status.Button.enabled = false;
                    status.Image.sprite = status.On;
                }
                else
                {
                    status.Button.enabled = true;
                    status.Image.sprite = status.Off;
                }
            }

            // evolution
            if (EncyclopediaPanelManager.Instance.CurrentEncyclopediaType.Equals(EncyclopediaType.Chara) || EncyclopediaPanelManager.Instance.CurrentEncyclopediaType.Equals(EncyclopediaType.Spirit))
            {
                // Uses the same on and off rule as the click handlers: while the value is All only
                // the All button lights, and otherwise each button whose bits the value contains.
                foreach (var evolution in evolutionButtons)
                {
                    if (filter.FilterEvolutionType.Equals(EncyclopediaSortManager.FilterEvolutionType.All))
                    {
                        evolution.ButtonImage.sprite = evolution.FilterEvolutionType.Equals(EncyclopediaSortManager.FilterEvolutionType.All) ? evolution.On : evolution.Off;
                    }
                    else
                    {
                        evolution.ButtonImage.sprite = filter.FilterEvolutionType.HasFlag(evolution.FilterEvolutionType) ? evolution.On : evolution.Off;
                    }
                }

                // Attribute
                foreach (var attribute in attributeButtons)
                {
                    if (filter.FilterAttributeType.Equals(FilterAttributeType.All))
                    {
                        attribute.ButtonImage.sprite = attribute.FilterAttributeType.Equals(FilterAttributeType.All) ? attribute.On : attribute.Off;
                    }
                    else
                    {
                        attribute.ButtonImage.sprite = filter.FilterAttributeType.HasFlag(attribute.FilterAttributeType) ? attribute.On : attribute.Off;
                    }
                }
            }
            
            // Spirit
            if (EncyclopediaPanelManager.Instance.CurrentEncyclopediaType.Equals(EncyclopediaType.Spirit))
            {
                foreach (var type in spiritTypeButtons)
                {
                    if (filter.FilterSpiritType.Equals(EncyclopediaSortManager.FilterSpiritType.All))
                    {
                        type.SwitchSpriteOnOff(type.FilterSpiritType.Equals(EncyclopediaSortManager.FilterSpiritType.All));
                    }
                    else
                    {
                        type.SwitchSpriteOnOff(filter.FilterSpiritType.HasFlag(type.FilterSpiritType));
                    }
                }
            }

            // For Equipment, the resist sort button that matches the current key is disabled, but
            // its sprite is not changed here. Resist filter buttons light when the value contains
            // their bits, with no separate case for All.
            if(EncyclopediaPanelManager.Instance.CurrentEncyclopediaType.Equals(EncyclopediaType.Equipment))
            {
                foreach(var s in sortResistButtons)
                {
                    if (filter.SortStatusType.Equals(s.Type))
                    {
                        s.Button.enabled = false;
                    }
                }

                foreach(var resist in resistButtons)
                {
                    resist.ButtonImage.sprite = filter.FilterResistType.HasFlag(resist.FilterResistType) ? resist.On : resist.Off;
                }
            }
            

            // Rarity
            foreach (var rarity in rarityButtons)
            {                
                // Rarity buttons are painted for every category.
                if (filter.FilterRarityType == FilterRarityType.All)
                {
                    rarity.ButtonImage.sprite = rarity.FilterRarityType.Equals(FilterRarityType.All) ? rarity.On : rarity.Off;
                }
                else
                {
                    rarity.ButtonImage.sprite = filter.FilterRarityType.HasFlag(rarity.FilterRarityType) ? rarity.On : rarity.Off;
                }
            }

            // Equipment
            if (EncyclopediaPanelManager.Instance.CurrentEncyclopediaType.Equals(EncyclopediaType.Chara) || EncyclopediaPanelManager.Instance.CurrentEncyclopediaType.Equals(EncyclopediaType.Equipment))
            {
                foreach (var equipment in equipmentButtons)
                {
                    if (filter.FilterEquipmentType.Equals(EncyclopediaSortManager.FilterEquipmentType.All))
                    {
                        equipment.ButtonImage.sprite = equipment.FilterEquipmentType.Equals(EncyclopediaSortManager.FilterEquipmentType.All) ? equipment.On : equipment.Off;
                    }
                    else
                    {
                        // Unlike the click handlers, this lights a button when the value shares
                        // any bit with it (bitwise AND above zero) rather than all of its bits,
                        // and never lights the All button in this branch. For a button covering
                        // two bits of which only one is selected, this lights it, while HasFlag
                        // would not.
                        var value = equipment.FilterEquipmentType != EncyclopediaSortManager.FilterEquipmentType.All && ((filter.FilterEquipmentType & equipment.FilterEquipmentType) > 0);
                        equipment.ButtonImage.sprite = value ? equipment.On : equipment.Off;
                    }

                    // The Accessory button is shown only for the Equipment category, so it is
                    // hidden when painting for Chara.
                    if (equipment.FilterEquipmentType.Equals(EncyclopediaSortManager.FilterEquipmentType.Accessory))
                    {
                        var active = EncyclopediaPanelManager.Instance.CurrentEncyclopediaType.Equals(EncyclopediaType.Equipment);
                        equipment.Button.gameObject.SetActive(active);
                    }
                }
            }            
        }

        /// <summary>
        /// Inspector-editable description of one sort button. It is separate from
        /// EncyclopediaSortManager.SortStatus, which holds the settings; inside this window the
        /// unqualified name SortStatus means this nested class.
        /// </summary>
        [Serializable]
        class SortStatus
        {
            /// <summary>
            /// Image receives On while this key is selected and Off otherwise; Type is the value
            /// written into SortStatusType when the button is pressed.
            /// </summary>
            public Image Image;
            public Button Button;
            public Sprite On;
            public Sprite Off;
            public SortStatusType Type;
        }

        [Serializable]
        class RarityFilterStatus
        {
            public Button Button;
            public Image ButtonImage;
            public Sprite On, Off;

            /// <summary>
            /// Defaults to All, so an entry left unset in the inspector acts as the All button of
            /// its group.
            /// </summary>
            public FilterRarityType FilterRarityType = FilterRarityType.All;
        }

        [Serializable]
        class EvolutionFilterStatus
        {
            public Button Button;
            public Image ButtonImage;
            public Sprite On, Off;

            /// <summary>
            /// Defaults to All, so an unset entry acts as the group's All button.
            /// </summary>
            public EncyclopediaSortManager.FilterEvolutionType FilterEvolutionType = EncyclopediaSortManager.FilterEvolutionType.All;
        }

        [Serializable]
        class AttributeFilterStatus
        {
            public Button Button;
            public Image ButtonImage;
            public Sprite On, Off;

            /// <summary>
            /// Defaults to All, so an unset entry acts as the group's All button.
            /// </summary>
            public FilterAttributeType FilterAttributeType = FilterAttributeType.All;
        }

        /// <summary>
        /// Keeps its fields private and exposes only the flag value, a click stream, a listener
        /// reset and a sprite switch, which are the members the spirit handlers use.
        /// </summary>
        [Serializable]
        class SpiritTypeFilterStatus
        {
            [SerializeField]
            EncyclopediaSortManager.FilterSpiritType filterType = EncyclopediaSortManager.FilterSpiritType.All;

            [SerializeField]
            Button button;
            [SerializeField]
            Image buttonImage;
            [SerializeField]
            Sprite onSprite, offSprite;

            public EncyclopediaSortManager.FilterSpiritType FilterSpiritType { get { return filterType; } }

            /// <summary>
            /// Returns the click stream from the same effect extension that the other buttons use.
            /// </summary>
            public IObservable<Unit> OnClickAsObservable()
            {
                return button.OnClickAsObservableWithEffect();
            }

            public void RemoveAllListeners()
            {
                button.onClick.RemoveAllListeners();
            }

            /// <summary>
            /// Shows onSprite when isOn is true and offSprite when it is false.
            /// </summary>
            public void SwitchSpriteOnOff(bool isOn)
            {
                buttonImage.sprite = isOn ? onSprite : offSprite;
            }
        }

        [Serializable]
        class EquipmentFilterStatus
        {
            public Button Button;
            public Image ButtonImage;
            public Sprite On, Off;

            /// <summary>
            /// Defaults to All, so an unset entry acts as the group's All button.
            /// </summary>
            public EncyclopediaSortManager.FilterEquipmentType FilterEquipmentType = EncyclopediaSortManager.FilterEquipmentType.All;
        }

        [Serializable]
        class ResistFilterStatus
        {
            public Button Button;
            public Image ButtonImage;
            public Sprite On, Off;

            /// <summary>
            /// Defaults to All; for resist, pressing this entry inverts the bits of All, or clears
            /// the value when it is already All.
            /// </summary>
            public FilterResistType FilterResistType = FilterResistType.All;
        }

        /// <summary>
        /// Pairs a filter panel with the categories it belongs to; one panel can be listed under
        /// several categories.
        /// </summary>
        [Serializable]
        class FilterLayoutGroup
        {
            public EncyclopediaType[] EncyclopediaType;
            public GameObject Group;
        }

        /// <summary>
        /// Show arguments that name whose stored settings to edit; Show casts its argument to this
        /// type and needs it to be non-null.
        /// </summary>
        public class Arguments : Window.Arguments
        {
            public EncyclopediaType EncyclopediaType { get; set; }

            public Arguments(EncyclopediaType encyclopediaType)
            {
                EncyclopediaType = encyclopediaType;
            }
        }
    }
}
