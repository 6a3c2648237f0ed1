// Stand-in for the Ixteren Unity library (not the library): of Ixteren.Unity.Utils the game calls ForEach on
// sequences; of Ixteren.Unity.Services it uses nothing (an empty namespace is not kept in the assembly, so it holds
// one internal marker type).
using System;
using System.Collections.Generic;

namespace Ixteren.Unity.Utils
{
    public static class EnumerableExtensions
    {
        /// <summary>Runs the action on each element, in order.</summary>
        public static void ForEach<T>(this IEnumerable<T> source, Action<T> action)
        {
            foreach (var item in source) action(item);
        }
    }
}

namespace Ixteren.Unity.Services
{
    internal static class NamespaceMarker { }
}
