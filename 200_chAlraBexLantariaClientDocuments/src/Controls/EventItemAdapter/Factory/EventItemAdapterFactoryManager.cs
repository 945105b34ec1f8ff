/*
 * Chooses which adapter factory builds the list adapter for an event item. The static constructor
 * registers the four built-in factories. TryGetFactory keeps the applicable ones and takes the
 * highest Priority, so an alarm item that is also persisted goes to the persisted factory.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Client.Documents.EventList.Controls.EventItemAdapter.Factory
{
    public static class EventItemAdapterFactoryManager
    {
        private static readonly List<IEventItemAdapterFactory> _factories = new List<IEventItemAdapterFactory>();
        static EventItemAdapterFactoryManager()
        {
            RegisterFactory(new SystemEventItemAdapterFactory());
            RegisterFactory(new AlarmEventItemAdapterFactory());
            RegisterFactory(new UserEventItemAdapterFactory());
            RegisterFactory(new PersistedEventItemAdapterFactory());
        }

        public static void RegisterFactory(IEventItemAdapterFactory factory)
        {
            _factories.Add(factory);
        }

        public static bool TryGetFactory(ILantariaEventItem eventItem, out IEventItemAdapterFactory factory)
        {
            // OrderByDescending is stable, so among equal priorities the earliest registered
            // factory wins. With no match, FirstOrDefault gives null and the method returns false.
            factory = _factories.Where(f => f.IsApplicable(eventItem)).OrderByDescending(f => f.Priority).FirstOrDefault();
            return factory != null;
        }
    }
}
