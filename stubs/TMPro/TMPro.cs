// Stand-in for TextMeshPro (TMPro), not TextMeshPro: the game imports the namespace and uses nothing from it.
// An empty namespace is not kept in the assembly, so it holds one internal marker type.
namespace TMPro
{
    internal static class NamespaceMarker { }
}
