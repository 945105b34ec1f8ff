/*
 * An immutable key that identifies a state item by its configuration node id and start timestamp.
 * Equality and hashing use only those two values, so instances can be used as dictionary or set
 * keys. Is checks whether a live state item has the same pair.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;

namespace ch.AlraBex.Lantaria.Client;

public class StateItemInfo : IEquatable<StateItemInfo>
{
    public StateItemInfo(Guid configurationNodeId, DateTime timestampBegin)
    {
        ConfigurationNodeId = configurationNodeId;
        TimestampBegin = timestampBegin;
    }

    /// <summary>
    /// Reads the id from item.EntityIdentifier and the start time from item.TimeStampBegin, while
    /// Is reads both through state.Identifier.
    /// </summary>
    public StateItemInfo(ILantariaStateItem item)
    {
        ConfigurationNodeId = item.EntityIdentifier.Id;
        TimestampBegin = item.TimeStampBegin;
    }

    public Guid ConfigurationNodeId { get; }

    public DateTime TimestampBegin { get; }

    public bool Is(ILantariaStateItem state)
    {
        return state.Identifier.EntityIdentifier.Id == ConfigurationNodeId &&
               state.Identifier.TimestampBegin == TimestampBegin;
    }

    #region IEquatable<StateItemInfo> Members

    public bool Equals(StateItemInfo other)
    {
        // A null argument is never equal. DateTime equality compares ticks and ignores Kind.
        return other is not null && ConfigurationNodeId == other.ConfigurationNodeId &&
               TimestampBegin == other.TimestampBegin;
    }

    public override bool Equals(object obj)
    {
        return Equals(obj as StateItemInfo);
    }

    public override int GetHashCode()
    {
        // Combines the two hashes with XOR. Objects that are equal always get the same hash.
        return ConfigurationNodeId.GetHashCode() ^ TimestampBegin.GetHashCode();
    }

    #endregion

    public override string ToString()
    {
        // Produces node id, then @, then the timestamp, formatted with the current culture.
        return string.Format("{0}@{1}", ConfigurationNodeId, TimestampBegin);
    }
}
