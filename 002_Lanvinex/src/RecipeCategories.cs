public partial class Constant
{
    public enum RecipeCategories
    {
        Item = 1,
        Food = 2,
        Weapon = 3,
        Accessory = 4,
        // 工坊の名前 (WorkshopSceneFooter/Header/ScrollPanel): 装備タブは武器と防具(飾品)の製作手冊をまとめ、武器の値で持つ
        Equipment = Weapon,
        /// <summary>
        /// Armor is an alias of Accessory (4), so both names compare equal and ToString may return
        /// either.
        /// </summary>
        Armor = Accessory,
    }
}
