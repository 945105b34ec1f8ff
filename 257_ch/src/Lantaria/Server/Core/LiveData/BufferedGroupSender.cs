/*
 * Buffers live data items for each registered entity and forwards them to the group in batches on
 * a timer. Entity add, remove and clear calls decide which items are kept, and OnUpdated appends
 * items only for known entities. Each timer tick drains every buffer under the shared lock and
 * sends the combined batch. The timer stays idle until OnGroupStarted and goes idle again after
 * OnGroupStopped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

namespace ch.AlraBex.Lantaria.Server.Core.LiveData
{
    internal class BufferedGroupSender : ILiveDataListener, IDisposable
    {
        /// <summary>
        /// Pending items per entity; an entity's key must be present for its items to be buffered.
        /// </summary>
        private readonly Dictionary<ILantariaDataEntityIdentifier, List<ILantariaDataItem>> _valuesToSend;
        private readonly object _sync = new object();
        private readonly Timer _timer;
        private readonly LiveDataGroup _group;
        private readonly Logger _logger;

        public BufferedGroupSender(LiveDataGroup group, Logger logger)
        {
            _group = group ?? throw new ArgumentNullException(nameof(group));
            _logger = logger;
            // A due time of minus one millisecond keeps the timer from firing until the group is
            // started; the period is the group's update rate.
            _timer = new Timer(SendValues, null, TimeSpan.FromMilliseconds(-1), _group.UpdateRate);
            _valuesToSend = new Dictionary<ILantariaDataEntityIdentifier, List<ILantariaDataItem>>();
        }

        public void OnEntityAdded(ILantariaDataEntityIdentifier identifier)
        {
            lock (_sync)
            {
                // Add throws if the identifier is already registered.
                _valuesToSend.Add(identifier, new List<ILantariaDataItem>());
            }
        }

        public void OnEntityRemoved(ILantariaDataEntityIdentifier identifier)
        {
            lock (_sync)
            {
                _valuesToSend.Remove(identifier);
            }
        }

        public void OnEntitiesCleared()
        {
            lock (_sync)
            {
                _valuesToSend.Clear();
            }
        }

        public void OnGroupStarted()
        {
            _timer.Change(TimeSpan.Zero, _group.UpdateRate);
        }

        public void OnGroupStopped()
        {
            // Setting the due time back to infinite stops further ticks.
            _timer.Change(TimeSpan.FromMilliseconds(-1), _group.UpdateRate);
        }

        public void OnUpdated(DateTime timeStamp, IEnumerable<ILantariaDataItem> items)
        {
            lock (_sync)
            {
                foreach (var item in items)
                {
                    // Items whose entity is not registered are dropped.
                    if (_valuesToSend.TryGetValue(item.EntityIdentifier, out var values))
                    {
                        values.Add(item);
                    }
                }
            }
        }

        public void Dispose()
        {
            _timer.Dispose();
            _valuesToSend.Clear();
        }

        private void SendValues(object state)
        {
            try
            {
                var items = new List<ILantariaDataItem>();

                lock (_sync)
                {
                    // Presizing avoids regrowth; for example, buffers of 3 and 2 items give a
                    // capacity of 5.
                    items.Capacity = _valuesToSend.Sum(i => i.Value.Count);

                    foreach (var kvp in _valuesToSend)
                    {
                        items.AddRange(kvp.Value);
                        // Clearing keeps the key registered, so the next tick sends only items
                        // that arrive later.
                        kvp.Value.Clear();
                    }
                }

                // Sent outside the lock so updates are not blocked; a tick with nothing buffered
                // still sends an empty list.
                _group.Send(items);
            }
            catch (Exception ex)
            {
                // Exceptions matching IsUnwrappable are rethrown; all others are logged and the
                // timer keeps its schedule.
                if (ex.IsUnwrappable())
                {
                    throw;
                }

                _logger.Error(ex);
            }
        }
    }
}
