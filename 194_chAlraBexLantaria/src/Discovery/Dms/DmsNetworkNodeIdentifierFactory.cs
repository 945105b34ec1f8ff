using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;

namespace ch.AlraBex.Lantaria.Discovery.Dms
{
	public class DmsNetworkNodeIdentifierFactory : INetworkNodeIdentifierFactory
	{
		private static DmsNetworkNodeIdentifierFactory _instance;

		public static DmsNetworkNodeIdentifierFactory Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new DmsNetworkNodeIdentifierFactory();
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

		public INetworkNodeIdentifier CreateNetworkNodeIdentifier(string serialNumber)
		{
			return new RedboxDmsModuleNetworkNodeIdentifier(serialNumber);
		}
	}
}
