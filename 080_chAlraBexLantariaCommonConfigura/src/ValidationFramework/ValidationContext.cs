/*
 * Acts as a per-run cache that rules can use to share computed data. It is a dictionary keyed by
 * any object, and lookups are cast to the type the caller asks for.
 */
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework
{
    public class ValidationContext : Dictionary<object, object>
    {
        public bool TryGetCache<T>(object cacheKey, out T cachedObject)
        {
            if (TryGetValue(cacheKey, out var tmp))
            {
                // If the stored object is not a T, this cast throws InvalidCastException.
                cachedObject = (T)tmp;
                return true;
            }

            cachedObject = default(T);
            return false;
        }

        public void AddCache<T>(object cacheKey, T cachedObject)
        {
            // Writing through the indexer replaces any existing entry for the same key instead of
            // throwing.
            this[cacheKey] = cachedObject;
        }
    }
}
