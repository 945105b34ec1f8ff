using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.Mpc4g2Sil
{
	public class Mpc4g2SilDeviceConnectorFactory : IDeviceConnectorFactory
	{
		public bool IsApplicable(IConnectableDevice device)
		{
			return device is Mpc4g2SilDevice;
		}

		public IDeviceConnector CreateDeviceConnector()
		{
			return new Mpc4g2SilDeviceConnector();
		}
	}
}
