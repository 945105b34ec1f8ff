using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Configuration.Dms
{
    /// <summary>
    /// Interface for the DMS waveform data entity
    /// </summary>
    public interface IDmsWaveformDataEntity : IWaveformDataEntity
    {
        /// <summary>
        /// Gets the sampling settings
        /// </summary>
        DmsSamplingSettings Sampling { get; }
    }
}
