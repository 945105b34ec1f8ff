namespace ch.AlraBex.Lantaria.Xnp.DeviceDriver;

public partial class DataAcquisitionChecker
{
	public bool Error
	{
		get
		{
			lock (_localSync)
			{
				return _enabled && _notified;
			}
		}
	}
}
