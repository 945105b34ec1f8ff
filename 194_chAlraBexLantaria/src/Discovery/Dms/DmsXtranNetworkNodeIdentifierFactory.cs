using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;

namespace ch.AlraBex.Lantaria.Discovery.Dms
{
	public class DmsXtranNetworkNodeIdentifierFactory : INetworkNodeIdentifierFactory
	{
		private static DmsXtranNetworkNodeIdentifierFactory _instance;

		public static DmsXtranNetworkNodeIdentifierFactory Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new DmsXtranNetworkNodeIdentifierFactory();
				}
				return _instance;
			}
		}

		public bool IsSupported(ConfigurationNodeType configurationNodeType)
		{
			return configurationNodeType.Equals(DmsConfigurationNodeTypeProvider.DmsXtranModule);
		}

		public bool IsSupported(IDevice device)
		{
			return IsSupported(device.Type);
		}

		public INetworkNodeIdentifier CreateNetworkNodeIdentifier(string serialNumber)
		{
			return new Xtran.XtranDmsModuleNetworkNodeIdentifier(serialNumber);
		}
	}
}
