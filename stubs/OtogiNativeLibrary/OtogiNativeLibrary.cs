// Stand-in for OtogiNativeLibrary (the game's native plug-in; not the library): the game imports the namespace and
// uses nothing from it. An empty namespace is not kept in the assembly, so it holds one internal marker type.
namespace OtogiNativeLibrary
{
    internal static class NamespaceMarker { }
}
