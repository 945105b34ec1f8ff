/*
 * Plugs the cartesian-pair reader and counter reader into the generic file-reader builder. It does
 * this through two construction delegates that the builder calls when it needs a reader.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;

internal class HdRepositoryXmxCartesianPairDataFileReaderBuilder : HdDataFilesReaderBuilder<XmxShaftCenterlineDataEntity>
{
    /// <summary>
    /// The eighth delegate argument is discarded. All other arguments are forwarded unchanged to
    /// the reader's constructor.
    /// </summary>
    protected override DataFileReaderConstructor ReaderConstructor { get; } =
        (fileMappings, filesArchive, filesLock, fileHeaderInformation, entity, entityCache, timeRanges, _, streamMode, filterConstraints) =>
        new HdRepositoryXmxCartesianPairDataFileReader(fileMappings, filesArchive, filesLock, fileHeaderInformation,
            entity, entityCache, timeRanges, streamMode, filterConstraints);

    protected override DataFileCounterConstructor CounterConstructor { get; } =
        (fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints) =>
        new HdRepositoryXmxCartesianPairDataCounterFileReader(fileMappings, filesArchive, filesLock, fileHeaderInformation,
                timeRanges, filterConstraints);

}
