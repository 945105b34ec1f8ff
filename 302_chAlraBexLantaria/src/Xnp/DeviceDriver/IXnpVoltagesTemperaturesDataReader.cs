/*
 * A reader of data entity controllers whose GetData returns data items and hands back their
 * timestamp as an out parameter.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;

namespace ch.AlraBex.Lantaria.Xnp.DeviceDriver
{
    public interface IXnpVoltagesTemperaturesDataReader : IXnpReader<IDataEntityController>
    {
        IEnumerable<ILantariaDataItem> GetData(out DateTime timeStamp);
    }
}
