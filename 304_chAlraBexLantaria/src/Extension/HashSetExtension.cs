/*
 * TryAdd and TryRemove change a HashSet of reference types and report whether it actually changed;
 * for example, adding an element already present returns false and leaves the set as it is.
 */
using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Extension;

public static class HashSetExtension
{
    public static bool TryAdd<T>(this HashSet<T> hashSet, T value) where T: class
    {
        if (hashSet is null)
        {
            throw new ArgumentNullException(nameof(hashSet));
        }

        if (!hashSet.Contains(value))
        {
            hashSet.Add(value);
            return true;
        }

        return false;
    }

    /// <summary>
    /// No null check here, so a null set fails in Contains with NullReferenceException instead of
    /// ArgumentNullException.
    /// </summary>
    public static bool TryRemove<T>(this HashSet<T> hashSet, T value) where T: class
    {
        if (hashSet.Contains(value))
        {
            hashSet.Remove(value);
            return true;
        }

        return false;
    }
}
