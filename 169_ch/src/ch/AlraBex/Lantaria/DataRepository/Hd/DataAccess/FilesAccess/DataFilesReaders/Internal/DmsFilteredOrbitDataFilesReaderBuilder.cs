/*
 * Supplies the generic HD reader builder with two factories for filtered-orbit data, one that
 * builds a full reader and one that builds a counter, each given the same file mappings, archive,
 * lock and header information.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.DataRepository.Hd.Dms;
using ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess.FilesAccess.DataFilesReaders;
using ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess.FilesAccess.FileHeader;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess.FilesAccess.DataFilesReaders.Internal;

class DmsFilteredOrbitDataFilesReaderBuilder : HdDataFilesReaderBuilder<IDmsFilteredOrbitDataEntity>
{
    /// <summary>
    /// The reader factory passes every argument on, headerOnly included, to the filtered-orbit
    /// reader, and as a static lambda it captures no instance state.
    /// </summary>
    protected override DataFileReaderConstructor ReaderConstructor { get; } = static (fileMappings, filesArchive, filesLock, fileHeaderInformation, entity, entityCache, timeRanges, headerOnly, streamMode, filterConstraints) =>
    {
        return new DmsFilteredOrbitDataFilesReader(fileMappings, filesArchive, filesLock, fileHeaderInformation, entity, entityCache, timeRanges, headerOnly, streamMode, filterConstraints);
    };

    /// <summary>
    /// The counter factory gets no entity, cache or stream mode, only what it needs to count rows
    /// in the time ranges under the filter constraints.
    /// </summary>
    protected override DataFileCounterConstructor CounterConstructor { get; } = static (fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints) =>
    {
        return new DmsFilteredOrbitDataFilesCounter(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints);
    };
}
