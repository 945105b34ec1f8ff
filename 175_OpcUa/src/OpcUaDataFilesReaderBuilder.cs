/*
 * Supplies the two factory delegates the HD reader builder needs for OPC UA scalar entities. One
 * creates the full OpcUaDataFilesReader, which yields data items for an entity. The other creates
 * the OpcUaDataCounterFilesReader, which needs no entity or cache.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Configuration.OpcUa;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hd.OpcUa;


internal class OpcUaDataFilesReaderBuilder : HdDataFilesReaderBuilder<OpcUaScalarDataEntity>
{
    /// <summary>
    /// The headerOnly argument is accepted to fit the delegate signature but is not passed on. The
    /// reader gets the entity, cache group, time ranges, stream mode and filters.
    /// </summary>
    protected override DataFileReaderConstructor ReaderConstructor { get; } =
             (
                 fileMappings,
                 filesArchive,
                 filesLock,
                 fileHeaderInformation,
                 entity,
                 entityCache,
                 timeRanges,
                 headerOnly,
                 streamMode,
                 filterConstraints
             ) => new OpcUaDataFilesReader(fileMappings,
                     filesArchive,
                     filesLock,
                     fileHeaderInformation,
                     entity,
                     dataEntityCacheGroup: entityCache,
                     timeRanges: timeRanges,
                     streamMode: streamMode,
                     filterConstraints: filterConstraints);

    /// <summary>
    /// The counter gets only file access, header information, time ranges and filters, with no
    /// entity, cache or stream mode.
    /// </summary>
    protected override DataFileCounterConstructor CounterConstructor { get; } =
    (
        fileMappings,
        filesArchive,
        filesLock,
        fileHeaderInformation,
        timeRanges,
        filterConstraints
    ) => new OpcUaDataCounterFilesReader(fileMappings,
            filesArchive,
            filesLock,
            fileHeaderInformation,
            timeRanges,
            filterConstraints);
}
