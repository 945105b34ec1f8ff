using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;

namespace ch.AlraBex.Lantaria.Discovery.Dms
{
	public class DmsXmsiNetworkNodeIdentifierFactory : INetworkNodeIdentifierFactory
	{
		private static DmsXmsiNetworkNodeIdentifierFactory _instance;

		public static DmsXmsiNetworkNodeIdentifierFactory Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new DmsXmsiNetworkNodeIdentifierFactory();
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

		public INetworkNodeIdentifier CreateNetworkNodeIdentifier(string serialNumber)
		{
			return new XmsiDmsModuleNetworkNodeIdentifier(serialNumber);
		}
	}
}
