/*
 * Shared base for the MPC4G2 standalone status drivers. It passes to the XNP base driver the
 * module, the update rate, the driver name, a fixed five-second interval, the module's main
 * service type, the fixed value 30740 and the MPC4G2 response factory.
 */
using System;
using ch.AlraBex.Lantaria.Common.Driver;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService;
namespace ch.AlraBex.Lantaria.Vm600.Driver.Mpc4g2;

public abstract class Mpc4g2XnpStandaloneStatusDriver : XnpStandaloneStatusDriver
{
	protected Mpc4g2XnpStandaloneStatusDriver(Mpc4g2Device module, TimeSpan updateRate, string driverName)
		: base(module, updateRate, driverName, TimeSpan.FromSeconds(5.0), module.MainServiceType, 30740, Mpc4g2MessageFactory.ResponseFactory)
	{
	}
}
