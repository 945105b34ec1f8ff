/*
 * Reads principal-mode extracted data from one device over an XNP socket, sending each
 * main-service request with that data class and the device name. The packet description and the
 * data come from one request each. Availability between two times is reduced to the timestamps of
 * the single response entry and reported only when that list is non-empty. The per-device
 * items-written counter is created in the constructor and disposed after the base.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Dms.Xnp.MainService.GetData;
using ch.AlraBex.Lantaria.Dms.Xnp.MainService.GetDataAvailability;
using ch.AlraBex.Lantaria.Dms.Xnp.MainService.GetPacketDescription;
using ch.AlraBex.Lantaria.Dms.Xnp.Xtran.MainService;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;
using ch.AlraBex.Lantaria.Xnp.V2;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Dms.Driver
{
    /// <summary>
    /// Extracted data rader class.
    /// </summary>
    internal class ExtractedDataReader : XnpExtractedDataReader
    {
        #region Public members

        public override string Name
        {
            get { return global::StringTable.Get(11707); }
        }

        public override DataClassId DataClassId
        {
            get { return DataClassId.PrincipalModeExtractedData; }
        }

        #endregion
        #region Protected members

        protected override IPerformanceCounter DataItemsWrittenPerSecondPerformanceCounter { get; }

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="device">Device.</param>
        /// <param name="dataRate">Data rate.</param>
        /// <param name="dataParser">Data parser.</param>
        public ExtractedDataReader(IDevice device, TimeSpan dataRate, IXnpExtractedDataParser dataParser)
            : base(device, dataRate, dataParser)
        {
            // The counter instance name is the shared pattern formatted with the device name, so
            // each device's reader has its own instance.
            DataItemsWrittenPerSecondPerformanceCounter = PerformanceCounters.CounterCreator.CreateCounterInstance(global::StringTable.Get(11713),
                string.Format(Lantaria.Dms.Driver.PerformanceCounters.CounterInstanceNamePattern, device.Name));
        }

        /// <summary>
        /// Disposes the instance and its associated resources.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            // The null-conditional skips disposal when no counter was created.
            DataItemsWrittenPerSecondPerformanceCounter?.Dispose();
        }

        /// <summary>
        /// Gets data packet description.
        /// </summary>
        /// <param name="socket">Socket.</param>
        /// <returns>String description.</returns>
        protected override string GetDataPacketDescription(IXnpSocket socket)
        {
            return GetPacketDescription.Execute(socket, DataClassId.PrincipalModeExtractedData, Device.Name);
        }

        /// <summary>
        /// Gets data availability.
        /// </summary>
        /// <param name="socket">Socket.</param>
        /// <returns>dataAvailability parameter.</returns>
        protected override bool TryGetDataAvailability(IXnpSocket socket, XnpDateTime from, XnpDateTime to, out DataAvailability dataAvailability)
        {
            var response = ch.AlraBex.Lantaria.Dms.Xnp.MainService.GetDataAvailability.GetDataAvailability.Execute(socket, DataClassId.PrincipalModeExtractedData,
                ChannelIdFactory.NoChannelList, from, to, Device.Name);
            // Any response count other than exactly one throws. An empty response is therefore an
            // error, not an absence of data.
            if (response.Count() != 1)
            {
                throw new InvalidOperationException(global::StringTable.Get(11751));
            }

            var timestamps = response.First().DataAvailability;
            // If the single entry holds no timestamps, the method returns false with a null out
            // value, and callers must not use it.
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
            // The full global path is needed because GetData alone refers to this override inside
            // the class.
            return global::ch.AlraBex.Lantaria.Dms.Xnp.MainService.GetData.GetData.Execute(socket, DataClassId.PrincipalModeExtractedData, 0, timestamps, Device.Name);
        }

        #endregion
    }
}
