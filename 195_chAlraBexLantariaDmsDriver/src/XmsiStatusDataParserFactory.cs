/*
 * Picks a status data parser for XMSI modules. IsApplicable accepts only a DmsXmsiModule, and
 * GetParser builds an XmsiStatusDataParser that uses the given config id and controllers provider.
 */
using System;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Status;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;

namespace ch.AlraBex.Lantaria.Dms.Driver
{
	internal class XmsiStatusDataParserFactory : IDmsStatusDataParserFactory
	{
		#region IDmsStatusDataParserFactory Members

		public bool IsApplicable (IDmsModule dmsModule)
		{
			return dmsModule is DmsXmsiModule;
		}

		public IXnpStatusDataParser GetParser (IDmsModule dmsModule, Int32 configId, IDataProviderEntityControllersProvider dataProviderEntityControllersProvider)
		{
			// The cast succeeds only for a DmsXmsiModule, so callers must check IsApplicable
			// first; any other module type throws InvalidCastException.
			return new XmsiStatusDataParser ((DmsXmsiModule)dmsModule, configId, dataProviderEntityControllersProvider);
		}

		#endregion
	}
}
