using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Mpc4g2.Discovery;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.SerializationForDevice;
using ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.StatusInfoGetter;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.Mpc4g2Sil
{
	public class Mpc4g2SilDeviceConnector : Mpc4g2DeviceConnector
	{
		protected override string ClientName => "Mpc4g2SilDeviceConnector";

		protected override NetworkNodeServiceType MainServiceNetworkNodeServiceType => Mpc4g2SilNetworkNode.MainServiceType;

		protected override INetworkNodeIdentifierFactory NetworkNodeIdentifierFactory => Mpc4g2SilNetworkNodeIdentifierFactory.Instance;

		protected override ISplitXnpDeviceConfiguration ProtectionConfiguration => Mpc4g2SilDeviceProtectionConfiguration.Instance;

		protected override ISplitXnpDeviceConfiguration MonitoringConfiguration => Mpc4g2SilDeviceMonitoringConfiguration.Instance;

		protected override DeviceStatus ReadDeviceStatus(IXnpSocket socket, string serialNumber)
		{
			return new Mpc4g2SilDeviceInfoGetter(socket, serialNumber).ReadStatus();
		}
	}
}
