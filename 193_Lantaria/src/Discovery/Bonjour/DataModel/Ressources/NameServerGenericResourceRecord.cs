/*
 * NS record binding a DomainName owner to a HostName naming a name server, with type and class
 * fixed to NS and Internet. It can be built from values, wholly from a stream, or from an owner
 * and header fields already read with the data still in the stream, which CreateDataFromSerializer
 * decodes as a HostName.
 */
using Lantaria.Discovery.Bonjour.DataModel.Names;
using Lantaria.Discovery.Bonjour.DataModel.Serialization;
using NetMulticastDNS.Messages;
using System;

namespace Lantaria.Discovery.Bonjour.DataModel.Ressources;

/// <summary>
/// Generic resource containing a standard name
/// See RFC 1034 3.6.1
/// </summary>
public class NameServerGenericResourceRecord : AbstractGenericResourceRecord<DomainName, HostName>
{
	public NameServerGenericResourceRecord(DomainName owner, TimeSpan timeToLive, HostName data, bool isFlushResource, bool mustBeUnique = false)
		: base(owner, InternetClassType.NS, QClass.Internet, timeToLive, data, isFlushResource, mustBeUnique)
	{
	}

	public NameServerGenericResourceRecord(IStreamDeserializer serializer)
		: base(serializer, true)
	{
	}

	public NameServerGenericResourceRecord(IName owner, TimeSpan timeToLive, bool isFlushResource,
		IStreamDeserializer serializer)
		: base(owner, InternetClassType.NS, QClass.Internet, timeToLive, isFlushResource, serializer)
	{
	}

	public override IResource GetResourceWithNoTimeToLive()
	{
		// Copy with a zero time to live and the same owner, data and flush flag.
		return new NameServerGenericResourceRecord(Owner, TimeSpan.Zero, Data, IsFlushResource);
	}

	protected override void CreateDataFromSerializer(IStreamDeserializer serializer, object[]? objects = null)
	{
		Data = new HostName(serializer);
	}

	protected override IName CreateOwner(string fullName)
	{
		return new DomainName(fullName);
	}
}
