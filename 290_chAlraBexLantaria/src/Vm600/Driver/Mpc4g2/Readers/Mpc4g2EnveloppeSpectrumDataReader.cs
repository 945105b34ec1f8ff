using System;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;
using ch.AlraBex.Lantaria.Xnp.V2;

namespace ch.AlraBex.Lantaria.Vm600.Driver.Mpc4g2
{
	internal class Mpc4g2EnveloppeSpectrumDataReader : XnpFrequencyDomainDataReader
	{
		public override DataClassId DataClassId => DataClassId.ConditionMonitoringSpectrum;

		public Mpc4g2EnveloppeSpectrumDataReader(IDevice device, TimeSpan dataRate, IXnpDynamicDataParser dataParser, IDataProviderEntityControllersProvider dataProviderEntityControllersProvider)
			: base(device, dataRate, dataParser, dataProviderEntityControllersProvider)
		{
		}
	}
}
