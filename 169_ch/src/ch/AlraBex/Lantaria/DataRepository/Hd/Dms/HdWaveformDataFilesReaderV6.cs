using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.DataRepository.Hd;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Dms;

/// <summary>
/// We can assume that new data is always appended at the end of the fixed size row file index so there is no need to start over an entire new reader if the file is flagged as still under recording
/// </summary>
internal class HdWaveformDataFilesReaderV6 : HdWaveformDataFilesReaderBase
{
    /// <summary>
    /// RowSize is taken from the version 6 entry, so that entry must exist in VersionInfos or type
    /// initialization fails.
    /// </summary>
    protected override int RowSize { get; } = DmsWaveformDataFileDefinition.FileDefinition.VersionInfos[_version].RowSize;

    /// <summary>
    /// Only selects the RowSize entry; this reader never checks the version stored in the file.
    /// </summary>
    private static readonly Version _version = new Version(6, 0);

    /// <inheritdoc />
    public HdWaveformDataFilesReaderV6(
        IEnumerable<IHdFileMapping> fileMappings,
        IFilesArchive filesArchive,
        IFilesLock filesLock,
        IFileHeaderInformation fileHeaderInformation,
        IEnumerable<TimeRange> timeRanges,
        params IDataFilterConstraint[] filterConstraints)
    : base(
        fileMappings,
        filesArchive,
        filesLock,
        fileHeaderInformation,
        timeRanges,
        filterConstraints)
    { }
}
