// Stand-in for NaughtyAttributes (inspector attributes; not the library): the game imports the namespace and uses
// nothing from it. An empty namespace is not kept in the assembly, so it holds one internal marker type.
namespace NaughtyAttributes
{
    internal static class NamespaceMarker { }
}
