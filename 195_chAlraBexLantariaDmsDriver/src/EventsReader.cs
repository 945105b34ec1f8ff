/*
 * Reads event records from one device through main-service requests on an XNP socket, each tagged
 * with the Events data class and the device name. One request fetches the packet description. One
 * asks which timestamps hold data between two times, and the non-empty result is wrapped as
 * availability. A third fetches the messages for a set of timestamps. Each instance owns a
 * per-device items-written counter and releases it when disposed.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Dms.Xnp.MainService.GetData;
using ch.AlraBex.Lantaria.Dms.Xnp.MainService.GetDataAvailability;
using ch.AlraBex.Lantaria.Dms.Xnp.MainService.GetPacketDescription;
using ch.AlraBex.Lantaria.Dms.Xnp.Xtran.MainService;
using ch.AlraBex.Lantaria.Driver;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;
using ch.AlraBex.Lantaria.Xnp.V2;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Dms.Driver
{
    /// <summary>
    /// Events reader class.
    /// </summary>
    internal class EventsReader : XnpEventsReader
    {
        #region Public

        public override string Name
        {
            // The display name comes from the string table rather than a literal.
            get { return global::StringTable.Get(11553); }
        }

        #endregion
        #region Protected members

        /// <summary>
        /// Get-only, so it can be assigned only in the constructor.
        /// </summary>
        protected override IPerformanceCounter EventItemsWrittenPerSecondPerformanceCounter { get; }

        #endregion

        #region Constructor

        /// <summary>
        ///  Constructor.
        /// </summary>
        /// <param name="device">Device.</param>
        /// <param name="updateRate">Update rate.</param>
        /// <param name="eventsDataParser">Events parser.</param>
        public EventsReader(IDevice device, TimeSpan updateRate, IXnpEventsDataParser eventsDataParser)
            : base(device, updateRate, eventsDataParser)
        {
            // One counter instance per device: the instance name is the shared pattern formatted
            // with the device name, so two readers for different devices get separate instances.
            EventItemsWrittenPerSecondPerformanceCounter = PerformanceCounters.CounterCreator.CreateCounterInstance(global::StringTable.Get(11575), 
                string.Format(Lantaria.Dms.Driver.PerformanceCounters.CounterInstanceNamePattern, device.Name));
        }

        /// <summary>
        /// Disposes the instance and its associated resources.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            // The base is disposed first, then the counter; the null-conditional skips disposal if
            // creation produced no counter.
            EventItemsWrittenPerSecondPerformanceCounter?.Dispose();
        }

        /// <summary>
        /// Computes new data rate.
        /// </summary>
        protected override void ComputeNewDataRate()
        {
            // Events rate is computed by DMS
        }

        /// <summary>
        /// Gets data packet description.
        /// </summary>
        /// <param name="socket">Socket.</param>
        /// <returns>String description.</returns>
        protected override string GetDataPacketDescription(IXnpSocket socket)
        {
            return GetPacketDescription.Execute(socket, DataClassId.Events, Device.Name);
        }

        /// <summary>
        /// Gets data availability.
        /// </summary>
        /// <param name="socket">Socket.</param>
        /// <returns>dataAvailability parameter.</returns>
        protected override bool TryGetDataAvailability(IXnpSocket socket, XnpDateTime from, XnpDateTime to,
            out DataAvailability dataAvailability)
        {
            // No channel list is sent, so the request covers the whole Events class for the given
            // time window.
            var response = GetDataAvailability.Execute(socket, DataClassId.Events,
                ChannelIdFactory.NoChannelList, from, to, Device.Name);
            // Exactly one response entry is expected for the single data class requested. An empty
            // response, or two or more entries, throws instead of reporting no data.
            if (response.Count() != 1)
            {
                throw new InvalidOperationException(global::StringTable.Get(11611));
            }

            var timestamps = response.First().DataAvailability;
            // An empty timestamp list means nothing is available: the method returns false and
            // leaves the out value null, so callers must check the return before using it.
            if (timestamps.Any())
            {
                dataAvailability = new DataAvailability(timestamps, 0);
                return true;

            }
            else
            {
                dataAvailability = null;
                return false;
            }
        }

        /// <summary>
        /// Gets data from device.
        /// </summary>
        /// <param name="socket">Socket.</param>
        /// <param name="timestamps">Timestamps.</param>
        /// <returns>XNP messages.</returns>
        protected override IEnumerable<XnpMessage> GetData(IXnpSocket socket, IEnumerable<XnpDateTime> timestamps)
        {
            // Inside this class the simple name GetData binds to this method, so the service class
            // is reached by its full global path.
            return global::ch.AlraBex.Lantaria.Dms.Xnp.MainService.GetData.GetData.Execute(socket, DataClassId.Events, 0, timestamps, Device.Name);
        }

        #endregion
    }
}
