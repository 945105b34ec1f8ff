/*
 * Identifies one event item by its entity identifier and its time stamp, which is rounded at the
 * millisecond. Equality compares the time stamps after converting both to UTC, and the hash does
 * the same conversion so that equal identifiers hash alike. Every Equals overload routes into the
 * typed one.
 */
using System;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Common.Configuration.Items.Events;

/// <summary>
/// Represents an identifier for an LANTARIA event item, containing the entity identifier and the timestamp of the event.
/// </summary>
[ProtoContract]
public struct LantariaEventItemIdentifier : ILantariaEventItemIdentifier
{
    [ProtoMember(1)]
    private readonly ILantariaEventEntityIdentifier m_entityIdentifier;

    [ProtoMember(2)]
    private readonly DateTime m_timeStamp;

    public ILantariaEventEntityIdentifier EntityIdentifier => m_entityIdentifier;

    public DateTime TimeStamp =>
        m_timeStamp;

    public LantariaEventItemIdentifier(ILantariaEventEntityIdentifier entityIdentifier, DateTime timeStamp)
    {
        m_entityIdentifier = entityIdentifier;
        // Must satisfy round-trip because time stamps are rounded at millisecond
        m_timeStamp = timeStamp.RoundAtMillisecond();
    }

    public bool Equals(ILantariaEventItemIdentifier other)
    {
        // ToUniversalTime lets one instant given as local time and as UTC compare equal. For
        // example, 12:00 local at UTC+2 and 10:00 UTC match.
        return other != null && EntityIdentifier.Equals(other.EntityIdentifier) &&
               TimeStamp.ToUniversalTime().Equals(other.TimeStamp.ToUniversalTime());
    }

    public bool Equals(ILantariaItemIdentifier other)
    {
        return other is ILantariaEventItemIdentifier lantariaEventItemIdentifier && Equals(lantariaEventItemIdentifier);
    }

    public override bool Equals(object obj)
    {
        return obj is ILantariaEventItemIdentifier lantariaEventItemIdentifier && Equals(lantariaEventItemIdentifier);
    }

    public override int GetHashCode()
    {
        // Hashes the UTC form so it agrees with the UTC comparison in Equals.
        return EntityIdentifier.GetHashCode() ^ TimeStamp.ToUniversalTime().GetHashCode();
    }
}
