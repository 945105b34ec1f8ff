/*
 * Counts frequency-line rows by giving the base counter only the fixed row size.
 */
using System.Collections.Generic;

using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.DataRepository.Hd.Dms;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess.FilesAccess.DataFilesReaders.Internal;

class DmsFrequencyLineDataFilesCounter : HdDataCounterFilesReader
{
    /// <summary>
    /// The 26 bytes per row match the size declared in the file definition and the size returned by
    /// the row writer, so the counter agrees with what is on disk.
    /// </summary>
    protected override int RowSize => 26;

    public DmsFrequencyLineDataFilesCounter(IEnumerable<IHdFileMapping> fileMappings, IFilesArchive filesArchive, IFilesLock filesLock, IFileHeaderInformation fileHeaderInformation, IEnumerable<TimeRange> timeRanges, params IDataFilterConstraint[] filterConstraints)
        : base(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints)
    {
    }
}
