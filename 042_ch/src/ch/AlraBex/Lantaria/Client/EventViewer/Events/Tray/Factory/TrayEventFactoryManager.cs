/*
 * Holds one process-wide list of tray event factories and picks one of them for each event item.
 * The static constructor registers the four built-in factories, and RegisterFactory appends more.
 * TryGetFactory keeps the factories whose IsApplicable accepts the item and returns the one with
 * the highest priority, or false with a null factory when none match.
 */
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;

namespace ch.AlraBex.Lantaria.Client.EventViewer.Events.Tray.Factory;

public static class TrayEventFactoryManager
{
    private static readonly List<ITrayEventFactory> _factories;
    static TrayEventFactoryManager()
    {
        _factories = new List<ITrayEventFactory>();
        RegisterFactory(new SystemEventTrayEventFactory());
        RegisterFactory(new AlarmEventTrayEventFactory());
        RegisterFactory(new UserEventTrayEventFactory());
        RegisterFactory(new PersistedEventTrayEventFactory());
    }
    
    public static void RegisterFactory(ITrayEventFactory factory)
    {
        _factories.Add(factory);
    }
    
    public static bool TryGetFactory(ILantariaEventItem eventItem, out ITrayEventFactory factory)
    {
        // OrderByDescending is a stable sort, so when priorities are equal the factory that was
        // registered earlier wins.
        factory = _factories
            .Where(f => f.IsApplicable(eventItem))
            .OrderByDescending(f => f.Priority)
            .FirstOrDefault();
        return factory != null;
    }
}
