public partial class Constant
{
    /// <summary>
    /// アイテムの種類
    /// </summary>
    public enum ItemType
    {
        /// <summary>
        /// Values 1 to 15 are set explicitly; the entries after Stamp have none, so RaidBoss gets
        /// 16 and UMonster to UAccessory get 17 to 21, and inserting a member above them shifts
        /// their numbers.
        /// </summary>
        Weapon = 1,
        Accessory = 2,
        Item = 3, // クエストに持ちこめるやつ
        Food = 4,
        Material = 5,
        Recipe = 6,
        Money = 7,
        Gem = 8,
        Skill = 9,
        Monster = 10,
        Monster2 = 11,
        Enemy = 12,
        Trophy = 13,
        Spirit = 14,
        Stamp = 15,
        // レイドボスのアイコン (RewardPanel) 既存に相当するものがない
        RaidBoss,
        // ユーザーの持つモンスター・精霊・スキル・武器・アクセサリー (一覧の種類 MonsterListScene.SelectedType, OrganizationTwelveEquipmentStatus.SetStatus など) 既存に相当するものがない
        UMonster,
        USpirit,
        USkill,
        UWeapon,
        UAccessory,
    }
}
