/*
 * Wraps an events reader that storage creates for one filter in a ManagedLifeCycleObject. Each
 * read resets the manager's watchdog timer and then reads from the reader it holds. Disposing this
 * wrapper disposes the manager.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Server.Common;
using ch.AlraBex.Lantaria.Threading;

namespace ch.AlraBex.Lantaria.Server.Communication.Server.Services.Events
{
    internal class EventsReaderWatchdog : IEventsReader
    {
        private readonly ManagedLifeCycleObject<IEventsReader> m_eventsReaderLifecycleManager;

        public EventsReaderWatchdog(IStorageManager storageManager, EventFilter filter)
        {
            if (storageManager == null)
            {
                throw new System.ArgumentNullException(nameof(storageManager));
            }

            if (filter == null)
            {
                throw new System.ArgumentNullException(nameof(filter));
            }

            // Hands the manager a factory rather than a reader; the lambda captures storageManager
            // and filter, so ExecuteReader is called with those same arguments whenever the
            // manager invokes the factory.
            m_eventsReaderLifecycleManager = ManagedLifeCycleObject<IEventsReader>.Instantiate(() => storageManager.EventsAccess.ExecuteReader(filter), nameof(IEventsReader));
        }

        public bool TryRead(out ILantariaEventItem eventItem)
        {
            // The timer is reset before the read, so each call counts as activity even if TryRead
            // finds nothing.
            m_eventsReaderLifecycleManager.ResetWatchdogTimer();
            return m_eventsReaderLifecycleManager.InvokedObject.TryRead(out eventItem);
        }

        public void Dispose()
        {
            m_eventsReaderLifecycleManager.Dispose();
        }
    }
}
