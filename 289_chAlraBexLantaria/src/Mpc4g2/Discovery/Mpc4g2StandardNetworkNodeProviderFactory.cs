/*
 * Matches MPC4G2 standard configuration node types and devices against
 * Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2StandardDevice, and matches nodes and identifiers by
 * whether they are Mpc4g2StandardNetworkNode or Mpc4g2StandardNetworkNodeIdentifier instances. It
 * creates a new Mpc4g2StandardNetworkNodeProvider on each call, and one factory object is made on
 * the first read of Instance and kept in a static field.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;

namespace ch.AlraBex.Lantaria.Mpc4g2.Discovery
{
	internal class Mpc4g2StandardNetworkNodeProviderFactory : INetworkNodeProviderFactory
	{
		private static Mpc4g2StandardNetworkNodeProviderFactory _instance;

		public static Mpc4g2StandardNetworkNodeProviderFactory Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new Mpc4g2StandardNetworkNodeProviderFactory();
				}
				return _instance;
			}
		}

		public bool IsSupported(ConfigurationNodeType configurationNodeType)
		{
			return configurationNodeType.Is(Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2StandardDevice);
		}

		public bool IsSupported(IDevice device)
		{
			return IsSupported(device.Type);
		}

		public bool IsSupported(INetworkNode networkNode)
		{
			return networkNode is Mpc4g2StandardNetworkNode;
		}

		public bool IsSupported(INetworkNodeIdentifier networkNodeIdentifier)
		{
			// A null identifier fails the is test and yields false.
			return networkNodeIdentifier is Mpc4g2StandardNetworkNodeIdentifier;
		}

		public INetworkNodeProvider<INetworkNode> CreateNetworkNodeProvider()
		{
			return new Mpc4g2StandardNetworkNodeProvider();
		}
	}
}
