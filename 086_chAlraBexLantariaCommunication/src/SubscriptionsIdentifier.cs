/*
 * Identifies a notification subscription by a Guid that protobuf-net serializes as field 1.
 * Equality and hashing use only the Guid, so separate instances with the same value act as one
 * dictionary key.
 */
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Communication;

[ProtoContract]
public class SubscriptionsIdentifier
{
    [ProtoMember(1)]
    public Guid Identifier { get; private set; }

    /// <summary>
    /// Used by serializer
    /// </summary>
    private SubscriptionsIdentifier()
    {
    }

    public SubscriptionsIdentifier(Guid identifier)
    {
        Identifier = identifier;
    }

    public override bool Equals(object? obj) => obj is SubscriptionsIdentifier Id && Id.Identifier == Identifier;

    public override int GetHashCode() => Identifier.GetHashCode();
}
