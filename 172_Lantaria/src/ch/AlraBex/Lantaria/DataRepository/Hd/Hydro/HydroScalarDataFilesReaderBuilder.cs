using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Configuration.Hydro;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.Data.Hydro;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Hydro;
/// <summary>
/// Build <see cref="HydroScalarDataFilesReader"/>.
/// </summary>
internal class HydroScalarDataFilesReaderBuilder : HdDataFilesReaderBuilder<HydroScalarDataEntity>
{
    /// <summary>
    /// Get the default file reader constructor.
    /// </summary>
    protected override DataFileReaderConstructor ReaderConstructor { get; } = (fileMappings, filesArchive, filesLock,
        fileHeaderInformation, entity, entityCache, timeRanges, headerOnly, streamMode, filterConstraints) => new HydroScalarDataFilesReader(fileMappings, filesArchive,
        filesLock, fileHeaderInformation, entity, entityCache, timeRanges, streamMode, filterConstraints);

    /// <summary>
    /// Get the default file counter constructor.
    /// </summary>
    protected override DataFileCounterConstructor CounterConstructor { get; } = (
        fileMappings, filesArchive, filesLock,
        fileHeaderInformation, timeRanges, filterConstraints) => new HydroHdDataCounterFilesReader(fileMappings,
        filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints);
}
