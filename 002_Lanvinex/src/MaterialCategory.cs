public partial class Constant
{
    /// <summary>
    /// 素材カテゴリ
    /// </summary>
    public enum MaterialCategory
    {
        /// <summary>
        /// Categories start at 1, so 0 matches no member yet is the default of an unset value.
        /// </summary>
        FoodMaterial = 1,
        WeaponMaterial = 2,
        AccessoryMaterial = 3,
        MonsterEvolutionMaterial = 4,
        MonsterEnhance = 5,
        SkillEnhance = 6,
    }
}
