using System;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Common.Configuration.Filters;

/// <summary>
/// Fetches constraint to get data sets that are located near a specific timestamp
/// </summary>
[ProtoContract]
public class NearTimestampConstraint : BaseFilterConstraint, IDataFilterConstraint, IEquatable<NearTimestampConstraint>
{
    /// <summary>
    /// Field numbers 1 to 4 identify these members on the wire and must stay fixed.
    /// </summary>
    [ProtoMember(1)]
    readonly DateTime m_timestamp;

    [ProtoMember(2)]
    readonly int m_countOfItemsToLoadBefore;

    [ProtoMember(3)]
    readonly int m_countOfItemsToLoadAfter;

    /// <summary>
    /// Gets the timestamp that describes the data
    /// </summary>
    public DateTime Timestamp => m_timestamp;

    /// <summary>
    /// Gets the number of items to load before the timestamp in time
    /// </summary>
    public int CountOfItemsToLoadBefore => m_countOfItemsToLoadBefore;

    /// <summary>
    /// Gets the number of items to load after the timestamp in time
    /// </summary>
    public int CountOfItemsToLoadAfter => m_countOfItemsToLoadAfter;

    /// <summary>
    /// Gets or sets a flag instructing how the items should be loaded.  The line marking the timestamp will be drawn either in the front or back of the line
    /// </summary>
    [ProtoMember(4)]
    public bool StartFromMostRecent { get; set; }

    /// <summary>
    /// Constructs the NearTimestampConstraint
    /// </summary>
    /// <param name="timestamp">Timestamp to get before and after</param>
    /// <param name="countOfItemsToLoadBefore">Count of data before the timestamp</param>
    /// <param name="countOfItemsToLoadAfter">Count of data after the timestamp</param>
    public NearTimestampConstraint(DateTime timestamp, int countOfItemsToLoadBefore = 0, int countOfItemsToLoadAfter = 0)
    {
        // The timestamp is stored as UTC so one instant given in local or UTC time compares and
        // hashes equal. ToUniversalTime treats a Kind of Unspecified as local time.
        // Deserialization fills the field directly, so this conversion does not run on that path.
        m_timestamp = timestamp.ToUniversalTime();
        m_countOfItemsToLoadBefore = countOfItemsToLoadBefore;
        m_countOfItemsToLoadAfter = countOfItemsToLoadAfter;
    }

    /// <summary>
    /// For deserialziation
    /// </summary>
    public NearTimestampConstraint() { }

    /// <inheritdoc />
    public override bool Equals(IFilterConstraint? other)
    {
        return Equals(other as NearTimestampConstraint);
    }

    /// <inheritdoc />
    public bool Equals(NearTimestampConstraint? other)
    {
        return other != null && Timestamp == other.Timestamp && CountOfItemsToLoadBefore == other.CountOfItemsToLoadBefore && CountOfItemsToLoadAfter == other.CountOfItemsToLoadAfter;
    }

    /// <inheritdoc />
    public override bool Equals(object? obj)
    {
        return Equals(obj as NearTimestampConstraint);
    }

    /// <inheritdoc />
    public override int GetHashCode()
    {
        // The hash mixes the same three values that Equals compares.
        return Timestamp.GetHashCode() ^ CountOfItemsToLoadBefore.GetHashCode() ^ CountOfItemsToLoadAfter.GetHashCode();
    }
}
