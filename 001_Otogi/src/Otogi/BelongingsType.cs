/*
 * Tabs of the belongings screen, one value per kind of content.
 */
namespace Otogi
{
    // 所持品画面のタブ (BelongingsTypeReference のボタンが指す IBelongingsContent)
    public enum BelongingsType
    {
        Item,
        Food,
        Material,
        Accessory,
        Skill,
        Weapon,
        Trophy,
    }
}
