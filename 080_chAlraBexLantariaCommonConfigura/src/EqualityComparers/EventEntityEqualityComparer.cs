using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;

namespace ch.AlraBex.Lantaria.Common.Configuration.EqualityComparers;

/// <summary>
/// Compare if two <see cref="ILantariaEventEntity"/> instances are equal
/// <para>An <see cref="ILantariaEventEntity"/> is equals only by <see cref="ILantariaEventEntity.Identifier"/></para>
/// </summary>
public class EventEntityEqualityComparer : IEqualityComparer<ILantariaEventEntity>
{
    /// <summary>
    /// Determines whether the specified objects are equal.
    /// </summary>
    /// <returns>
    /// true if the specified objects are equal; otherwise, false.
    /// </returns>
    /// <param name="x">The first object of type <paramref name="x"/> to compare.</param>
    /// <param name="y">The second object of type <paramref name="y"/> to compare.</param>
    public bool Equals(ILantariaEventEntity x, ILantariaEventEntity y)
    {
        // Same reference, including both null, counts as equal before Identifier is read.
        if (ReferenceEquals(x, y))
        {
            return true;
        }

        // Exactly one side is null here. Returning false stops Identifier from being read on a
        // null entity.
        if (x is null || y is null)
        {
            return false;
        }

        // Only Identifier decides equality. Entities that differ in any other property still count
        // as equal.
        return x.Identifier.Equals(y.Identifier);
    }

    /// <summary>
    /// Returns a hash code for this instance.
    /// </summary>
    /// <returns>
    /// A hash code for this instance that is suitable for use in hashing algorithms and data structures such as a hash table.
    /// </returns>
    public int GetHashCode(ILantariaEventEntity obj)
    {
        // A null entity hashes to 0. Otherwise only Identifier is hashed, matching Equals.
        return obj?.Identifier.GetHashCode() ?? 0;
    }
}
