// Stand-in for the Ixteren Unity library (not the library): the game imports these namespaces and uses nothing from them.
// An empty namespace is not kept in the assembly, so each holds one internal marker type.
namespace Ixteren.Unity.Utils
{
    internal static class NamespaceMarker { }
}

namespace Ixteren.Unity.Services
{
    internal static class NamespaceMarker { }
}
