using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Dms
{
/// <summary>
/// Supplies the constructors the base builder uses to create readers and counters for cartesian
/// pair files.
/// </summary>
internal class DmsCartesianPairDataFilesReaderBuilder : HdDataFilesReaderBuilder<DmsXtranCartesianPairDataEntity>
{
    /// <summary>
    /// The discarded argument is the header-only flag, which the static reader does not take.
    /// </summary>
    protected override DataFileReaderConstructor ReaderConstructor { get; } =
        (fileMappings, filesArchive, filesLock, fileHeaderInformation, entity, entityCache, timeRanges, _,
            streamMode, filterConstraints) =>
            new DmsCartesianPairDataFilesReader(fileMappings, filesArchive, filesLock, fileHeaderInformation,
                entity, entityCache, timeRanges, streamMode, filterConstraints);

    protected override DataFileCounterConstructor CounterConstructor { get; } =
        (fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints) =>
            new DmsCartesianPairDataFilesCounter(fileMappings, filesArchive, filesLock, fileHeaderInformation,
                timeRanges, filterConstraints);
}
}
