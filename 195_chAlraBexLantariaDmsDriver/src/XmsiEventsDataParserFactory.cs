/*
 * Provides XMSI event parsers to the driver: it accepts only XMSI modules and builds a parser for
 * each such module.
 */
using System.Collections.Concurrent;

using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;

using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;

using ch.AlraBex.Lantaria.Driver;


namespace ch.AlraBex.Lantaria.Dms.Driver;

internal class XmsiEventsDataParserFactory : IDmsEventsDataParserFactory
{
    public bool IsApplicable(IDmsModule dmsModule)
    {
        return dmsModule is DmsXmsiModule;
    }

    public IXnpEventsDataParser GetParser(IDmsModule dmsModule, IDataProviderEntityControllersProvider dataProviderEntityControllersProvider)
    {
        // This cast throws InvalidCastException for non-XMSI modules, so call this only after
        // IsApplicable returns true.
        return new XmsiEventsDataParser((DmsXmsiModule)dmsModule, dataProviderEntityControllersProvider);
    }
}
