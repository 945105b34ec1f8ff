/*
 * Protocol label for service names, with shared TCP and UDP instances; no underscore is added
 * here, unlike ServiceLabel, so callers supply it themselves.
 */
using Lantaria.Discovery.Bonjour.DataModel.Serialization;

namespace Lantaria.Discovery.Bonjour.DataModel.Labels;

public class ServiceProtocolLabel : SimpleLabel
{
	public ServiceProtocolLabel(string protocol)
		: base(protocol)
	{
	}

	public ServiceProtocolLabel(IStreamDeserializer serializer)
		: base(serializer)
	{
	}

	public static readonly ServiceProtocolLabel TCP = new ServiceProtocolLabel("_tcp");
	public static readonly ServiceProtocolLabel UDP = new ServiceProtocolLabel("_udp");
}
