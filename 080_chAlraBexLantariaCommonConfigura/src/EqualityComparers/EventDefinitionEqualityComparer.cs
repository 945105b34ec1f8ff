using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;

namespace ch.AlraBex.Lantaria.Common.Configuration.EqualityComparers;

/// <summary>
/// Compare if two <see cref="ILantariaEventDefinition"/> instances are equal
/// <para>An <see cref="ILantariaEventDefinition"/> is equals only by <see cref="ILantariaEventDefinition.Id"/></para>
/// </summary>
public class EventDefinitionEqualityComparer : IEqualityComparer<ILantariaEventDefinition>
{
    /// <summary>
    /// Determines whether the specified objects are equal.
    /// </summary>
    /// <returns>
    /// true if the specified objects are equal; otherwise, false.
    /// </returns>
    /// <param name="x">The first object of type <paramref name="x"/> to compare.</param>
    /// <param name="y">The second object of type <paramref name="y"/> to compare.</param>
    public bool Equals(ILantariaEventDefinition x, ILantariaEventDefinition y)
    {
        // Same reference, including both null, counts as equal before Id is read.
        if (ReferenceEquals(x, y))
        {
            return true;
        }

        // Only one side is null here. Returning false stops Id from being read on a null
        // definition.
        if (x is null || y is null)
        {
            return false;
        }

        // This comparer uses Id, not Identifier as the other event comparers do. Only Id decides
        // equality.
        return x.Id.Equals(y.Id);
    }

    /// <summary>
    /// Returns a hash code for this instance.
    /// </summary>
    /// <returns>
    /// A hash code for this instance that is suitable for use in hashing algorithms and data structures such as a hash table.
    /// </returns>
    public int GetHashCode(ILantariaEventDefinition obj)
    {
        // The hash uses only Id, matching Equals. A null definition hashes to 0.
        return obj == null ? 0 : obj.Id.GetHashCode();
    }
}
