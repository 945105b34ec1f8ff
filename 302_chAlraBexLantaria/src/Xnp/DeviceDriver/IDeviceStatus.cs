namespace ch.AlraBex.Lantaria.Xnp.DeviceDriver
{
	public interface IDeviceStatus
	{
	}
}
