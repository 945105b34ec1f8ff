/*
 * Describes unfiltered orbit data over two channels, exposing one waveform each for X and Y rather
 * than vectors.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml;

namespace ch.AlraBex.Lantaria.Configuration
{
    public interface IUnfilteredOrbitDataEntity : IOrbitDataEntity , IDualChannelDataEntity
    {
        IWaveformDataEntity XWaveform { get; }

        IWaveformDataEntity YWaveform { get; }
    }
}
