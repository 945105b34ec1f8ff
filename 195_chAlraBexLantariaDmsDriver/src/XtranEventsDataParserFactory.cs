/*
 * Supplies the events parser for XTran modules. It accepts only a DmsXtranModule and builds an
 * XtranEventsDataParser for it.
 */
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Driver;

namespace ch.AlraBex.Lantaria.Dms.Driver
{
	internal class XtranEventsDataParserFactory : IDmsEventsDataParserFactory
	{
		#region Methods
		public bool IsApplicable(IDmsModule dmsModule)
		{
			return dmsModule is DmsXtranModule;
		}

		public IXnpEventsDataParser GetParser(IDmsModule dmsModule, IDataProviderEntityControllersProvider dataProviderEntityControllersProvider)
		{
			// The cast throws for any other module type, so IsApplicable must be checked before
			// calling this.
			return new XtranEventsDataParser((DmsXtranModule)dmsModule, dataProviderEntityControllersProvider);
		}
		#endregion
	}
}
