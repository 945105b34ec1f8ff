using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

namespace ch.AlraBex.Lantaria.Xnp.DeviceDriver
{
    /// <summary>
    /// Reads the data of the spectrum entity associated with full spectrum entity (and thus avoids to re-obtain them through XNP).
    /// </summary>
    public abstract class XnpFullSpectrumDataReader : XnpDualDynamicDataReader<IFullSpectrumDataEntity, ILantariaSpectrumDataItem, ISpectrumDataEntity, ILantariaSpectrumDataItem>
    {
        protected XnpFullSpectrumDataReader(IDevice device, IXnpBufferedDataReader<ILantariaSpectrumDataItem> spectrumDataReader, TimeSpan dataRate)
            : base(device, spectrumDataReader, dataRate)
        {
        }
    }
}
