/*
 * Counts rows in vector data files by reusing HdDataCounterFilesReader and supplying only the row
 * size. File mappings, archive, lock, header information, time ranges and filters go straight to
 * the base class.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.DataRepository.Hd.Generic;

namespace ch.AlraBex.Lantaria.DataRepository.Hd;

/// <summary>
/// Manage count of <see cref="GenericVectorDataFileDefinition"/> files located in the database folder.
/// </summary>
internal class GenericDynamicDataFileCounter : HdDataCounterFilesReader
{
    public GenericDynamicDataFileCounter(
        IEnumerable<IHdFileMapping> fileMappings,
        IFilesArchive filesArchive,
        IFilesLock filesLock,
        IFileHeaderInformation fileHeaderInformation,
        IEnumerable<TimeRange> timeRanges,
        params IDataFilterConstraint[] filterConstraints
    )
        : base(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints) { }

    /// <summary>
    /// This is the 26-byte vector row size, not GenericDynamicDataFileRowParser.RowSize (18).
    /// </summary>
    protected override int RowSize => GenericVectorDataFileRowParser.RowSize;
}
