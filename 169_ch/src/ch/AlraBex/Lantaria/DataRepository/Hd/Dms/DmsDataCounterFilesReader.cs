using System.Collections.Generic;
using ch.AlraBex.Lantaria.DataRepository.Hd.Dms;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Dms;

/// <summary>
/// Range and count extractor to obtain native data count.
/// </summary>
internal class DmsDataCounterFilesReader : HdDataCounterFilesReader
{
    /// <inheritdoc />
    protected override int RowSize => 26;

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="fileMappings">List of files mapping that must be used to read and provide data.</param>
    /// <param name="filesArchive">File archive.</param>
    /// <param name="filesLock">File lock.</param>
    /// <param name="fileHeaderInformation">File header information.</param>
    /// <param name="timeRanges">Time ranges to consider while reading data. If <see langword="null"/> or empty, all data will be red.</param>
    /// <param name="filterConstraints">Constraints to filter around data.</param>
    public DmsDataCounterFilesReader(IEnumerable<IHdFileMapping> fileMappings, IFilesArchive filesArchive, IFilesLock filesLock, IFileHeaderInformation fileHeaderInformation, IEnumerable<TimeRange> timeRanges, params IDataFilterConstraint[] filterConstraints) : base(
        fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints)
    {
    }
}
