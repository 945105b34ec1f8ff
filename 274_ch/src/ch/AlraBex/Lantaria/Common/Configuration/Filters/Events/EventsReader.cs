#region Using Directives

using System;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Server.Common;
using ch.AlraBex.Lantaria.Threading;

#endregion

namespace ch.AlraBex.Lantaria.Common.Configuration.Filters.Events
{
	/// <summary>
	/// Wraps the storage reader in a lifecycle object whose watchdog timer is reset on every read,
	/// so the reader is watched for idle time.
	/// </summary>
	internal class EventsReader : IEventsReader, IDisposable
	{
		private readonly ManagedLifeCycleObject<IEventsReader> m_eventsReaderLifecycleManager;

		/// <summary>Creates a new instance of the data reader.</summary>
		/// <param name="storageManager">The storage manager.</param>
		/// <param name="filter">The filter.</param>
		public EventsReader(IStorageManager storageManager, EventFilter filter)
		{
			if (storageManager == null)
			{
				throw new ArgumentNullException(nameof(storageManager));
			}
			if (filter == null)
			{
				throw new ArgumentNullException(nameof(filter));
			}

			m_eventsReaderLifecycleManager = ManagedLifeCycleObject<IEventsReader>.Instantiate(() => storageManager.EventsAccess.ExecuteReader(filter), nameof(EventsReader));
		}

		/// <summary>Tries the read.</summary>
		/// <param name="eventItem">Item</param>
		/// <returns>True if could read</returns>
		public bool TryRead(out ILantariaEventItem eventItem)
		{
			// Resetting the timer before the read keeps an actively consumed reader from being
			// treated as idle.
			m_eventsReaderLifecycleManager.ResetWatchdogTimer();
			return m_eventsReaderLifecycleManager.InvokedObject.TryRead(out eventItem);
		}

		/// <summary>Releases resources in case Dispose is called.</summary>
		public void Dispose()
		{
			//if the reader is not destroyed, destroy it now
			m_eventsReaderLifecycleManager.Dispose();
		}
	}
}
