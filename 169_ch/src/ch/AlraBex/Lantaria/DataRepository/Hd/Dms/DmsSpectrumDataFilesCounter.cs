using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Dms;

internal class DmsSpectrumDataFilesCounter : HdDataCounterFilesReader
{
    /// <summary>
    ///     Initializes a new instance of the
    ///     <see cref="DmsSpectrumDataFilesCounter" /> class.
    /// </summary>
    /// <param name="fileMappings">The file mappings.</param>
    /// <param name="filesArchive">The files archive.</param>
    /// <param name="filesLock">The files lock.</param>
    /// <param name="fileHeaderInformation">The file header information.</param>
    /// <param name="timeRanges">The time ranges.</param>
    /// <param name="filterConstraints">The filter constraints.</param>
    public DmsSpectrumDataFilesCounter(
        IEnumerable<IHdFileMapping> fileMappings,
        IFilesArchive filesArchive,
        IFilesLock filesLock,
        IFileHeaderInformation fileHeaderInformation,
        IEnumerable<TimeRange> timeRanges,
        params IDataFilterConstraint[] filterConstraints)
        : base(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints) { }

    /// <summary>
    /// Fixed row size in bytes used to count rows in the spectrum files. It must match the layout
    /// actually written.
    /// </summary>
    protected override int RowSize => 30;
}
