using System;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;

namespace ch.AlraBex.Lantaria.Vm600.Driver.Mpc4g2
{
	internal abstract class Mpc4G2DualDynamicDataReaderBase : Mpc4G2SingleDynamicDataReaderBase
	{
		protected Mpc4G2DualDynamicDataReaderBase(IDevice device, TimeSpan dataRate, IXnpDynamicDataParser dataParser, IDataProviderEntityControllersProvider dataProviderEntityControllersProvider)
			: base(device, dataRate, dataParser, dataProviderEntityControllersProvider)
		{
		}
	}
}
