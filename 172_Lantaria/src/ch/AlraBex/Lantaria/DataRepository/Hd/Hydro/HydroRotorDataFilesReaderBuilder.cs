/*
 * Supplies the generic data-files reader builder with factories that create the hydro rotor reader
 * and file counter for waveform point entities.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Hydro
{
    internal class HydroRotorDataFilesReaderBuilder : HdDataFilesReaderBuilder<WaveformPointDataEntity>
    {
        /// <summary>
        /// Creates a HydroRotorDataFilesReader and passes it the mappings, archive, lock, header
        /// information, entity, cache group, time ranges, stream mode and filters.
        /// </summary>
        protected override DataFileReaderConstructor ReaderConstructor { get; } = (IEnumerable<IHdFileMapping> fileMappings, IFilesArchive filesArchive, IFilesLock filesLock, IFileHeaderInformation fileHeaderInformation, WaveformPointDataEntity entity, DataEntityCacheGroup entityCache, IEnumerable<TimeRange> timeRanges, bool headerOnly, FileArchiveStreamMode streamMode, IDataFilterConstraint[] filterConstraints) => new HydroRotorDataFilesReader(fileMappings, filesArchive, filesLock, fileHeaderInformation, entity, entityCache, timeRanges, streamMode, filterConstraints);

        /// <summary>
        /// Counting rows is handled by HydroRotorDataFileCounter, which receives the same mappings,
        /// archive, lock, header information, time ranges and filters.
        /// </summary>
        protected override DataFileCounterConstructor CounterConstructor { get; } = (IEnumerable<IHdFileMapping> fileMappings, IFilesArchive filesArchive, IFilesLock filesLock, IFileHeaderInformation fileHeaderInformation, IEnumerable<TimeRange> timeRanges, IDataFilterConstraint[] filterConstraints) => new HydroRotorDataFileCounter(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints);
    }
}
