/*
 * Holds one process-wide list of status-data parser factories, seeded with the two built-in
 * factories by the static constructor, and hands out the one factory whose IsApplicable accepts a
 * given module.
 */
using ch.AlraBex.Lantaria.Configuration.Dms;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Dms.Driver;
internal class DmsStatusParserFactoryManager
{
    private static readonly List<IDmsStatusDataParserFactory> _factories;

    static DmsStatusParserFactoryManager() 
    {
        _factories = new List<IDmsStatusDataParserFactory>();
        RegisterFactory(new XtranStatusDataParserFactory());
        RegisterFactory(new XmsiStatusDataParserFactory());
    }

    public static void RegisterFactory(IDmsStatusDataParserFactory factory) 
    {
        _factories.Add(factory);
    }

    public static bool TryGetFactory(IDmsModule dmsModule, out IDmsStatusDataParserFactory factory) 
    {
        // SingleOrDefault gives null when no factory matches and throws InvalidOperationException
        // when more than one does.
        factory = _factories.SingleOrDefault(f => f.IsApplicable(dmsModule));
        return factory != null;
    }
}
