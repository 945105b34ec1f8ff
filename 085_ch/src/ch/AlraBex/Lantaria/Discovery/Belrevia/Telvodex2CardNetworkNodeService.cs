using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Telvodex.Discovery;

namespace ch.AlraBex.Lantaria.Discovery.Belrevia
{
	public class Telvodex2CardNetworkNodeService : TelvodexCardNetworkNodeService
	{
		public NetworkNodeServiceType ServiceType { get; }

		public Telvodex2CardNetworkNodeService(NetworkNodeServiceType serviceType)
		{
			ServiceType = serviceType;
		}
	}
}
