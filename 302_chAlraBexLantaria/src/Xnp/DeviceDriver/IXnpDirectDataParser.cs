/*
 * A parser for direct waveform data that keeps waveform entities keyed by uint. It builds one
 * waveform item from several section collections, using a device-to-server offset and optional
 * tacho timestamps.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;

namespace ch.AlraBex.Lantaria.Xnp.DeviceDriver
{
    public interface IXnpDirectDataParser : IXnpDataParser
    {
        Dictionary<uint, IDirectWaveformDataEntity> EntityReferences { get; }

        ILantariaWaveformDataItem CreateItem(IEnumerable<XnpSectionCollection> sectionCollections,
            System.TimeSpan deviceToServerConversionOffset, List<System.DateTime> tachoTimestamps = null);
    }
}
