/*
 * Holds an MX record whose owner is a DomainName and whose payload is a MailExchange; the type and
 * the Internet class are fixed. Like the other typed records, it can be built from values, from a
 * whole record in the stream, or from a parsed header plus the rest of the stream.
 */
using System;

using Lantaria.Discovery.Bonjour.DataModel.Names;
using Lantaria.Discovery.Bonjour.DataModel.Serialization;
using NetMulticastDNS.Messages;

namespace Lantaria.Discovery.Bonjour.DataModel.Ressources;

public class MailExchangeGenericResourceRecord : AbstractGenericResourceRecord<DomainName, MailExchange> {
    public MailExchangeGenericResourceRecord(DomainName owner, TimeSpan timeToLive, MailExchange data,
        bool isFlushResource, bool mustBeUnique = false) : base(owner, InternetClassType.MX, QClass.Internet,
        timeToLive, data, isFlushResource, mustBeUnique) { }

    public MailExchangeGenericResourceRecord(IStreamDeserializer serializer)
        : base(serializer) {
    }

    public MailExchangeGenericResourceRecord(IName owner, TimeSpan timeToLive, bool isFlushResource,
        IStreamDeserializer serializer)
        : base(owner, InternetClassType.MX, QClass.Internet, timeToLive, isFlushResource, serializer) {
    }

    /// <summary>
    /// The zero-TTL copy keeps the owner, the data and the flush flag; MustBeUnique falls back to
    /// false.
    /// </summary>
    public override IResource GetResourceWithNoTimeToLive() {
        return new MailExchangeGenericResourceRecord(Owner, new TimeSpan(0, 0, 0), Data, IsFlushResource);
    }

    /// <summary>
    /// The data length is ignored, because MailExchange reads itself from the stream.
    /// </summary>
    protected override void CreateDataFromSerializer(IStreamDeserializer serializer, object[]? objects = null) {
        Data = new MailExchange(serializer);
    }

    protected override IName CreateOwner(string fullName) {
        return new DomainName(fullName);
    }
}
