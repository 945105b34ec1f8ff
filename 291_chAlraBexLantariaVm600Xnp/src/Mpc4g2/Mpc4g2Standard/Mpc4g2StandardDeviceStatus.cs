using ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.StatusInfoGetter;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.Mpc4g2Standard
{
	public class Mpc4g2StandardDeviceStatus : DeviceStatus
	{
	}
}
