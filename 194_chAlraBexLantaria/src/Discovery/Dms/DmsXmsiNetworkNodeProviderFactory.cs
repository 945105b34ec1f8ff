using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;

namespace ch.AlraBex.Lantaria.Discovery.Dms
{
	internal class DmsXmsiNetworkNodeProviderFactory : INetworkNodeProviderFactory
	{
		private static DmsXmsiNetworkNodeProviderFactory _instance;

		public static DmsXmsiNetworkNodeProviderFactory Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new DmsXmsiNetworkNodeProviderFactory();
				}
				return _instance;
			}
		}

		public bool IsSupported(ConfigurationNodeType configurationNodeType)
		{
			return configurationNodeType.Equals(DmsConfigurationNodeTypeProvider.DmsXmsiModule);
		}

		public bool IsSupported(IDevice device)
		{
			return IsSupported(device.Type);
		}

		public bool IsSupported(INetworkNode networkNode)
		{
			return networkNode is Xmsi.XmsiDmsModuleNetworkNode;
		}

		public bool IsSupported(INetworkNodeIdentifier networkNodeIdentifier)
		{
			return networkNodeIdentifier is XmsiDmsModuleNetworkNodeIdentifier;
		}

		public INetworkNodeProvider<INetworkNode> CreateNetworkNodeProvider()
		{
			return new Xmsi.XmsiDmsModuleNetworkNodeProvider();
		}
	}
}
