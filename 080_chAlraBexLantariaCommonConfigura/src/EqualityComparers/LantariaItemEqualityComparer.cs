using ch.AlraBex.Lantaria.Common.Configuration.Items;

namespace ch.AlraBex.Lantaria.Common.Configuration.EqualityComparers;

/// <summary>
/// Compare if two <typeparamref name="T"/> instances are equal
/// <para>An <typeparamref name="T"/> is equals only by <see cref="ILantariaItem.Identifier"/></para>
/// </summary>
public class LantariaItemEqualityComparer<T> : IEqualityComparer<T> where T : ILantariaItem
{
    /// <summary>
    /// Determines whether the specified objects are equal.
    /// </summary>
    /// <returns>
    /// true if the specified objects are equal; otherwise, false.
    /// </returns>
    /// <param name="x">The first object of type <typeparamref name="T"/> to compare.</param>
    /// <param name="y">The second object of type <typeparamref name="T"/> to compare.</param>
    public bool Equals(T x, T y)
    {
        // This is a reference check even when T is a value type. A struct T is boxed here, so two
        // struct values never pass this test.
        if (ReferenceEquals(x, y))
        {
            return true;
        }

        // For a value type T, is null is always false, so this branch only ever applies to
        // reference types.
        if (x is null || y is null)
        {
            return false;
        }

        // Only Identifier decides equality, for any T that implements ILantariaItem.
        return x.Identifier.Equals(y.Identifier);
    }

    /// <summary>
    /// Returns a hash code for this instance.
    /// </summary>
    /// <returns>
    /// A hash code for this instance that is suitable for use in hashing algorithms and data structures such as a hash table.
    /// </returns>
    public int GetHashCode(T obj)
    {
        // A null object hashes to 0. Otherwise only Identifier is hashed, matching Equals.
        return obj?.Identifier.GetHashCode() ?? 0;
    }
}
