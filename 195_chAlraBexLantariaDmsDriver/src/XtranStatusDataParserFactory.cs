using System;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Status;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;

namespace ch.AlraBex.Lantaria.Dms.Driver
{
	internal class XtranStatusDataParserFactory : IDmsStatusDataParserFactory
	{
		public bool IsApplicable (IDmsModule dmsModule)
		{
			return dmsModule is DmsXtranModule;
		}

		public IXnpStatusDataParser GetParser (IDmsModule dmsModule, Int32 configId, IDataProviderEntityControllersProvider dataProviderEntityControllersProvider)
		{
			return new XtranStatusDataParser ((DmsXtranModule)dmsModule, configId, dataProviderEntityControllersProvider);
		}
	}
}
