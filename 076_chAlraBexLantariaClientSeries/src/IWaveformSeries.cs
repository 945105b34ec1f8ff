/*
 * Dynamic waveform series with keyphasor indexes, sample count, bandwidth and configuration.
 * GetWaveformXOffset returns an X offset for a dimension type and unit, and also hands back a
 * synchronization index offset.
 */
namespace ch.AlraBex.Lantaria.Client.Series
{
    //-------------------------------------------------------------
    using ch.AlraBex.Lantaria.Client.Series.Interfaces;

    public interface IWaveformSeries : ISeriesWithKeyPhasor, IDynamicDataSeries
    {
        #region Public Properties

        int Samples { get; }

        PhysicalValue Bandwidth { get; }

        WaveformSeriesConfiguration WaveformSeriesConfiguration { get; }

        #endregion

        #region Public Methods

        float GetWaveformXOffset(SeriesDimensionType seriesDimensionType, Unit unit, out float synchronizationIndexOffset);

        #endregion
    }
}
