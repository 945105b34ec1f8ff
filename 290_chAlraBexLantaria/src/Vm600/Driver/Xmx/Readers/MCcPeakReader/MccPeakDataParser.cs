using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;

namespace ch.AlraBex.Lantaria.Vm600.Driver.Xmx.Readers.MCcPeakReader;

internal class MccPeakDataParser : MccDataParser
{
	public override string Name => nameof(MccPeakDataParser);

	public MccPeakDataParser(IDevice device, IDataProviderEntityControllersProvider dataProviderEntityControllersProvider)
		: base(device, dataProviderEntityControllersProvider)
	{
	}
}
