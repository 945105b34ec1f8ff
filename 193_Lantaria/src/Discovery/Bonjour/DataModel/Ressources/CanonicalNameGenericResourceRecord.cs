/*
 * Holds a CNAME record whose owner is the alias and whose payload is the canonical HostName; the
 * type and the Internet class are fixed. The three constructors build it from values, from a whole
 * record in the stream, or from an already parsed header plus the rest of the stream.
 */
using System;

using Lantaria.Discovery.Bonjour.DataModel.Names;
using Lantaria.Discovery.Bonjour.DataModel.Serialization;
using NetMulticastDNS.Messages;

namespace Lantaria.Discovery.Bonjour.DataModel.Ressources;

public class CanonicalNameGenericResourceRecord : AbstractGenericResourceRecord<HostName, HostName> {
    public CanonicalNameGenericResourceRecord(HostName alias, TimeSpan timeToLive, HostName data,
        bool isFlushResource, bool mustBeUnique = false) : base(alias, InternetClassType.CNAME, QClass.Internet,
        timeToLive, data, isFlushResource, mustBeUnique) { }

    public CanonicalNameGenericResourceRecord(IStreamDeserializer serializer)
        : base(serializer) {
    }

    public CanonicalNameGenericResourceRecord(IName alias, TimeSpan timeToLive, bool isFlushResource,
        IStreamDeserializer serializer)
        : base(alias, InternetClassType.CNAME, QClass.Internet, timeToLive, isFlushResource, serializer) {
    }

    /// <summary>
    /// The zero-TTL copy keeps the owner, the data and the flush flag, but MustBeUnique falls back
    /// to false.
    /// </summary>
    public override IResource GetResourceWithNoTimeToLive() {
        return new CanonicalNameGenericResourceRecord(Owner, new TimeSpan(0, 0, 0), Data, IsFlushResource);
    }

    /// <summary>
    /// The data length in objects is ignored, because HostName reads its own extent from the
    /// stream.
    /// </summary>
    protected override void CreateDataFromSerializer(IStreamDeserializer serializer, object[]? objects = null) {
        Data = new HostName(serializer);
    }

    protected override IName CreateOwner(string fullName) {
        return new HostName(fullName);
    }
}
