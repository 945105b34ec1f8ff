/*
 * Supplies the two factory delegates that the generic HdDataFilesReaderBuilder uses to create
 * phasor file readers and row counters.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Configuration.Dms;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Dms;

internal class DmsPhasorDataFilesReaderBuilder : HdDataFilesReaderBuilder<IDmsPhasorDataEntity>
{
    /// <summary>
    /// The eighth delegate argument is ignored. All the others pass in order to the
    /// DmsPhasorDataFilesReader constructor.
    /// </summary>
    protected override DataFileReaderConstructor ReaderConstructor { get; } =
        (fileMappings, filesArchive, filesLock, fileHeaderInformation, entity, entityCache, timeRanges, _, streamMode, filterConstraints)
            => new DmsPhasorDataFilesReader(fileMappings, filesArchive, filesLock, fileHeaderInformation, entity, entityCache, timeRanges, streamMode, filterConstraints);

    /// <summary>
    /// Counting is delegated to DmsSpectrumDataFilesCounter, which receives the same mappings,
    /// archive, lock, header information, time ranges and filters.
    /// </summary>
    protected override DataFileCounterConstructor CounterConstructor { get; } =
        (fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints)
            => new DmsSpectrumDataFilesCounter(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints);
}
