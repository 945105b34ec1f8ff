/*
 * TXT record pairing a HostName owner with Text data, with type and class fixed to TXT and
 * Internet. Unlike the other records here, decoding the data needs its length, which arrives
 * through the objects argument.
 */
using Lantaria.Discovery.Bonjour.DataModel.Data;
using Lantaria.Discovery.Bonjour.DataModel.Names;
using Lantaria.Discovery.Bonjour.DataModel.Serialization;
using NetMulticastDNS.Messages;
using System;

namespace Lantaria.Discovery.Bonjour.DataModel.Ressources;

/// <summary>
/// Generic resource containing text records
/// </summary>
public class TextGenericResourceRecord : AbstractGenericResourceRecord<HostName, Text>
{
	public TextGenericResourceRecord(HostName owner, TimeSpan timeToLive, Text data, bool isFlushResource, bool mustBeUnique = false)
		: base(owner, InternetClassType.TXT, QClass.Internet, timeToLive, data, isFlushResource, mustBeUnique)
	{
	}

	public TextGenericResourceRecord(IStreamDeserializer serializer)
		: base(serializer, true)
	{
	}

	public TextGenericResourceRecord(IName owner, TimeSpan timeToLive, bool isFlushResource,
		IStreamDeserializer serializer)
		: base(owner, InternetClassType.TXT, QClass.Internet, timeToLive, isFlushResource, serializer)
	{
	}

	public override IResource GetResourceWithNoTimeToLive()
	{
		return new TextGenericResourceRecord(Owner, TimeSpan.Zero, Data, IsFlushResource);
	}

	protected override void CreateDataFromSerializer(IStreamDeserializer serializer, object[]? objects = null)
	{
		// objects must be non-null and its first item a boxed ushort; a boxed int or any other
		// type makes the unboxing cast throw InvalidCastException, and a null array throws
		// NullReferenceException.
		var dataLength = (ushort)objects[0];
		Data = new Text(serializer, dataLength);
	}

	protected override IName CreateOwner(string fullName)
	{
		return new HostName(fullName);
	}
}
