/*
 * A reader of data entity controllers whose GetNextDirectData returns the next batch of waveform
 * items.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;

namespace ch.AlraBex.Lantaria.Xnp.DeviceDriver
{
    public interface IXnpDirectDataReader : IXnpReader<IDataEntityController>
    {
        IEnumerable<ILantariaWaveformDataItem> GetNextDirectData();
    }
}
