// Stand-in for Unity.Collections (not Unity): the game names the namespace and uses nothing from it.
// An empty namespace is not kept in the assembly, so it holds one internal marker type.
namespace Unity.Collections
{
    internal static class NamespaceMarker { }
}
