/*
 * Filters and orders encyclopedia list entries by the conditions held in a SortStatus. Apply keeps
 * only the entries for which Matches is true. It orders them by the long value that Key derives
 * for the chosen sort type, then breaks ties by Id ascending. Matches and Key both branch on the
 * runtime type of each entry's master data (monster, spirit, weapon or accessory). The small
 * helpers turn master enum values into single filter bits, which Matches tests against the status
 * with HasFlag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Otogi.Models;

namespace Otogi
{
    /// <summary>
    /// 図鑑の一覧の並び替えと絞り込み 並び替えウィンドウで選んだ条件(SortStatus)を一覧の項目に当てる
    /// </summary>
    public static class EncyclopediaSortManager
    {
        //! 並び替えウィンドウがどの一覧の条件を選んでいるか
        public enum FilterCategoryType
        {
            None,
            Chara,
            Spirit,
            Equipment,
        }

        //! 進化の段階の数 (進化しない、二段、三段以上)
        [Flags]
        public enum FilterEvolutionType
        {
            /// <summary>
            /// Matches picks exactly one of these bits per entry from the length of its evolution
            /// list.
            /// </summary>
            None = 0,
            One = 1 << 0,
            Two = 1 << 1,
            Three = 1 << 2,
            All = One | Two | Three,
        }

        //! スピリットの種類
        [Flags]
        public enum FilterSpiritType
        {
            None = 0,
            Character = 1 << 0,
            Weapon = 1 << 1,
            Rapunzel = 1 << 2,
            All = Character | Weapon | Rapunzel,
        }

        //! キャラの武器種、装備の武器種とおまもり
        [Flags]
        public enum FilterEquipmentType
        {
            None = 0,
            Sword = 1 << 0,
            Axe = 1 << 1,
            Spear = 1 << 2,
            Book = 1 << 3,
            Wand = 1 << 4,
            Dagger = 1 << 5,
            Bow = 1 << 6,
            Special = 1 << 7,
            /// <summary>
            /// Matches requires this bit of every accessory entry, whatever the accessory's own
            /// category.
            /// </summary>
            Accessory = 1 << 8,
            /// <summary>
            /// Equipment returns this whole set for an Unspecified weapon category.
            /// </summary>
            All = Sword | Axe | Spear | Book | Wand | Dagger | Bow | Special | Accessory,
        }

        /// <summary>
        /// Holds the window's choices. Each filter property is a bit set, and an entry must carry
        /// its bit in each property that applies to its kind, so a property left at None rejects
        /// those entries.
        /// </summary>
        public class SortStatus
        {
            public SortStatusType SortStatusType { get; set; }
            public FilterCategoryType FilterCategoryType { get; set; }
            public FilterRarityType FilterRarityType { get; set; }
            public FilterEvolutionType FilterEvolutionType { get; set; }
            public FilterAttributeType FilterAttributeType { get; set; }
            public FilterSpiritType FilterSpiritType { get; set; }
            public FilterEquipmentType FilterEquipmentType { get; set; }
            /// <summary>
            /// Unlike the other filters, None here means no resist filtering at all rather than
            /// rejecting everything.
            /// </summary>
            public FilterResistType FilterResistType { get; set; }
        }

        //! 条件に合う項目を並べ替えて返す statusがなければ登録順
        public static List<EncyclopediaListCell.EncyclopediaObjectData> Apply(IEnumerable<EncyclopediaListCell.EncyclopediaObjectData> objects, SortStatus status, bool desc)
        {
            // With no status, no entry is filtered out and desc is ignored.
            if (status == null)
            {
                return objects.OrderBy(o => o.Id).ToList();
            }
            var filtered = objects.Where(o => Matches(o, status));
            // The key comes from Key. For example, sorting by rarity with desc true puts rarity 5
            // entries before rarity 3 ones.
            var sorted = desc ? filtered.OrderByDescending(o => Key(o, status.SortStatusType)) : filtered.OrderBy(o => Key(o, status.SortStatusType));
            // The tie-break is always ascending Id, even when desc is true. Two rarity 5 entries
            // with Id 9 and Id 4 come out as 4 then 9 in either direction.
            return sorted.ThenBy(o => o.Id).ToList();
        }

        private static bool Matches(EncyclopediaListCell.EncyclopediaObjectData o, SortStatus status)
        {
            // Takes the evolution list count minus one, clamped to 0..2, as the bit index. A null
            // list counts as 1 and gives One. Counts 0 and 1 also give One, 2 gives Two, and 3 or
            // more give Three.
            var evolutions = (FilterEvolutionType)(1 << Math.Min(Math.Max((o.EvolutionIdList?.Count ?? 1) - 1, 0), 2));
            switch (o.MasterData)
            {
                case MMonster m:
                    // HasFlag is true only when every bit of its argument is set in the status. So
                    // each entry passes only if the window kept its rarity, evolution, attribute
                    // and weapon bits.
                    return status.FilterRarityType.HasFlag(Rarity(m.Rarity)) && status.FilterEvolutionType.HasFlag(evolutions)
                        && status.FilterAttributeType.HasFlag(Attribute(m.Attribute)) && status.FilterEquipmentType.HasFlag(Equipment(m.WeaponCategory));
                case MSpirit s:
                    return status.FilterRarityType.HasFlag(Rarity(s.Rarity)) && status.FilterEvolutionType.HasFlag(evolutions)
                        && status.FilterAttributeType.HasFlag(Attribute(s.Attribute)) && status.FilterSpiritType.HasFlag((FilterSpiritType)(1 << ((int)s.Type - 1)));
                case MWeapon w:
                    // Weapons skip the evolution and attribute checks, and any resist bit chosen
                    // in the window hides every weapon.
                    return status.FilterRarityType.HasFlag(Rarity(w.Rarity)) && status.FilterEquipmentType.HasFlag(Equipment(w.WeaponCategory))
                        && status.FilterResistType == FilterResistType.None;
                case MAccessory a:
                    // An accessory passes the resist check when no resist filter is set, or when
                    // it shares at least one resist bit with the filter.
                    return status.FilterRarityType.HasFlag(Rarity(a.Rarity)) && status.FilterEquipmentType.HasFlag(FilterEquipmentType.Accessory)
                        && (status.FilterResistType == FilterResistType.None || (Resists(a.ResistGroup) & status.FilterResistType) != 0);
                default:
                    // Master data of any other type passes every filter.
                    return true;
            }
        }

        /// <summary>
        /// Rarity values start at 1, so rarity 3 becomes 1 &lt;&lt; 2 = 4, the Rare3 bit.
        /// </summary>
        private static FilterRarityType Rarity(global::Constant.Rarity rarity) => (FilterRarityType)(1 << ((int)rarity - 1));

        /// <summary>
        /// No offset is applied here, so an attribute value of 1 becomes 2, the Fire bit, and bit 0
        /// is never produced.
        /// </summary>
        private static FilterAttributeType Attribute(global::Constant.Attribute attribute) => (FilterAttributeType)(1 << (int)attribute);

        private static FilterEquipmentType Equipment(global::Constant.WeaponCategory category) =>
            category == global::Constant.WeaponCategory.Unspecified ? FilterEquipmentType.All : (FilterEquipmentType)(1 << ((int)category - 1));

        /// <summary>
        /// Sets a bit for each resist value that is present and nonzero. A null value counts as 0
        /// and leaves its bit clear.
        /// </summary>
        private static FilterResistType Resists(ResistGroup rs)
        {
            var ret = FilterResistType.None;
            if (rs.Confusion.GetValueOrDefault() != 0) ret |= FilterResistType.Confusion;
            if (rs.Curse.GetValueOrDefault() != 0) ret |= FilterResistType.Curse;
            if (rs.Dazzle.GetValueOrDefault() != 0) ret |= FilterResistType.Dazzle;
            if (rs.Paralysis.GetValueOrDefault() != 0) ret |= FilterResistType.Paralysis;
            if (rs.Poison.GetValueOrDefault() != 0) ret |= FilterResistType.Poison;
            if (rs.Rest.GetValueOrDefault() != 0) ret |= FilterResistType.Rest;
            if (rs.Seal.GetValueOrDefault() != 0) ret |= FilterResistType.Seal;
            if (rs.Sleeping.GetValueOrDefault() != 0) ret |= FilterResistType.Sleep;
            return ret;
        }

        //! 並び替えの値 登録順はId
        private static long Key(EncyclopediaListCell.EncyclopediaObjectData o, SortStatusType type)
        {
            // Registration order is the plain Id.
            if (type == SortStatusType.Entry) return o.Id;
            if (type == SortStatusType.Rarity)
            {
                switch (o.MasterData)
                {
                    case MMonster m: return (int)m.Rarity;
                    case MSpirit s: return (int)s.Rarity;
                    case MWeapon w: return (int)w.Rarity;
                    case MAccessory a: return (int)a.Rarity;
                    default: return 0;
                }
            }
            // Relies on the resist sort types being declared at or after Poison in SortStatusType.
            // Every type past that point reads a resist value.
            if (type >= SortStatusType.Poison)
            {
                var rs = (o.MasterData as MAccessory)?.ResistGroup;
                // Anything that is not an accessory with a resist group sorts as 0 under a resist
                // key.
                if (rs == null) return 0;
                switch (type)
                {
                    case SortStatusType.Poison: return rs.Poison ?? 0;
                    case SortStatusType.Paralysis: return rs.Paralysis ?? 0;
                    case SortStatusType.Confusion: return rs.Confusion ?? 0;
                    case SortStatusType.Dazzle: return rs.Dazzle ?? 0;
                    case SortStatusType.Curse: return rs.Curse ?? 0;
                    case SortStatusType.Seal: return rs.Seal ?? 0;
                    case SortStatusType.Rest: return rs.Rest ?? 0;
                    // Sleeping is the fallback for any resist-range type not listed above.
                    default: return rs.Sleeping ?? 0;
                }
            }
            // Monsters and spirits supply their max-level stats, while weapons and accessories
            // supply their fixed Status values.
            long hp, offence, defence, magic, heal, speed;
            switch (o.MasterData)
            {
                case MMonster m:
                    (hp, offence, defence, magic, heal, speed) = (m.LevelStatus.MaxHp, m.LevelStatus.MaxOffence, m.LevelStatus.MaxDefence, m.LevelStatus.MaxMagic, m.LevelStatus.MaxHeal, m.LevelStatus.MaxSpeed);
                    break;
                case MSpirit s:
                    (hp, offence, defence, magic, heal, speed) = (s.LevelStatus.MaxHp, s.LevelStatus.MaxOffence, s.LevelStatus.MaxDefence, s.LevelStatus.MaxMagic, s.LevelStatus.MaxHeal, s.LevelStatus.MaxSpeed);
                    break;
                case MWeapon w:
                    (hp, offence, defence, magic, heal, speed) = (w.Status.Hp, w.Status.Offence, w.Status.Defence, w.Status.Magic, w.Status.Heal, w.Status.Speed);
                    break;
                case MAccessory a:
                    (hp, offence, defence, magic, heal, speed) = (a.Status.Hp, a.Status.Offence, a.Status.Defence, a.Status.Magic, a.Status.Heal, a.Status.Speed);
                    break;
                default:
                    // Unknown master data sorts by Id under stat keys.
                    return o.Id;
            }
            switch (type)
            {
                case SortStatusType.Hp: return hp;
                case SortStatusType.Offence: return offence;
                case SortStatusType.Defence: return defence;
                case SortStatusType.Magic: return magic;
                case SortStatusType.Heal: return heal;
                // Any remaining sort type is treated as speed.
                default: return speed;
            }
        }
    }
}
