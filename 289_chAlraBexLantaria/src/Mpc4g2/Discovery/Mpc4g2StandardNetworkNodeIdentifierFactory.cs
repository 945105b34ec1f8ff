/*
 * Decides whether a configuration node type or device is the MPC4G2 standard kind, and wraps a
 * serial number in a Mpc4g2StandardNetworkNodeIdentifier. The device overload reads device.Type
 * and passes it to the node type check, so both overloads agree.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;

namespace ch.AlraBex.Lantaria.Mpc4g2.Discovery
{
	public class Mpc4g2StandardNetworkNodeIdentifierFactory : INetworkNodeIdentifierFactory
	{
		private static Mpc4g2StandardNetworkNodeIdentifierFactory _instance;

		public static Mpc4g2StandardNetworkNodeIdentifierFactory Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new Mpc4g2StandardNetworkNodeIdentifierFactory();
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

		/// <summary>
		/// The serial number is passed through unchanged, with no check here for null or empty
		/// values.
		/// </summary>
		public INetworkNodeIdentifier CreateNetworkNodeIdentifier(string serialNumber)
		{
			return new Mpc4g2StandardNetworkNodeIdentifier(serialNumber);
		}
	}
}
