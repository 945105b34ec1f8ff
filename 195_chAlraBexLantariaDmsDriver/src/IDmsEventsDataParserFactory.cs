using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Driver;

namespace ch.AlraBex.Lantaria.Dms.Driver
{
	internal interface IDmsEventsDataParserFactory
	{
		bool IsApplicable(IDmsModule dmsModule);

		IXnpEventsDataParser GetParser(IDmsModule dmsModule, IDataProviderEntityControllersProvider dataProviderEntityControllersProvider);
	}
}
