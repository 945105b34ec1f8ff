using System;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;
using ch.AlraBex.Lantaria.Xnp.V2;

namespace ch.AlraBex.Lantaria.Vm600.Driver.Mpc4g2
{
	internal class Mpc4g2MonitoringStaticDataReader : Mpc4g2ExtractedDataReader
	{
		public override DataClassId DataClassId => DataClassId.ConditionMonitoringExtractedData;

		public Mpc4g2MonitoringStaticDataReader(IDevice device, TimeSpan dataRate, IXnpExtractedDataParser dataParser)
			: base(device, dataRate, dataParser)
		{
		}
	}
}
