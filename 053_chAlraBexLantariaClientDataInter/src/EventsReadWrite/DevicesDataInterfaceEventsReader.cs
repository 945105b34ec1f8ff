/*
 * Collects the historical events of every sub-connected object of a devices data interface into
 * one array, applying the filter once at construction. It then hands them out one at a time
 * through TryRead, while GetEvents and GetEventsCount expose the whole snapshot. Events that
 * arrive after construction are never seen. TryRead moves a cursor forward and mirrors each
 * returned item in CurrentItem, or sets it to null once the array is used up.
 */
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.EventsReadWrite
{
    class DevicesDataInterfaceEventsReader : IDataInterfaceEventsReader
    {
        private readonly ILantariaSystemGeneratedEventItem[] _historicalEventItems;
        private int _currentBufferPosition;
        public ILantariaEventItem? CurrentItem { get; private set; }

        public DevicesDataInterfaceEventsReader(EventFilter filter,
            IDevicesDataInterface devicesDataInterface)
        {
            if (devicesDataInterface == null)
                throw new ArgumentNullException(nameof(devicesDataInterface));
            if (filter == null)
                throw new ArgumentNullException(nameof(filter));

            // SelectMany keeps the sub-connected objects in enumeration order and each object's
            // events in the order it returns them. ToArray queries each object only once, here.
            _historicalEventItems = devicesDataInterface.SubConnectedObjects.SelectMany(sco => sco.GetHistoricalEvents(filter)).ToArray();
            _currentBufferPosition = 0;
        }

        public bool TryRead(out ILantariaEventItem? eventItem)
        {
            if (_currentBufferPosition < _historicalEventItems.Length)
            {
                // The post-increment returns the item at the cursor and then advances it. With
                // three items, the first three calls return items 0, 1 and 2, and every later call
                // returns false.
                eventItem = _historicalEventItems[_currentBufferPosition++];
                CurrentItem = eventItem;
                return true;
            }
            eventItem = null;
            CurrentItem = null;
            return false;
        }
        public void Dispose()
        {
            // Nothing to do
        }

        /// <summary>
        /// Get the number of historical events.
        /// </summary>
        /// <returns>The number of historical events.</returns>
        public int GetEventsCount()
        {
            // This counts the whole snapshot, not the items TryRead has yet to return.
            return _historicalEventItems.Length;
        }

        /// <summary>
        /// Get the historical events.
        /// </summary>
        /// <returns>The historical events.</returns>
        public IEnumerable<ILantariaSystemGeneratedEventItem> GetEvents()
        {
            return _historicalEventItems;
        }
    }
}
