/*
 * Counts rows in orbit data files by giving the base counter reader the orbit row size. File
 * access, locking, time ranges and filter constraints are handled by the base class, which
 * receives every constructor argument unchanged.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.DataRepository.Hd;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Generic;

/// <summary>
/// <para>This file reader used for Hd file type : <b>Orbit</b></para>
/// </summary>
internal class GenericFilteredOrbitDataCounterFilesReader : HdDataCounterFilesReader
{
    /// <inheritdoc />
    protected override int RowSize => GenericFilteredOrbitDataFile.RowSize;

    public GenericFilteredOrbitDataCounterFilesReader(IEnumerable<IHdFileMapping> fileMappings, IFilesArchive filesArchive, IFilesLock? filesLock,
        IFileHeaderInformation fileHeaderInformation, IEnumerable<TimeRange>? timeRanges,
        params IDataFilterConstraint[] filterConstraints) : base(fileMappings, filesArchive, filesLock,
        fileHeaderInformation, timeRanges, filterConstraints) { }
}
