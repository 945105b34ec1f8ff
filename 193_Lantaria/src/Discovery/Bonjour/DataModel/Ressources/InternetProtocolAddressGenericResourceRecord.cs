/*
 * Holds an address record whose payload is an IPv4 or IPv6 InternetProtocolAddress, always built
 * with type A and class Internet. The base constructor calls CreateDataFromSerializer before this
 * class's constructor body runs, so IsIpV6 cannot be set in time. Instead, the version travels
 * through the thread-static _pendingIsIpV6: WithIpVersion sets it while the base-constructor
 * arguments are evaluated, and CreateDataFromSerializer reads and clears it. IsIpV6 is assigned
 * afterwards and takes part in typed equality and in hashing.
 */
using System;

using Lantaria.Discovery.Bonjour.DataModel.Data;
using Lantaria.Discovery.Bonjour.DataModel.Messages;
using Lantaria.Discovery.Bonjour.DataModel.Names;
using Lantaria.Discovery.Bonjour.DataModel.Serialization;
using NetMulticastDNS.Messages;

namespace Lantaria.Discovery.Bonjour.DataModel.Ressources;

public class InternetProtocolAddressGenericResourceRecord : AbstractGenericResourceRecord<HostName,
    InternetProtocolAddress>, IEquatable<InternetProtocolAddressGenericResourceRecord> {
    /// <summary>
    /// Only the header-based constructor sets this flag; the other constructors leave it false.
    /// </summary>
    public bool IsIpV6 { get; set; }

    /// <summary>
    /// Being ThreadStatic keeps parses on different threads from seeing each other's flag. The
    /// value is meaningful only between WithIpVersion and CreateDataFromSerializer on the same
    /// thread.
    /// </summary>
    [ThreadStatic] private static bool _pendingIsIpV6;

    /// <summary>
    /// Called inside the base-constructor argument list so the flag is set before the base reads
    /// the payload. The serializer is returned unchanged.
    /// </summary>
    private static IStreamDeserializer WithIpVersion(IStreamDeserializer serializer, bool isIpV6) {
        _pendingIsIpV6 = isIpV6;
        return serializer;
    }

    public InternetProtocolAddressGenericResourceRecord(HostName owner, TimeSpan timeToLive,
        InternetProtocolAddress data, bool isFlushResource, bool mustBeUnique = false) : base(owner,
        InternetClassType.A, QClass.Internet, timeToLive, data, isFlushResource, mustBeUnique) { }

    public InternetProtocolAddressGenericResourceRecord(IStreamDeserializer serializer)
        : base(serializer) {
    }

    public InternetProtocolAddressGenericResourceRecord(IName owner, TimeSpan timeToLive, bool isFlushResource,
        IStreamDeserializer serializer, bool isIpV6)
        : base(
            owner, InternetClassType.A, QClass.Internet, timeToLive, isFlushResource,
            WithIpVersion(serializer, isIpV6)) {
        // Cleared again so no later record on this thread picks up the flag, and only then stored
        // on the instance.
        _pendingIsIpV6 = false;
        IsIpV6 = isIpV6;
    }

    public override IResource GetResourceWithNoTimeToLive() {
        return new InternetProtocolAddressGenericResourceRecord(Owner, new TimeSpan(0, 0, 0), Data, IsFlushResource);
    }

    /// <summary>
    /// Unlike the base reader, this one keeps QClass as read and does not touch IsFlushResource. It
    /// discards the data length and refills the existing Data, so Data must already be set. The
    /// single-argument constructor goes through the base two-argument overload, so it reaches this
    /// override only when ReadFromStream(serializer) is called on an existing record.
    /// </summary>
    public override void ReadFromStream(IStreamDeserializer serializer) {
        Owner = (HostName)CreateOwner(serializer.ReadStandardName());
        InternetClassType = (InternetClassType)serializer.ReadUShort();
        QClass = (QClass)serializer.ReadUShort();
        TimeToLive = serializer.ReadSeconds();

        serializer.ReadUShort();
        Data.SetIpV(IsIpV6);
        Data.ReadFromStream(serializer);
    }

    public override bool Equals(object? obj) {
        return base.Equals(obj);
    }

    /// <summary>
    /// Adds IsIpV6 to the base field comparison.
    /// </summary>
    public bool Equals(InternetProtocolAddressGenericResourceRecord? other) {
        if (other is null) return false;

        if (ReferenceEquals(this, other)) return true;

        return base.Equals(other) && IsIpV6.Equals(other.IsIpV6);
    }

    public override int GetHashCode() {
        unchecked {
            var hashCode = base.GetHashCode();
            hashCode = (hashCode * 397) ^ IsIpV6.GetHashCode();

            return hashCode;
        }
    }

    protected override void CreateDataFromSerializer(IStreamDeserializer serializer, object[]? objects = null) {
        InternetProtocolAddress result;
        // Either flag selects IPv6. With both false, for example through the single-argument
        // constructor, IPv4 is read. The pending flag is cleared at once so it applies to one
        // record only, and the data length in objects is ignored.
        var isIpV6 = IsIpV6 || _pendingIsIpV6;
        _pendingIsIpV6 = false;
        if (!isIpV6)
            result = new InternetProtocolAddressV4(serializer);
        else
            result = new InternetProtocolAddressV6(serializer);

        Data = result;
    }

    protected override IName CreateOwner(string fullName) {
        return new HostName(fullName);
    }
}
