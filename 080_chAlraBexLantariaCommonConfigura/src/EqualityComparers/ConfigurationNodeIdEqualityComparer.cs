
namespace ch.AlraBex.Lantaria.Common.Configuration.EqualityComparers;

/// <summary>
/// Compare if two <see cref="IConfigurationNode"/> instances are equal only by their Id, don't care
/// about the revision
/// <para>
/// This comparer is intended to be used with <see cref="LantariaObjectsCache{IConfigurationNode}"/>
/// </para>
/// </summary>
public class ConfigurationNodeIdEqualityComparer : IEqualityComparer<IConfigurationNode>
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
        // Same reference, including both null, counts as equal.
        if (ReferenceEquals(x, y))
        {
            return true;
        }

        // Exactly one side is null here, so the comparison stops before Id is read.
        if (x is null || y is null)
        {
            return false;
        }

        // Revision is ignored, so every revision of a node counts as the same key.
        return x.Id.Equals(y.Id);
    }

    /// <summary>
    /// Returns a hash code for this instance.
    /// </summary>
    /// <returns>
    /// A hash code for this instance that is suitable for use in hashing algorithms and data structures such as a hash table.
    /// </returns>
    public int GetHashCode(IConfigurationNode obj)
    {
        // The hash uses only Id, matching Equals. Adding Revision here would put equal nodes in
        // different buckets.
        return obj == null ? 0 : obj.Id.GetHashCode();
    }
}
