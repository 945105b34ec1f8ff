using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;
using XnpDataAvailability = ch.AlraBex.Lantaria.Xnp.DeviceDriver.DataAvailability;

namespace ch.AlraBex.Lantaria.Xmc.Driver
{
    public abstract partial class DataReader
    {
        IEnumerable<ILantariaDataItem> IXnpDataReader.GetUsedData()
        {
            return GetUsedData();
        }

        IEnumerable<byte> IXnpDataReader.GetChannelsAccordingToConfiguration(bool allData)
        {
            return GetChannels(allData);
        }

        IEnumerable<Tuple<XnpDataAvailability, IEnumerable<IDataEntity>>> IXnpDataReader.GetDataAvailability(XnpDateTime from, XnpDateTime to, IEnumerable<byte> channels)
        {
            return GetDataAvailability(from.Time, to.Time, channels).Select(a => Tuple.Create(ToXnp(a.Item1), a.Item2)).ToList();
        }

        IEnumerable<Tuple<XnpDataAvailability, IEnumerable<IDataEntity>>> IXnpDataReader.GetDataAvailabilityAccordingToConfiguration(bool allData, XnpDateTime from, XnpDateTime to)
        {
            return GetDataAvailability(allData, from.Time, to.Time).Select(a => Tuple.Create(ToXnp(a.Item1), a.Item2)).ToList();
        }

        IEnumerable<Tuple<XnpDateTime, ILantariaDataItem>> IXnpDataReader.GetData(bool allData, TimeSpan deviceToServerConversionOffset, params XnpDataAvailability[] dataAvailability)
        {
            var availabilities = dataAvailability.Select(a => new DataAvailability(a.Timestamps.Select(t => t.Time).ToList(), a.ChannelId)).ToArray();
            return GetData(allData, deviceToServerConversionOffset, false, availabilities).Select(d => Tuple.Create(new XnpDateTime(d.Item1), (ILantariaDataItem)d.Item2)).ToList();
        }

        IEnumerable<ILantariaDataItem> IXnpDataReader.GetUsedDataAccordingToItsAvailability()
        {
            return GetUsedData();
        }

        private static XnpDataAvailability ToXnp(DataAvailability dataAvailability)
        {
            return new XnpDataAvailability(dataAvailability.Timestamps.Select(t => new XnpDateTime(t)).ToList(), dataAvailability.ChannelId);
        }
    }
}
