/*
 * Standalone status driver for the SIL variant. It creates a SIL device info getter from the
 * connection's socket and serial number when the device connects, drops it on disconnect, and
 * reads status through it.
 */
using System;
using ch.AlraBex.Lantaria.Common.Driver;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService;
using ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.StatusInfoGetter;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;
namespace ch.AlraBex.Lantaria.Vm600.Driver.Mpc4g2;

public class Mpc4g2SilXnpStandaloneStatusDriver : Mpc4g2XnpStandaloneStatusDriver
{
	private Mpc4g2SilDeviceInfoGetter _deviceInfoGetter;

	private const string DRIVER_NAME = "MPC4G2 SIL standalone status driver";

	public Mpc4g2SilXnpStandaloneStatusDriver(Mpc4g2Device module, TimeSpan updateRate)
		: base(module, updateRate, "MPC4G2 SIL standalone status driver")
	{
	}

	protected override IDeviceStatus ReadStatus()
	{
		// Returns null while no device is connected, because the getter exists only between the
		// connect and disconnect handlers.
		return _deviceInfoGetter?.ReadStatus();
	}

	protected override void HandleDeviceConnected()
	{
		// A new getter is built on every connect, so it always uses the current socket.
		_deviceInfoGetter = new Mpc4g2SilDeviceInfoGetter(base.DeviceConnection.Socket, base.DeviceConnection.XnpDevice.SerialNumber);
	}

	protected override void HandleDeviceDisconnected()
	{
		_deviceInfoGetter = null;
	}
}
