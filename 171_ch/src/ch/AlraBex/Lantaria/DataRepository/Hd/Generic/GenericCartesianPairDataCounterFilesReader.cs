/*
 * Counts rows in Cartesian pair data files by giving the base counter reader the Cartesian row
 * size. File access, locking, time ranges and filter constraints are handled by the base class,
 * which receives every constructor argument unchanged.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.DataRepository.Hd;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Generic;

/// <summary>
/// <para>This file reader used for Hd file type : <b>Cartesian</b></para>
/// </summary>
internal class GenericCartesianPairDataCounterFilesReader : HdDataCounterFilesReader
{
    /// <inheritdoc />
    protected override int RowSize => GenericCartesianPairDataFile.RowSize;

    public GenericCartesianPairDataCounterFilesReader(IEnumerable<IHdFileMapping> fileMappings, IFilesArchive filesArchive, IFilesLock? filesLock,
        IFileHeaderInformation fileHeaderInformation, IEnumerable<TimeRange>? timeRanges,
        params IDataFilterConstraint[] filterConstraints) : base(fileMappings, filesArchive, filesLock,
        fileHeaderInformation, timeRanges, filterConstraints) { }
}
