/*
 * Sell screen: SceneStart wires every filter and sort button through Toggle, then loads monsters
 * through ViewChanger before signalling that it is initialized. ViewChanger caches each item
 * type's list in sortedData, loads it from that type's API client on first use, and clears the
 * selection. Show applies the favourite and preset switches, the type-specific filters and the
 * chosen sort to the cached list, stores the result in Shown and hands it to the list, whose cells
 * toggle items in SellSelectedPanel. ClearSortedData drops a cache so the next view reloads it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Albevio.ApiClients;
using Otogi.ApiClients;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using SellItemData = Otogi.SellSelectedPanel.SellItemData;

namespace Otogi
{
    /// <summary>
    /// 売却画面 フッターのタブ(角色・精靈・武器・飾品・技能)の所持品を絞り込んで並べ、選んだものを売る
    /// </summary>
    public class SellScene : SceneBase
    {
        [SerializeField] private SellSelectedPanel selectedPanel;
        [SerializeField] private SellSceneFooter footer;
        [SerializeField] private RespondToLayoutElement list;
        [SerializeField] private FilterWeaponTypeReference[] weaponFilters;
        [SerializeField] private FilterSkillTypeReference[] skillFilters;
        [SerializeField] private FilterRankTypeReference[] rankFilters;
        [SerializeField] private FilterEvolutionTypeReference[] evolutionFilters;
        [SerializeField] private FilterSwitchTypeReference[] switchFilters;
        [SerializeField] private FilterStatusTypeReference[] sortButtons;

        /// <summary>
        /// Per-type cache of everything sellable, filled by ViewChanger and removed by
        /// ClearSortedData.
        /// </summary>
        private readonly Dictionary<ItemType, List<SellItemData>> sortedData = new Dictionary<ItemType, List<SellItemData>>();
        private ItemType currentType = ItemType.Monster;
        /// <summary>
        /// The four filters are flag enums starting at All; each button flips its own bit with XOR,
        /// so pressing it twice restores the filter.
        /// </summary>
        private FilterWeaponType weaponFilter = FilterWeaponType.All;
        private FilterSkillType skillFilter = FilterSkillType.All;
        private FilterRankType rankFilter = FilterRankType.All;
        private FilterEvolutionType evolutionFilter = FilterEvolutionType.All;
        //! お気に入りは出さず、編成保存中のものは出す
        private readonly HashSet<FilterSwitchType> switches = new HashSet<FilterSwitchType> { FilterSwitchType.Preset };
        private FilterStatusType sortType = FilterStatusType.Rarity;
        /// <summary>
        /// Image refreshers for every button, rerun after any click.
        /// </summary>
        private readonly List<Action> redraws = new List<Action>();

        public IEnumerable<SellItemData> SelectedData => selectedPanel.SellItemDataList;

        //! いま一覧に並んでいるもの
        public SellItemData[] Shown { get; private set; } = new SellItemData[0];

        public override void SceneStart(Subject<Unit> onSceneInitialized)
        {
            // Each filter button gets a change action and an isOn test; XOR and HasFlag touch only
            // that button's bit.
            foreach (var f in weaponFilters) Toggle(f.gameObject, f.On, f.Off, () => weaponFilter ^= f.WeaponType, () => weaponFilter.HasFlag(f.WeaponType));
            foreach (var f in skillFilters) Toggle(f.gameObject, f.On, f.Off, () => skillFilter ^= f.SkillType, () => skillFilter.HasFlag(f.SkillType));
            foreach (var f in rankFilters) Toggle(f.gameObject, f.On, f.Off, () => rankFilter ^= f.RankType, () => rankFilter.HasFlag(f.RankType));
            foreach (var f in evolutionFilters) Toggle(f.gameObject, f.On, f.Off, () => evolutionFilter ^= f.EvolutionType, () => evolutionFilter.HasFlag(f.EvolutionType));
            // Switch buttons toggle set membership: Remove fails when the value is absent, so the
            // value is added instead.
            foreach (var f in switchFilters) Toggle(f.gameObject, f.On, f.Off, () => { if (!switches.Remove(f.switchType)) switches.Add(f.switchType); }, () => switches.Contains(f.switchType));
            // Sort buttons assign rather than toggle, so after a click the pressed one reads as on
            // and the previous one as off.
            foreach (var f in sortButtons) Toggle(f.gameObject, f.On, f.Off, () => sortType = f.StatusType, () => sortType == f.StatusType);
            footer.SettingFooterButton();
            // base.SceneStart runs only after the monster list has loaded and been shown.
            ViewChanger(ItemType.Monster).Subscribe(_ => base.SceneStart(onSceneInitialized)).AddTo(this);
        }

        //! 絞り込み・並べ替えのボタン 押すと切り替えて一覧を並べ直す
        private void Toggle(GameObject button, Sprite on, Sprite off, Action change, Func<bool> isOn)
        {
            var image = button.GetComponent<Image>();
            // isOn is read at redraw time, so the sprite follows the current filter state.
            Action redraw = () => image.sprite = isOn() ? on : off;
            redraws.Add(redraw);
            redraw();
            button.GetComponent<Button>().OnClickAsObservableWithEffect().Subscribe(_ =>
            {
                // Order matters: the state changes first, then all sprites redraw, then the list
                // is rebuilt.
                change();
                redraws.ForEach(r => r()); // 並べ替えは一つだけ選ぶので、ほかのボタンも描き直す
                Show();
            }).AddTo(this);
        }

        /// <summary>
        /// その種類の所持品を(まだ読んでいなければサーバーから読んで)並べる 選択は解除する
        /// </summary>
        public IObservable<Unit> ViewChanger(ItemType type)
        {
            // Defer moves the type switch, the selection clear and the cache lookup to
            // subscription time, so a call whose result is never subscribed changes nothing.
            return Observable.Defer(() =>
            {
                currentType = type;
                selectedPanel.Clear();
                var data = sortedData.TryGetValue(type, out var cached) ? Observable.Return(cached) : Load(type);
                return data.ObserveOnMainThread().Select(loaded =>
                {
                    // Writes the cache even on a hit, which stores the same list again.
                    sortedData[type] = loaded;
                    Show();
                    return Unit.Default;
                });
            });
        }

        /// <summary>
        /// 売却後 その種類を読み直させる (編成保存から外れたものはサーバーが返す)
        /// </summary>
        public void ClearSortedData(ItemType type, SellResultViewModel model = null)
        {
            // Only the cache and the selection are cleared; the visible list stays until
            // ViewChanger is called for a type.
            sortedData.Remove(type);
            selectedPanel.Clear();
        }

        private IObservable<List<SellItemData>> Load(ItemType type)
        {
            var master = MasterDataManager.Instance;
            var creator = OtogiApiClientCreator.Instance;
            switch (type)
            {
                case ItemType.Monster:
                    // Monsters inside the party are excluded; no SellValue is set, so they add 0
                    // to the selected total.
                    return creator.GetApiClient<UMonstersClient>().GetUMonstersAsync().ToObservable().Select(r => r.Result.Where(m => !m.InsideParty)
                        .Select(m => new SellItemData { Id = m.Id, MId = m.MMonsterId, ItemType = type, Rarity = (int)master.MMonsters[m.MMonsterId].Rarity, Level = m.Level,
                            IsPreset = m.InsidePartyPreset, Fav = m.Fav, WeaponCategory = master.MMonsters[m.MMonsterId].WeaponCategory, Evolved = master.MMonsters[m.MMonsterId].CurrentEvolution > 0 })
                        .ToList());
                case ItemType.Spirit:
                    // Every attribute and spirit type value is requested, so spirits are not
                    // narrowed here.
                    return creator.GetApiClient<USpiritsClient>()
                        .GetSpiritsListAsync(Enum.GetValues(typeof(Constant.Attribute)).Cast<Constant.Attribute>(), Enum.GetValues(typeof(SpiritTypes)).Cast<SpiritTypes>())
                        .ToObservable().Select(r => r.Result
                        .Select(s => new SellItemData { Id = s.Id, MId = s.MSpiritId, ItemType = type, Rarity = (int)master.MSpirits[s.MSpiritId].Rarity, Level = s.Level,
                            SellValue = master.MSpirits[s.MSpiritId].SellPrice, IsPreset = s.IsInSlot, Fav = s.Fav })
                        .ToList());
                case ItemType.Weapon:
                    // Equipped weapons and accessories are excluded; EquippedPreset only marks
                    // them for the preset switch.
                    return creator.GetApiClient<UWeaponsClient>().GetUWeaponsAndEquippedMonstersAsync().ToObservable().Select(r => r.Result
                        .Where(w => !w.Equipped)
                        .Select(w => new SellItemData { Id = w.Id, MId = w.MWeaponId, ItemType = type, Rarity = (int)w.MWeapon.Rarity, SellValue = w.MWeapon.SellPrice,
                            IsPreset = w.EquippedPreset, Fav = w.Fav, WeaponCategory = w.MWeapon.WeaponCategory })
                        .ToList());
                case ItemType.Accessory:
                    return creator.GetApiClient<UAccessoriesClient>().GetUAccessoriesAndEquippedMonstersAsync().ToObservable().Select(r => r.Result
                        .Where(a => !a.Equipped)
                        .Select(a => new SellItemData { Id = a.Id, MId = a.MAccessoryId, ItemType = type, Rarity = (int)a.MAccessory.Rarity, SellValue = a.MAccessory.SellPrice,
                            IsPreset = a.EquippedPreset, Fav = a.Fav })
                        .ToList());
                case ItemType.Skill:
                    // Native and equipped skills are excluded; Rarity stays 0, so the rarity sort
                    // falls back to Level.
                    return creator.GetApiClient<USkillsClient>().GetAllUSkillsAsync().ToObservable().Select(r => r.Result
                        .Where(s => !s.Native && !s.Equipped)
                        .Select(s => new SellItemData { Id = s.Id, MId = s.MSkillId, ItemType = type, Level = s.Level, IsPreset = s.EquippedPreset, Fav = s.Fav,
                            SkillCategory = s.MSkill.SkillCategory, SlotRank = s.MSkill.SlotRank })
                        .ToList());
                default:
                    // Any other item type has no loader and throws.
                    throw new ArgumentOutOfRangeException(nameof(type));
            }
        }

        //! 絞り込みに合うものだけを並べる
        private void Show()
        {
            // Nothing is shown until the current type's list is cached.
            if (!sortedData.TryGetValue(currentType, out var all)) return;
            // Favourite items pass only while Favorite is in switches, and preset items only while
            // Preset is.
            var shown = all.Where(d => (switches.Contains(FilterSwitchType.Favorite) || !d.Fav) && (switches.Contains(FilterSwitchType.Preset) || !d.IsPreset));
            switch (currentType)
            {
                case ItemType.Monster:
                    shown = shown.Where(d => evolutionFilter.HasFlag(d.Evolved ? FilterEvolutionType.Evolved : FilterEvolutionType.Normal) && MatchesWeapon(d));
                    break;
                case ItemType.Weapon:
                    shown = shown.Where(MatchesWeapon);
                    break;
                case ItemType.Skill:
                    // Category n maps to bit 1 << (n - 1): e.g. SkillCategory 3 checks flag 4, and
                    // SlotRank 1 checks flag 1.
                    shown = shown.Where(d => skillFilter.HasFlag((FilterSkillType)(1 << ((int)d.SkillCategory - 1))) && rankFilter.HasFlag((FilterRankType)(1 << ((int)d.SlotRank - 1))));
                    break;
            }
            // Rarity sort breaks ties by Level and Level sort breaks ties by Rarity, all
            // descending; any other sort type orders by Id, descending.
            shown = sortType == FilterStatusType.Rarity ? shown.OrderByDescending(d => d.Rarity).ThenByDescending(d => d.Level)
                : sortType == FilterStatusType.Level ? shown.OrderByDescending(d => d.Level).ThenByDescending(d => d.Rarity)
                : shown.OrderByDescending(d => d.Id);
            // Materialized once, so the list and later readers of Shown see the same snapshot.
            Shown = shown.ToArray();
            list.Setting(Shown, (data, obj) => obj.GetComponent<ReserveSelectPrefabData>()
                .SetUp(data.MId, data.Id, data.ItemType, data.Level, _ => selectedPanel.Toggle(data)));
        }

        private bool MatchesWeapon(SellItemData d)
        {
            // An Unspecified category always passes; otherwise category n checks bit 1 << (n - 1),
            // e.g. 2 checks flag 2.
            return d.WeaponCategory == WeaponCategory.Unspecified || weaponFilter.HasFlag((FilterWeaponType)(1 << ((int)d.WeaponCategory - 1)));
        }
    }
}
