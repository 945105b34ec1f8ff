using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;

namespace ch.AlraBex.Lantaria.Vm600.Driver.Xmx.Readers.Mcc4_20mAMeasurementReader;

internal class Mcc4_20mADataParser : MccDataParser
{
	public override string Name => nameof(Mcc4_20mADataParser);

	public Mcc4_20mADataParser(IDevice device, IDataProviderEntityControllersProvider dataProviderEntityControllersProvider)
		: base(device, dataProviderEntityControllersProvider)
	{
	}
}
