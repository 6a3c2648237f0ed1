namespace Lanvinex.BattleEngine.Models
{
    /* A monster's weapon as the battle server numbers it: the master data's numbers (Constant.WeaponCategory),
       as both share the `weapontype_{n}` icons. */
    public enum WeaponCategory
    {
        Unspecified = 0,
        Sword,
        Axe,
        Spear,
        Book,
        Wand,
        Dagger,
        Bow,
        Special,
    }
}
