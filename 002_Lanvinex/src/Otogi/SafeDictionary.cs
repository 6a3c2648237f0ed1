using System;
using System.Collections.Generic;

namespace Otogi
{
    /// <summary>
    /// A dictionary whose indexer gives the fallback's value (or the default) for a missing key instead of throwing.
    /// </summary>
    public class SafeDictionary<TKey, TValue> : Dictionary<TKey, TValue>
    {
        private readonly Func<TKey, TValue> fallback;

        public SafeDictionary(Func<TKey, TValue> fallback = null)
        {
            this.fallback = fallback;
        }

        public new TValue this[TKey key]
        {
            get
            {
                TValue value;
                if (TryGetValue(key, out value))
                {
                    return value;
                }
                return fallback != null ? fallback(key) : default(TValue);
            }
            set { base[key] = value; }
        }
    }
}
