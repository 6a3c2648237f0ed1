// AnimatedSprite and CharacterSelect import Assets.Scripts.Managers, which holds nothing of theirs.
namespace Assets.Scripts.Managers
{
    internal class Namespace { }
}
