using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;

namespace ch.AlraBex.Lantaria.Discovery.Dms
{
	public class DmsXstatNetworkNodeIdentifierFactory : INetworkNodeIdentifierFactory
	{
		private static DmsXstatNetworkNodeIdentifierFactory _instance;

		public static DmsXstatNetworkNodeIdentifierFactory Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new DmsXstatNetworkNodeIdentifierFactory();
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

		public INetworkNodeIdentifier CreateNetworkNodeIdentifier(string serialNumber)
		{
			return new Xstat.XstatDmsModuleNetworkNodeIdentifier(serialNumber);
		}
	}
}
