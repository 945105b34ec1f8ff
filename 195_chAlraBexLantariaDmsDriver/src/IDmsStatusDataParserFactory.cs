using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;

namespace ch.AlraBex.Lantaria.Dms.Driver
{
	internal interface IDmsStatusDataParserFactory
	{
		bool IsApplicable(IDmsModule dmsModule);

		IXnpStatusDataParser GetParser(IDmsModule dmsModule, int configId, IDataProviderEntityControllersProvider dataProviderEntityControllersProvider);
	}
}
