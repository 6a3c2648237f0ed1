// Stand-in for UnityEngine.Assertions (not Unity): the game imports the namespace and uses nothing from it.
// An empty namespace is not kept in the assembly, so it holds one internal marker type.
namespace UnityEngine.Assertions
{
    internal static class NamespaceMarker { }
}
