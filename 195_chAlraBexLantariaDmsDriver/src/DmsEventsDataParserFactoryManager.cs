/*
 * Keeps a static list of event-data parser factories and picks the one that applies to a given DMS
 * module. Two factories are registered when the class is first used, and more can be added later
 * through RegisterFactory.
 */
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;

namespace ch.AlraBex.Lantaria.Dms.Driver;

internal class DmsEventsDataParserFactoryManager
{
    static DmsEventsDataParserFactoryManager()
    {
        _factories = new List<IDmsEventsDataParserFactory>();
        RegisterFactory(new XtranEventsDataParserFactory());
        RegisterFactory(new XmsiEventsDataParserFactory());
    }

    private static readonly List<IDmsEventsDataParserFactory> _factories;

    public static void RegisterFactory(IDmsEventsDataParserFactory factory)
    {
        _factories.Add(factory);
    }

    public static bool TryGetFactory(IDmsModule dmsModule, out IDmsEventsDataParserFactory factory)
    {
        // SingleOrDefault gives null when no factory applies, which makes this return false, and
        // it throws InvalidOperationException when more than one registered factory reports itself
        // applicable.
        factory = _factories.SingleOrDefault(f => f.IsApplicable(dmsModule));
        return factory != null;
    }
}
