using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;

namespace ch.AlraBex.Lantaria.Discovery.Dms
{
	internal class DmsXstatNetworkNodeProviderFactory : INetworkNodeProviderFactory
	{
		private static DmsXstatNetworkNodeProviderFactory _instance;

		public static DmsXstatNetworkNodeProviderFactory Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new DmsXstatNetworkNodeProviderFactory();
				}
				return _instance;
			}
		}

		public bool IsSupported(ConfigurationNodeType configurationNodeType)
		{
			return configurationNodeType.Equals(DmsConfigurationNodeTypeProvider.DmsXstatModule);
		}

		public bool IsSupported(IDevice device)
		{
			return IsSupported(device.Type);
		}

		public bool IsSupported(INetworkNode networkNode)
		{
			return networkNode is Xstat.XstatDmsModuleNetworkNode;
		}

		public bool IsSupported(INetworkNodeIdentifier networkNodeIdentifier)
		{
			return networkNodeIdentifier is Xstat.XstatDmsModuleNetworkNodeIdentifier;
		}

		public INetworkNodeProvider<INetworkNode> CreateNetworkNodeProvider()
		{
			return new Xstat.XstatDmsModuleNetworkNodeProvider();
		}
	}
}
