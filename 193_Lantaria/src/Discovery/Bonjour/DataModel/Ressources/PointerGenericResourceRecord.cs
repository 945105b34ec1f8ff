/*
 * PTR record whose owner is a SimpleName and whose data is the HostName it points to; type and
 * class are fixed to PTR and Internet, and the data is always decoded as a HostName.
 */
using Lantaria.Discovery.Bonjour.DataModel.Names;
using Lantaria.Discovery.Bonjour.DataModel.Serialization;
using NetMulticastDNS.Messages;
using System;

namespace Lantaria.Discovery.Bonjour.DataModel.Ressources;

/// <summary>
/// Generic resource containing a standard name
/// See RFC 1034 3.6.2
/// </summary>
public class PointerGenericResourceRecord : AbstractGenericResourceRecord<SimpleName, HostName>
{
	public PointerGenericResourceRecord(SimpleName owner, TimeSpan timeToLive, HostName data, bool isFlushResource, bool mustBeUnique = false)
		: base(owner, InternetClassType.PTR, QClass.Internet, timeToLive, data, isFlushResource, mustBeUnique)
	{
	}

	public PointerGenericResourceRecord(IStreamDeserializer serializer)
		: base(serializer, true)
	{
	}

	public PointerGenericResourceRecord(IName owner, TimeSpan timeToLive, bool isFlushResource,
		IStreamDeserializer serializer)
		: base(owner, InternetClassType.PTR, QClass.Internet, timeToLive, isFlushResource, serializer)
	{
	}

	public override IResource GetResourceWithNoTimeToLive()
	{
		// Returns a new record rather than changing this one, keeping owner, data and flush flag
		// but with a zero time to live.
		return new PointerGenericResourceRecord(Owner, TimeSpan.Zero, Data, IsFlushResource);
	}

	protected override void CreateDataFromSerializer(IStreamDeserializer serializer, object?[]? objects)
	{
		Data = new HostName(serializer);
	}

	protected override IName CreateOwner(string fullName)
	{
		// Owners parsed from text become plain SimpleName instances.
		return new SimpleName(fullName);
	}
}
