using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess.FilesAccess.DataFilesReaders.Internal;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Dms;

/// <inheritdoc />
/// <summary>
///     Built data files readers for dms.
/// </summary>
internal class DmsFullSpectrumDataFilesReaderBuilder : HdDataFilesReaderBuilder<IDmsFullSpectrumDataEntity>
{
    /// <summary>Gets the file reader constructor.</summary>
    /// <value>The file reader constructor.</value>
    protected override DataFileReaderConstructor ReaderConstructor { get; } = (
         fileMappings,
         filesArchive,
         filesLock,
         fileHeaderInformation,
         entity,
         entityCache,
         timeRanges,
         headerOnly,
         streamMode,
         filterConstraints)
        => new DmsFullSpectrumDataFileReader(
            fileMappings,
            filesArchive,
            filesLock,
            fileHeaderInformation,
            entity,
            entityCache,
            timeRanges,
            headerOnly,
            streamMode,
            filterConstraints);

    /// <summary>Gets the file counter constructor.</summary>
    /// <value>The file counter constructor.</value>
    protected override DataFileCounterConstructor CounterConstructor { get; } = (
         fileMappings,
         filesArchive,
         filesLock,
         fileHeaderInformation,
         timeRanges,
         filterConstraints)
        => new DmsFullSpectrumDataFilesCounter(
            fileMappings,
            filesArchive,
            filesLock,
            fileHeaderInformation,
            timeRanges,
            filterConstraints);
}
