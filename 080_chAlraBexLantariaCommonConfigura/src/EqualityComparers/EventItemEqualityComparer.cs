using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;

namespace ch.AlraBex.Lantaria.Common.Configuration.EqualityComparers;

/// <summary>
/// Compare if two <see cref="ILantariaEventItem"/> instances are equal
/// <para>An <see cref="ILantariaEventItem"/> is equals only by <see cref="ILantariaEventItem.Identifier"/></para>
/// </summary>
public class EventItemEqualityComparer : IEqualityComparer<ILantariaEventItem>
{
    /// <summary>
    /// Determines whether the specified objects are equal.
    /// </summary>
    /// <returns>
    /// true if the specified objects are equal; otherwise, false.
    /// </returns>
    /// <param name="x">The first object of type <paramref name="x"/> to compare.</param>
    /// <param name="y">The second object of type <paramref name="y"/> to compare.</param>
    public bool Equals(ILantariaEventItem x, ILantariaEventItem y)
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
    public int GetHashCode(ILantariaEventItem obj)
    {
        // A null item hashes to 0. Otherwise only Identifier is hashed, matching Equals.
        return obj?.Identifier.GetHashCode() ?? 0;
    }
}
