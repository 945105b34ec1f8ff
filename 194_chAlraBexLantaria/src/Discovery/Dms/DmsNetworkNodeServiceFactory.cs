using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;

namespace ch.AlraBex.Lantaria.Discovery.Dms
{
	internal class DmsNetworkNodeServiceFactory : INetworkNodeServiceFactory
	{
		private static DmsNetworkNodeServiceFactory _instance;

		public static DmsNetworkNodeServiceFactory Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new DmsNetworkNodeServiceFactory();
				}
				return _instance;
			}
		}

		public bool IsSupported(IDevice device)
		{
			return device is DmsModule;
		}

		public INetworkNodeService CreateNetworkNodeService()
		{
			return new DmsModuleNetworkNodeService();
		}
	}
}
