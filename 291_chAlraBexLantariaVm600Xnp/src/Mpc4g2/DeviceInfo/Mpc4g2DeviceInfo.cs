/*
 * Immutable holder of the four values GetDeviceInfoResponseMessage reads: device id, command set
 * version, and the protection and monitoring schema versions, which stay 0 when the response is
 * too short to contain them.
 */
namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.DeviceInfo
{
	public class Mpc4g2DeviceInfo
	{

		public uint DeviceId { get; }
		public uint CommandSetVersion { get; }
		public int ProtectionConfigurationSchemaVersion { get; }
		public int MonitoringConfigurationSchemaVersion { get; }

		internal Mpc4g2DeviceInfo(uint deviceId, uint commandSetVersion, int protectionConfigurationSchemaVersion, int monitoringConfigurationSchemaVersion)
		{
			this.DeviceId = deviceId;
			this.CommandSetVersion = commandSetVersion;
			this.ProtectionConfigurationSchemaVersion = protectionConfigurationSchemaVersion;
			this.MonitoringConfigurationSchemaVersion = monitoringConfigurationSchemaVersion;
		}
	}
}
