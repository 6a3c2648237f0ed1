// Stand-in for UniTask (Cysharp.Threading.Tasks, and its older home UniRx.Async), not UniTask: the game imports
// the namespaces and uses nothing from them. An empty namespace is not kept in the assembly, so each holds one marker type.
namespace Cysharp.Threading.Tasks
{
    internal static class NamespaceMarker { }
}

namespace UniRx.Async
{
    internal static class NamespaceMarker { }
}
