using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;

namespace ch.AlraBex.Lantaria.Discovery.Dms
{
	internal class DmsNetworkNodeProviderFactory : INetworkNodeProviderFactory
	{
		private static DmsNetworkNodeProviderFactory _instance;

		public static DmsNetworkNodeProviderFactory Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new DmsNetworkNodeProviderFactory();
				}
				return _instance;
			}
		}

		public bool IsSupported(ConfigurationNodeType configurationNodeType)
		{
			return configurationNodeType.Equals(DmsConfigurationNodeTypeProvider.DmsModule);
		}

		public bool IsSupported(IDevice device)
		{
			return IsSupported(device.Type);
		}

		public bool IsSupported(INetworkNode networkNode)
		{
			return networkNode is Redbox.RedboxDmsModuleNetworkNode;
		}

		public bool IsSupported(INetworkNodeIdentifier networkNodeIdentifier)
		{
			return networkNodeIdentifier is RedboxDmsModuleNetworkNodeIdentifier;
		}

		public INetworkNodeProvider<INetworkNode> CreateNetworkNodeProvider()
		{
			return new Redbox.RedboxDmsModuleNetworkNodeProvider();
		}
	}
}
