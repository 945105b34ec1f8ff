using Lantaria.Discovery.Bonjour.DataModel.Labels;
using Lantaria.Discovery.Bonjour.DataModel.Serialization;
using System.Collections.Generic;

namespace Lantaria.Discovery.Bonjour.DataModel.Names;

/// <summary>
/// Domain name suited for Master files.
/// See RFC RFC 1035 5.1
/// </summary>
public class DomainName : SimpleName
{
	/// <summary>
	/// Adds no behaviour. It is the owner type of name-server and authority records, and it equals
	/// any name with the same full name.
	/// </summary>
	public DomainName(IEnumerable<ILabel> labels)
		: base(labels)
	{
	}

	public DomainName(IStreamDeserializer serializer)
		: base(serializer)
	{
	}

	public DomainName(string fullName)
		: base(fullName)
	{
	}
}
