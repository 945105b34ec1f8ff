using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Dms;
using ch.AlraBex.Lantaria.DataRepository.Hd.Dms;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Dms;

/// <summary>
/// Builder of data files readers for Dms Vector data (binary).
/// </summary>
internal class DmsVectorDataFilesReaderBuilder : HdDataFilesReaderBuilder<IDmsVectorDataEntity>
{
    /// <inheritdoc />
    protected override DataFileReaderConstructor ReaderConstructor { get; } = (fileMappings, filesArchive, filesLock, fileHeaderInformation, entity, entityCache, timeRanges, headerOnly, streamMode, filterConstraints) =>
        new DmsVectorDataFilesReader(fileMappings, filesArchive, filesLock, fileHeaderInformation, entity, entityCache, timeRanges, streamMode, filterConstraints);

    /// <inheritdoc />
    protected override DataFileCounterConstructor CounterConstructor { get; } = (fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints) =>
        new DmsDataCounterFilesReader(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints);
}
