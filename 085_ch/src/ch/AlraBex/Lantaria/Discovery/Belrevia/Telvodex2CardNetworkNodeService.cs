using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;

namespace ch.AlraBex.Lantaria.Discovery.Belrevia
{
	public class Telvodex2CardNetworkNodeService : NetworkNodeService
	{
		public NetworkNodeServiceType ServiceType { get; }

		public Telvodex2CardNetworkNodeService(NetworkNodeServiceType serviceType)
		{
			ServiceType = serviceType;
		}

		protected override void OnAddingService(INetworkService service)
		{
		}

		protected override void OnRemovingService(INetworkService service)
		{
		}
	}
}
