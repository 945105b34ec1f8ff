/*
 * Standalone status driver for the standard variant. The connect handler builds a standard device
 * info getter from the socket and serial number, the disconnect handler clears it, and status
 * reads go through it.
 */
using System;
using ch.AlraBex.Lantaria.Common.Driver;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService;
using ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.StatusInfoGetter;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;
namespace ch.AlraBex.Lantaria.Vm600.Driver.Mpc4g2;

public class Mpc4g2StandardXnpStandaloneStatusDriver : Mpc4g2XnpStandaloneStatusDriver
{
	private Mpc4g2StandardDeviceInfoGetter _deviceInfoGetter;

	private const string DRIVER_NAME = "MPC4G2 standard standalone status driver";

	public Mpc4g2StandardXnpStandaloneStatusDriver(Mpc4g2Device module, TimeSpan updateRate)
		: base(module, updateRate, "MPC4G2 standard standalone status driver")
	{
	}

	protected override IDeviceStatus ReadStatus()
	{
		// Null before the first connect and after each disconnect, so in those states the status
		// is null.
		return _deviceInfoGetter?.ReadStatus();
	}

	protected override void HandleDeviceConnected()
	{
		// Rebuilt on each connect, so a reconnection gets a getter bound to the new socket.
		_deviceInfoGetter = new Mpc4g2StandardDeviceInfoGetter(base.DeviceConnection.Socket, base.DeviceConnection.XnpDevice.SerialNumber);
	}

	protected override void HandleDeviceDisconnected()
	{
		_deviceInfoGetter = null;
	}
}
