/*
 * Name type used as the owner of SRV records; its constructors only forward to the base, so it
 * behaves exactly as SimpleName.
 */
using Lantaria.Discovery.Bonjour.DataModel.Labels;
using Lantaria.Discovery.Bonjour.DataModel.Serialization;
using System.Collections.Generic;

namespace Lantaria.Discovery.Bonjour.DataModel.Names;

public class ServiceName : SimpleName
{
	public ServiceName(IEnumerable<ILabel> labels)
		: base(labels)
	{
	}

	public ServiceName(IStreamDeserializer serializer)
		: base(serializer)
	{
	}

	public ServiceName(string fullName)
		: base(fullName)
	{
	}
}
