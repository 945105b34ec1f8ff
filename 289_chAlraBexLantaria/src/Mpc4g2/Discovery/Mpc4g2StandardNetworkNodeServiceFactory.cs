using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration;

namespace ch.AlraBex.Lantaria.Mpc4g2.Discovery
{
	/// <summary>
	/// Implementation of a factory that can build up a <see cref="INetworkNodeService"/> for an
	/// MPC4G2-based device 
	/// </summary>
	internal class Mpc4g2StandardNetworkNodeServiceFactory : INetworkNodeServiceFactory
	{
		/// <summary>
		/// Gets the factory instance
		/// </summary>
		public static Mpc4g2StandardNetworkNodeServiceFactory Instance
		{
			get
			{
				// Built on first access, and the same instance is returned afterwards.
				if (_instance == null)
				{
					_instance = new Mpc4g2StandardNetworkNodeServiceFactory();
				}
				return _instance;
			}
		}

		/// <summary>
		/// Returns whether this factory <see cref="INetworkNodeServiceFactory"/> is able to provide
		/// a <see cref="INetworkNodeService"/> for the given device
		/// </summary>
		/// <param name="device">The device to check for support</param>
		/// <returns><b>True</b> when the factory is able to provide a network node service/</returns>
		public bool IsSupported(IDevice device)
		{
			// The is test yields false for a null device and also accepts types derived from
			// Mpc4g2StandardDevice.
			return device is Mpc4g2StandardDevice;
		}

		/// <summary>
		/// Creates a network node service 
		/// </summary>
		/// <returns>The newly created network node service</returns>
		public INetworkNodeService CreateNetworkNodeService()
		{
			// Each call builds a new service, and the factory keeps no reference to it.
			return new Mpc4g2StandardNetworkNodeService();
		}

		private static Mpc4g2StandardNetworkNodeServiceFactory _instance = null;
	}
}
