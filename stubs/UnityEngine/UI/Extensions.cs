// Stand-in for UnityEngine.UI.Extensions (the UI extensions library; not the library): the game imports the
// namespace and uses nothing from it. An empty namespace is not kept in the assembly, so it holds one marker type.
namespace UnityEngine.UI.Extensions
{
    internal static class NamespaceMarker { }
}
