// Stand-in for the ObjectPool library's namespace: BattleManager names it in a using and calls nothing from it.
namespace ObjectPool
{
    internal class Namespace { }
}
