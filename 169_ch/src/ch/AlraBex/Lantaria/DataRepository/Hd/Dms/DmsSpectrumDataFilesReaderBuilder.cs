/*
 * Gives the generic HD files-reader builder two factories for spectrum data. One creates a
 * DmsSpectrumDataFileReader, and the other creates a DmsDataFormatFilesCounter.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.DataRepository.Dms;
using ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess.FilesAccess;
using ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess.FilesAccess.FileHeader;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Dms
{
    internal class DmsSpectrumDataFilesReaderBuilder : HdDataFilesReaderBuilder<IDmsSpectrumDataEntity>
    {
        /// <summary>
        /// Passes every argument through unchanged, including headerOnly, which decides whether the
        /// reader loads waveforms.
        /// </summary>
        protected override DataFileReaderConstructor ReaderConstructor { get; } = (fileMappings, filesArchive, filesLock, fileHeaderInformation, entity, entityCache, timeRanges, headerOnly, streamMode, filterConstraints) => { return new DmsSpectrumDataFileReader(fileMappings, filesArchive, filesLock, fileHeaderInformation, entity, entityCache, timeRanges, headerOnly, streamMode, filterConstraints); };
        /// <summary>
        /// The counter gets no entity, cache, header-only flag or stream mode; it receives only the
        /// mappings, archive, lock, header information, time ranges and filters.
        /// </summary>
        protected override DataFileCounterConstructor CounterConstructor { get; } = (fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints) => { return new DmsDataFormatFilesCounter(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints); };
    }
}
