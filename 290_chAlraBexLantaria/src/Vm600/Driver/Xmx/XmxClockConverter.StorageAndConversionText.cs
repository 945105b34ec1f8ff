using System;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Vm600.Driver.Xmx.Data;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;

namespace ch.AlraBex.Lantaria.Vm600.Driver.Xmx;

public partial class XmxClockConverter
{
	public XmxStorageManager GetStorageManager(DataEntity dataEntity)
	{
		return new XmxStorageManager(this, dataEntity);
	}

	public string GetConversionEquationParametersBuffer(IXnpDataEntity dataEntity, DateTime from, DateTime to)
	{
		TimeSpan conversionOffset = GetConversionOffset();
		return $"{dataEntity?.Name}: device time = server time + {conversionOffset} from {from:o} ({ConvertToDevice(from, conversionOffset):o}) to {to:o} ({ConvertToDevice(to, conversionOffset):o})";
	}
}
