/*
 * Counts scalar rows by stepping through files in 22-byte records, using the header handling and
 * filtering it inherits from HdDataCounterFilesReader.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Dms;


internal class DmsScalarDataFilesCounter : HdDataCounterFilesReader
{
    /// <summary>
    /// Must match the 22-byte row in DmsScalarDataFileDefinition and in the scalar writer.
    /// </summary>
    protected override int RowSize => 22;

    public DmsScalarDataFilesCounter(IEnumerable<IHdFileMapping> fileMappings, IFilesArchive filesArchive, IFilesLock filesLock, IFileHeaderInformation fileHeaderInformation, IEnumerable<TimeRange> timeRanges, params IDataFilterConstraint[] filterConstraints)
        : base(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints)
    {
    }
}
