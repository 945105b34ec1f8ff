/*
 * Provides dictionary helpers to move a value to a new key, print the entries as text, and compare
 * two dictionaries entry by entry.
 */
#region Using Directives

using System.Collections.Generic;
using System.Linq;

#endregion

namespace ch.AlraBex.Lantaria;

public static partial class DictionaryExtension
{
    #region Public Methods and Operators

    public static bool MoveItemsSafely<TU, TV>(this Dictionary<TU, TV> dictionary, TU oldKey, TU newKey)
    {
        // If newKey already exists, its value is overwritten. If oldKey is absent, the method
        // returns false and leaves the dictionary unchanged.
        if(dictionary.TryGetValue(oldKey, out TV value))
        {
            dictionary.Remove(oldKey);
            dictionary[newKey] = value;
            return true;
        }
        return false;
    }

    public static string ToDebugString<TKey, TValue>(this IDictionary<TKey, TValue> dictionary)
    {
        // Entries come out in the dictionary's enumeration order, for example "{a=1,b=2}".
        return $"{{{string.Join(",", dictionary.Select(kv => kv.Key + "=" + kv.Value).ToArray())}}}";
    }

    public static bool ContentEquals<TKey, TValue>(this IDictionary<TKey, TValue> dictionaryA, IDictionary<TKey, TValue> dictionaryB)
    {
        // Equal counts, plus every key of A found in B with an equal value, mean both hold the
        // same keys.
        if(dictionaryA.Count != dictionaryB.Count)
        {
            return false;
        }

        foreach (KeyValuePair<TKey, TValue> item in dictionaryA)
        {
            if (dictionaryB.TryGetValue(item.Key, out TValue b))
            {
                if (item.Value.Equals(b))
                {
                    continue;
                }
            }
            return false;
        }

        return true;
    }

    #endregion
}
