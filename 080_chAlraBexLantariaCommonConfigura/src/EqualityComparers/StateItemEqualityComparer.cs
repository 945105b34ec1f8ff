using ch.AlraBex.Lantaria.Common.Configuration.Items.States;

namespace ch.AlraBex.Lantaria.Common.Configuration.EqualityComparers;

/// <summary>
/// Compare if two <see cref="ILantariaStateItem"/> instances are equal
/// <para>An <see cref="ILantariaStateItem"/> is equals only by <see cref="ILantariaStateItem.Identifier"/></para>
/// </summary>
public class StateItemEqualityComparer : IEqualityComparer<ILantariaStateItem>
{
    /// <summary>
    /// Determines whether the specified objects are equal.
    /// </summary>
    /// <returns>
    /// true if the specified objects are equal; otherwise, false.
    /// </returns>
    /// <param name="x">The first object of type <paramref name="x"/> to compare.</param>
    /// <param name="y">The second object of type <paramref name="y"/> to compare.</param>
    public bool Equals(ILantariaStateItem x, ILantariaStateItem y)
    {
        // Same reference, including both null, counts as equal before Identifier is read.
        if (ReferenceEquals(x, y))
        {
            return true;
        }

        // Only one side is null here, so the comparison stops before Identifier is read.
        if (x is null || y is null)
        {
            return false;
        }

        // Only Identifier decides equality; every other property is ignored.
        return x.Identifier.Equals(y.Identifier);
    }

    /// <summary>
    /// Returns a hash code for this instance.
    /// </summary>
    /// <returns>
    /// A hash code for this instance that is suitable for use in hashing algorithms and data structures such as a hash table.
    /// </returns>
    public int GetHashCode(ILantariaStateItem obj)
    {
        // A null item hashes to 0. Otherwise only Identifier is hashed, matching Equals.
        return obj?.Identifier.GetHashCode() ?? 0;
    }
}
