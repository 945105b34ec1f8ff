/*
 * Counts rows in cartesian-pair data files, for the given time ranges and filter constraints. All
 * of the counting is inherited; this type only supplies the row layout of the cartesian-pair
 * format.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Xmx;

internal class HdRepositoryXmxCartesianPairDataCounterFileReader : HdDataCounterFilesReader
{
    /// <summary>
    /// One row is the static row plus two floats, so 8 bytes longer than XmxStaticDataFile.RowSize.
    /// </summary>
    protected override int RowSize => XmxCartesianPairDataFile.RowSize;

    public HdRepositoryXmxCartesianPairDataCounterFileReader(IEnumerable<IHdFileMapping> fileMappings, IFilesArchive filesArchive, IFilesLock filesLock,
        IFileHeaderInformation fileHeaderInformation, IEnumerable<TimeRange> timeRanges, params IDataFilterConstraint[] filterConstraints)
        : base(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints)
    { }
}
