/*
 * Checks whether a configuration node type, device, network node or node identifier belongs to the
 * MPC4G2 SIL kind, and creates a new Mpc4g2SilNetworkNodeProvider on each call. The device
 * overload reads device.Type and reuses the node type check, so the two agree, while nodes and
 * identifiers are matched by their runtime class.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;

namespace ch.AlraBex.Lantaria.Mpc4g2.Discovery
{
	internal class Mpc4g2SilNetworkNodeProviderFactory : INetworkNodeProviderFactory
	{
		/// <summary>
		/// Set by Instance on its first read and returned on every later read.
		/// </summary>
		private static Mpc4g2SilNetworkNodeProviderFactory _instance;

		public static Mpc4g2SilNetworkNodeProviderFactory Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new Mpc4g2SilNetworkNodeProviderFactory();
				}
				return _instance;
			}
		}

		public bool IsSupported(ConfigurationNodeType configurationNodeType)
		{
			return configurationNodeType.Is(Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2SilDevice);
		}

		public bool IsSupported(IDevice device)
		{
			return IsSupported(device.Type);
		}

		public bool IsSupported(INetworkNode networkNode)
		{
			// A null node fails the is test, so this returns false rather than throwing.
			return networkNode is Mpc4g2SilNetworkNode;
		}

		public bool IsSupported(INetworkNodeIdentifier networkNodeIdentifier)
		{
			return networkNodeIdentifier is Mpc4g2SilNetworkNodeIdentifier;
		}

		public INetworkNodeProvider<INetworkNode> CreateNetworkNodeProvider()
		{
			return new Mpc4g2SilNetworkNodeProvider();
		}
	}
}
