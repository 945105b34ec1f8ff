using System;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;
using ch.AlraBex.Lantaria.Xnp.V2;

namespace ch.AlraBex.Lantaria.Vm600.Driver.Mpc4g2
{
	internal class Mpc4g2SpectrumDataReader : XnpFrequencyDomainDataReader
	{
		public override DataClassId DataClassId => DataClassId.PrincipalModeSpectrum;

		public Mpc4g2SpectrumDataReader(IDevice device, TimeSpan dataRate, IXnpDynamicDataParser dataParser, IDataProviderEntityControllersProvider dataProviderEntityControllersProvider)
			: base(device, dataRate, dataParser, dataProviderEntityControllersProvider)
		{
		}
	}
}
