using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Common.Configuration.EqualityComparers;

/// <summary>
/// Compare if two <see cref="IConfigurationNode"/> instances are equal
/// <para>
/// This comparer is intended to be used with <see cref="LantariaObjectsCache{IConfigurationNode}"/>
/// </para>
/// </summary>
public class ConfigurationNodeEqualityComparer : IEqualityComparer<IConfigurationNode>
{
    /// <summary>
    /// Determines whether the specified objects are equal.
    /// </summary>
    /// <returns>
    /// true if the specified objects are equal; otherwise, false.
    /// </returns>
    /// <param name="x">The first object of type <paramref name="x"/> to compare.</param>
    /// <param name="y">The second object of type <paramref name="y"/> to compare.</param>
    public bool Equals(IConfigurationNode x, IConfigurationNode y)
    {
        // Same reference, including both null, counts as equal before any property is read.
        if (ReferenceEquals(x, y))
        {
            return true;
        }

        // Exactly one side is null here. Returning false stops Id from being read on a null node.
        if (x is null || y is null)
        {
            return false;
        }

        // Two nodes are equal only when both Id and Revision match. The same node at another
        // revision counts as a different entry in a cache.
        return x.Id.Equals(y.Id) && x.Revision.Equals(y.Revision);
    }

    /// <summary>
    /// Returns a hash code for this instance.
    /// </summary>
    /// <returns>
    /// A hash code for this instance that is suitable for use in hashing algorithms and data structures such as a hash table.
    /// </returns>
    public int GetHashCode(IConfigurationNode obj)
    {
        // XOR of the two hashes is consistent with Equals because it uses the same two fields.
        return obj == null ? 0 : obj.Id.GetHashCode() ^ obj.Revision.GetHashCode();
    }
}
