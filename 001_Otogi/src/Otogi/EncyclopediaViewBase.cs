/*
 * Plain settable data holders for the contents of one encyclopedia entry. A view object carries
 * the entry's identity, evolution chain, name and rarity, plus the nested status, resist and skill
 * objects. None of these classes contains any logic.
 */
namespace Otogi
{
    /// <summary>
    /// 図鑑の一覧のセルから詳細の画面へ渡す、項目一つ分の表示内容
    /// </summary>
    public static class EncyclopediaViewBase
    {
        public class EncyclopediaViewObject
        {
            public EncyclopediaType EncyclopediaType { get; set; }
            /// <summary>
            /// Together with EncyclopediaType, this identifies the entry.
            /// </summary>
            public int Id { get; set; }
            //! キャラとスピリットの進化前から最終進化まで
            public System.Collections.Generic.List<EncyclopediaListCell.EncyclopediaEvolutionObject> EvolutionObjectList { get; set; }
            public string Name { get; set; }
            public int Rarity { get; set; }
            public int MaxLevel { get; set; }
            /// <summary>
            /// Stats shown for the entry, using the status holder below.
            /// </summary>
            public EncyclopediaStatusObject Status { get; set; }
            /// <summary>
            /// Resist values, using the resist holder below.
            /// </summary>
            public EncyclopediaRegistObject Regist { get; set; }
            public string LeaderSkillName { get; set; }
            public string LeaderSkillDescription { get; set; }
            /// <summary>
            /// Nullable, so an entry may have no native skill.
            /// </summary>
            public int? NativeSkillId { get; set; }
            /// <summary>
            /// The array length is the number of skill slots to show.
            /// </summary>
            public EncyclopediaSkillObject[] SkillSlots { get; set; }
            //! 武器の持ち主のキャラ
            public int WeaponCharaId { get; set; }
            public string Description { get; set; }
        }

        public class EncyclopediaStatusObject
        {
            /// <summary>
            /// The only long stat, while the other five are int.
            /// </summary>
            public long Hp { get; set; }
            public int Offence { get; set; }
            public int Deffence { get; set; }
            public int Magic { get; set; }
            public int Heal { get; set; }
            public int Speed { get; set; }
        }

        //! 状態異常への耐性
        public class EncyclopediaRegistObject
        {
            /// <summary>
            /// One int per status ailment. These are the same eight ailments as ResistGroup and
            /// FilterResistType.
            /// </summary>
            public int Poison { get; set; }
            public int Paralysis { get; set; }
            public int Confusion { get; set; }
            public int Dazzle { get; set; }
            public int Curse { get; set; }
            public int Seal { get; set; }
            public int Rest { get; set; }
            public int Sleeping { get; set; }
        }
    }
}
