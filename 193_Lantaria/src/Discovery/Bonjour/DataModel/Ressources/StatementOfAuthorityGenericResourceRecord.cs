/*
 * Start-of-authority record for a DomainName owner, with type and class fixed to SOA and Internet
 * and data held as a StatementOfAuthority. Values, a whole stream, or an owner plus header fields
 * already read can build it; in the last case CreateDataFromSerializer decodes the data from the
 * stream.
 */
using Lantaria.Discovery.Bonjour.DataModel.Data;
using Lantaria.Discovery.Bonjour.DataModel.Names;
using Lantaria.Discovery.Bonjour.DataModel.Serialization;
using NetMulticastDNS.Messages;
using System;

namespace Lantaria.Discovery.Bonjour.DataModel.Ressources;

/// <summary>
/// Generic resource containing a start of authority
/// </summary>
public class StatementOfAuthorityGenericResourceRecord : AbstractGenericResourceRecord<DomainName, StatementOfAuthority>
{
	public StatementOfAuthorityGenericResourceRecord(DomainName owner, TimeSpan timeToLive, StatementOfAuthority data, bool isFlushResource, bool mustBeUnique = false)
		: base(owner, InternetClassType.SOA, QClass.Internet, timeToLive, data, isFlushResource, mustBeUnique)
	{
	}

	public StatementOfAuthorityGenericResourceRecord(IStreamDeserializer serializer)
		: base(serializer, true)
	{
	}

	public StatementOfAuthorityGenericResourceRecord(IName owner, TimeSpan timeToLive, bool isFlushResource,
		IStreamDeserializer serializer)
		: base(owner, InternetClassType.SOA, QClass.Internet, timeToLive, isFlushResource, serializer)
	{
	}

	public override IResource GetResourceWithNoTimeToLive()
	{
		// Zero-time-to-live copy sharing this record's owner, data and flush flag.
		return new StatementOfAuthorityGenericResourceRecord(Owner, TimeSpan.Zero, Data, IsFlushResource);
	}

	protected override void CreateDataFromSerializer(IStreamDeserializer serializer, object[]? objects = null)
	{
		Data = new StatementOfAuthority(serializer);
	}

	protected override IName CreateOwner(string fullName)
	{
		// Owners parsed from text become DomainName instances.
		return new DomainName(fullName);
	}
}
