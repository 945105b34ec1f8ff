using ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.StatusInfoGetter;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.Mpc4g2Sil
{
	public class Mpc4g2SilDeviceStatus : DeviceStatus
	{
		public bool ConfigurationSignatureValidity { get; set; }

		public string ConfigurationSignatureOperatorName { get; set; }

		public string ConfigurationSignatureOperatorPcId { get; set; }
	}
}
