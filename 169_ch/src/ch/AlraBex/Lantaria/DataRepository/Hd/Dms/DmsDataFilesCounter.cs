using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Dms
{
/// <summary>
/// Counts stored rows using only the fixed row size, without parsing them.
/// </summary>
internal class DmsCartesianPairDataFilesCounter : HdDataCounterFilesReader
{
    public DmsCartesianPairDataFilesCounter(IEnumerable<IHdFileMapping> fileMappings,
        IFilesArchive filesArchive,
        IFilesLock filesLock,
        IFileHeaderInformation fileHeaderInformation,
        IEnumerable<TimeRange> timeRanges,
        params IDataFilterConstraint[] filterConstraints)
        : base(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints)
    {
    }

    protected override int RowSize => DmsCartesianPairDataFile.RowSize;
}

/// <summary>
/// 34 must match the row size in DmsFilteredOrbitDataFileDefinition and
/// DmsFilteredOrbitDataFileRowWriter.
/// </summary>
internal class DmsFilteredOrbitDataFilesCounter : HdDataCounterFilesReader
{
    public DmsFilteredOrbitDataFilesCounter(IEnumerable<IHdFileMapping> fileMappings,
        IFilesArchive filesArchive,
        IFilesLock filesLock,
        IFileHeaderInformation fileHeaderInformation,
        IEnumerable<TimeRange> timeRanges,
        params IDataFilterConstraint[] filterConstraints)
        : base(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints)
    {
    }

    protected override int RowSize => 34;
}
}
