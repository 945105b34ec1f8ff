/*
 * Host name variant of SimpleName; each constructor passes straight to the base, so parsing, label
 * storage, length checks and equality are the same.
 */
using Lantaria.Discovery.Bonjour.DataModel.Labels;
using Lantaria.Discovery.Bonjour.DataModel.Serialization;
using System.Collections.Generic;

namespace Lantaria.Discovery.Bonjour.DataModel.Names;

/// <summary>
/// Hostname suited for Master files.
/// See RFC 1035 5.1
/// </summary>
public class HostName : SimpleName
{
	public HostName(IEnumerable<ILabel> labels)
		: base(labels)
	{
	}

	public HostName(IStreamDeserializer serializer)
		: base(serializer)
	{
	}

	public HostName(string fullName)
		: base(fullName)
	{
	}
}
