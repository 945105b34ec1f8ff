/*
 * Reads diagnostic events files through HdEventsFileReader, which takes the mappings, archive,
 * lock, time ranges, event selection and constraints; this class adds only the row size and a
 * per-row step that keeps every row.
 */
using System.Collections.Generic;
using System.IO;

using ch.AlraBex.Lantaria.Common.Configuration.Filters.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Range;

namespace ch.AlraBex.Lantaria.DataRepository.Hd;

internal class HdDiagnosticEventsFilesReader : HdEventsFileReader
{
    #region Private fields

    /// <summary>
    /// Remaining bytes of a row once its first 48 have been consumed; FilterAndGoToEndOfRow relies
    /// on the reader standing exactly 48 bytes into the row.
    /// </summary>
    private static readonly long _numberOfReadBytes = HdDiagnosticEventsFileRowReader.RowSize - 48;

    #endregion

    #region Constructors

    public HdDiagnosticEventsFilesReader(IEnumerable<IHdFileMapping> fileMappings, IFilesLock filesLock, IFilesArchive filesArchive, IEnumerable<TimeRange> timeRanges,
        IEnumerable<ILantariaEventEntityIdentifier> eventsToRetrieve, params IEventFilterConstraint[] filterConstraints)
        : base(fileMappings, filesArchive, filesLock, timeRanges, eventsToRetrieve, filterConstraints)
    {
    }

    #endregion

    #region Protected methods

    protected override int RowSize => HdDiagnosticEventsFileRowReader.RowSize;

    /// <summary>
    /// Always returns true, so no row is rejected here; PositionInFile grows by the same amount as
    /// the seek so it stays equal to the stream position.
    /// </summary>
    protected override bool FilterAndGoToEndOfRow()
    {
        CurrentBinaryReader.BaseStream.Seek(_numberOfReadBytes, SeekOrigin.Current);
        PositionInFile += _numberOfReadBytes;

        return true;
    }

    #endregion
}
