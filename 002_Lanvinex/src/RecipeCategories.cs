public partial class Constant
{
    public enum RecipeCategories
    {
        Item = 1,
        Food = 2,
        Weapon = 3,
        Accessory = 4,
    }
}
