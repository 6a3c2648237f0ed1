namespace Otogi
{
    /// <summary>
    /// 図鑑のタブ・項目の種類
    /// </summary>
    public enum EncyclopediaType
    {
        None,
        Chara,
        Spirit,
        //! 装備 (武器とおまもり)
        Equipment,
        Weapon,
        Accessory,
        Item,
        Material,
        Food,
        //! 選んだ項目の詳細
        Detail,
    }
}
