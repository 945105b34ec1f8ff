/*
 * Supplies the factory delegates that the generic builder uses to create scalar file readers and
 * row counters.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Configuration.Dms;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Dms;

internal class DmsScalarDataFilesReaderBuilder : HdDataFilesReaderBuilder<IDmsScalarDataEntity>
{
    /// <summary>
    /// The eighth delegate argument is ignored. The rest pass in order to the
    /// DmsScalarDataFilesReader constructor.
    /// </summary>
    protected override DataFileReaderConstructor ReaderConstructor { get; } =
        (fileMappings, filesArchive, filesLock, fileHeaderInformation, entity, entityCache, timeRanges, _, streamMode, filterConstraints)
            => new DmsScalarDataFilesReader(fileMappings, filesArchive, filesLock, fileHeaderInformation, entity, entityCache, timeRanges, streamMode, filterConstraints);

    /// <summary>
    /// Counting uses DmsScalarDataFilesCounter with the same mappings, archive, lock, header
    /// information, time ranges and filters.
    /// </summary>
    protected override DataFileCounterConstructor CounterConstructor { get; } =
        (fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints)
            => new DmsScalarDataFilesCounter(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints);
}
