/*
 * Equipment slots; the order of the sub-skills gives slot numbers 1 to 3 when equipping.
 */
namespace Otogi
{
    /// <summary>
    /// 編成画面で装備を変える枠
    /// </summary>
    public enum OrganizationEquipmentTarget
    {
        SubSkill1,
        SubSkill2,
        SubSkill3,
        Weapon,
        Accessory,
    }
}
