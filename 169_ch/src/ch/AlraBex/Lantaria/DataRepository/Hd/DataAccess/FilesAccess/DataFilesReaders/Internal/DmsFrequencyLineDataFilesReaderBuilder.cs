/*
 * Supplies the generic builder with factories for frequency-line readers and counters.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess.FilesAccess.DataFilesReaders;
using ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess.FilesAccess.FileHeader;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess.FilesAccess.DataFilesReaders.Internal;

class DmsFrequencyLineDataFilesReaderBuilder : HdDataFilesReaderBuilder<IDmsFrequencyLineDataEntity>
{
    /// <summary>
    /// headerOnly is taken to fit the delegate signature but is not passed on, because the
    /// frequency-line reader's constructor has no such parameter.
    /// </summary>
    protected override DataFileReaderConstructor ReaderConstructor { get; } = static (fileMappings, filesArchive, filesLock, fileHeaderInformation, entity, entityCache, timeRanges, headerOnly, streamMode, filterConstraints) =>
    {
        return new DmsFrequencyLineDataFilesReader(fileMappings, filesArchive, filesLock, fileHeaderInformation, entity, entityCache, timeRanges, streamMode, filterConstraints);
    };

    /// <summary>
    /// The counter needs neither entity nor cache; it sees only the mappings, header information,
    /// time ranges and filter constraints.
    /// </summary>
    protected override DataFileCounterConstructor CounterConstructor { get; } = static (fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints) =>
    {
        return new DmsFrequencyLineDataFilesCounter(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints);
    };
}
