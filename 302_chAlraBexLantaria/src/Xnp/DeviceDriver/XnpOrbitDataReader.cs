/*
 * Fixes the type arguments of the dual dynamic data reader to orbit entities and orbit items, with
 * waveform entities and waveform items as the second pair, and adds no behaviour of its own. Its
 * constructor passes the device, the buffered waveform reader and the data rate unchanged to
 * XnpDualDynamicDataReader.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration;

namespace ch.AlraBex.Lantaria.Xnp.DeviceDriver
{
    public abstract class XnpOrbitDataReader : XnpDualDynamicDataReader<IUnfilteredOrbitDataEntity, ILantariaOrbitDataItem,
        IWaveformDataEntity, ILantariaWaveformDataItem>
    {
        protected XnpOrbitDataReader(IDevice device, IXnpBufferedDataReader<ILantariaWaveformDataItem> waveformDataReader,
            System.TimeSpan dataRate)
            : base(device, waveformDataReader, dataRate)
        {
        }
    }
}
