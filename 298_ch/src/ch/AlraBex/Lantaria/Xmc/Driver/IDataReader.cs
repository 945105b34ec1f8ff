using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Data.Xmc;
using ch.AlraBex.Lantaria.Xmc.Xnp.V2;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;

namespace ch.AlraBex.Lantaria.Xmc.Driver
{
    public interface IDataReader : IXnpReader<IDataEntityController>, IXnpDataReader
    {
        Xmc16DataClassId DataClassId { get; }

        IEnumerable<byte> GetChannels(bool allData);

        IEnumerable<Tuple<DateTime, XmcDataItem>> GetData(bool allData, TimeSpan deviceToServerConversionOffset, bool logDriverMissedDataInWarning, params DataAvailability[] dataAvailability);

        IEnumerable<Tuple<DataAvailability, IEnumerable<IDataEntity>>> GetDataAvailability(DateTime from, DateTime to, IEnumerable<byte> channels);

        IEnumerable<Tuple<DataAvailability, IEnumerable<IDataEntity>>> GetDataAvailability(bool allData, DateTime from, DateTime to);

        IEnumerable<XmcDataItem> GetUsedData();
    }
}
