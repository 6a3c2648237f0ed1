// Stand-in for Spine's Unity runtime (Spine.Unity), not Spine: the game imports the namespace; nothing in it is called yet.
// An empty namespace is not kept in the assembly, so it holds one internal marker type.
namespace Spine.Unity
{
    internal static class NamespaceMarker { }
}
