/*
 * Recognises MPC4G2 SIL devices and creates a new Mpc4g2SilNetworkNodeService on each call, with
 * one shared factory kept in a lazily set static field.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration;

namespace ch.AlraBex.Lantaria.Mpc4g2.Discovery
{
	internal class Mpc4g2SilNetworkNodeServiceFactory : INetworkNodeServiceFactory
	{
		private static Mpc4g2SilNetworkNodeServiceFactory _instance;

		public static Mpc4g2SilNetworkNodeServiceFactory Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new Mpc4g2SilNetworkNodeServiceFactory();
				}
				return _instance;
			}
		}

		/// <summary>
		/// This checks the device's runtime class, not its Type as the provider factory does.
		/// </summary>
		public bool IsSupported(IDevice device)
		{
			return device is Mpc4g2SilDevice;
		}

		public INetworkNodeService CreateNetworkNodeService()
		{
			return new Mpc4g2SilNetworkNodeService();
		}
	}
}
