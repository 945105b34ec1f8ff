/*
 * SRV record tying a ServiceName owner to ServiceInformation data, with type and class fixed to
 * SRV and Internet. It can be built from values, entirely from a stream, or from already-read
 * owner and header fields, in which case the remaining data is decoded as ServiceInformation.
 */
using Lantaria.Discovery.Bonjour.DataModel.Data;
using Lantaria.Discovery.Bonjour.DataModel.Names;
using Lantaria.Discovery.Bonjour.DataModel.Serialization;
using NetMulticastDNS.Messages;
using System;

namespace Lantaria.Discovery.Bonjour.DataModel.Ressources;

/// <summary>
/// Generic resource containing service location information
/// See RFC 2782
/// </summary>
public class ServiceInformationGenericResourceRecord : AbstractGenericResourceRecord<ServiceName, ServiceInformation>
{
	public ServiceInformationGenericResourceRecord(ServiceName owner, TimeSpan timeToLive, ServiceInformation data, bool isFlushResource, bool mustBeUnique = false)
		: base(owner, InternetClassType.SRV, QClass.Internet, timeToLive, data, isFlushResource, mustBeUnique)
	{
	}

	public ServiceInformationGenericResourceRecord(IStreamDeserializer serializer)
		: base(serializer, true)
	{
	}

	public ServiceInformationGenericResourceRecord(IName owner, TimeSpan timeToLive, bool isFlushResource,
		IStreamDeserializer serializer)
		: base(owner, InternetClassType.SRV, QClass.Internet, timeToLive, isFlushResource, serializer)
	{
	}

	public override IResource GetResourceWithNoTimeToLive()
	{
		// Same owner, data and flush flag, but a zero time to live; this record is left unchanged.
		return new ServiceInformationGenericResourceRecord(Owner, TimeSpan.Zero, Data, IsFlushResource);
	}

	protected override void CreateDataFromSerializer(IStreamDeserializer serializer, object[]? objects = null)
	{
		Data = new ServiceInformation(serializer);
	}

	protected override IName CreateOwner(string fullName)
	{
		// Text owners are parsed on dots into a ServiceName.
		return new ServiceName(fullName);
	}
}
