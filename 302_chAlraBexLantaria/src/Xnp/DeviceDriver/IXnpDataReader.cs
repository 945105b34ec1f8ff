/*
 * Specifies a disposable data reader that picks channels, reports which data is available in a
 * time window, and fetches timestamped items. Availability is asked for either by explicit
 * channels or according to the configuration. GetData takes DataAvailability values of that kind
 * and applies a device-to-server time offset.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;

namespace ch.AlraBex.Lantaria.Xnp.DeviceDriver
{
    public interface IXnpDataReader : IXnpReader<IDataEntityController>, IDisposable
    {
        IEnumerable<ILantariaDataItem> GetUsedData();

        IEnumerable<byte> GetChannelsAccordingToConfiguration(bool allData);

        IEnumerable<Tuple<DataAvailability, IEnumerable<IDataEntity>>> GetDataAvailability(XnpDateTime from,
            XnpDateTime to, IEnumerable<byte> channels);

        IEnumerable<Tuple<DataAvailability, IEnumerable<IDataEntity>>> GetDataAvailabilityAccordingToConfiguration(
            bool allData, XnpDateTime from, XnpDateTime to);

        IEnumerable<Tuple<XnpDateTime, ILantariaDataItem>> GetData(bool allData, TimeSpan deviceToServerConversionOffset,
            params DataAvailability[] dataAvailability);

        IEnumerable<ILantariaDataItem> GetUsedDataAccordingToItsAvailability();
    }
}
