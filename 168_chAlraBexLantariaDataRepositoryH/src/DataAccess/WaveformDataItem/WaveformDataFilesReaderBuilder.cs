/*
 * Supplies the generic HD reader builder with factories for waveform readers and waveform
 * counters, so waveform data files are read and counted with the waveform row layout.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Demodulation.Configuration;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Demodulation.DataAccess.WaveformDataItem
{
    internal class WaveformDataFilesReaderBuilder : HdDataFilesReaderBuilder<IDemodulationWaveformDataEntity>
    {
        #region Overriden Fields

        /// <summary>
        /// Each call creates a new reader, passing every argument through unchanged.
        /// </summary>
        protected override DataFileReaderConstructor ReaderConstructor { get; } = (fileMappings, filesArchive, filesLock, fileHeaderInformation, entity, entityCache, timeRanges, headerOnly, streamMode, filterConstraints) =>
        {
            return new WaveformDataFilesReader(fileMappings, filesArchive, filesLock, fileHeaderInformation, entity, entityCache, timeRanges, headerOnly, streamMode, filterConstraints);
        };

        /// <summary>
        /// The counter receives no data entity, cache or header-only flag. It gets only the
        /// mappings, archive, lock, header information, time ranges and filters.
        /// </summary>
        protected override DataFileCounterConstructor CounterConstructor { get; } = (fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints) =>
        {
            return new WaveformDataCounterFilesReader(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints);
        };

        #endregion
    }
}
