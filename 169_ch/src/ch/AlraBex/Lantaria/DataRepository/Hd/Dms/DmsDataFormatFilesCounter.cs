/*
 * Counts rows in DMS data files whose records are 85 bytes each. Before counting a file, it checks
 * that the file opens with a header carrying a data format, and it moves the read position past
 * that header. It relies on the counting loop of HdDataCounterFilesReader.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Dms;

internal class DmsDataFormatFilesCounter : HdDataCounterFilesReader
{
    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(DmsDataFormatFilesCounter));

    protected override int RowSize => 85;

    public DmsDataFormatFilesCounter(IEnumerable<IHdFileMapping> fileMappings, IFilesArchive filesArchive, IFilesLock filesLock, IFileHeaderInformation fileHeaderInformation, IEnumerable<TimeRange> timeRanges, params IDataFilterConstraint[] filterConstraints)
        : base(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints)
    {
    }

    /// <summary>
    /// The header is read only when the reader sits at the start of a file, so later calls for the
    /// same file return true at once. The parsed header is discarded, so only whether it can be
    /// read matters.
    /// </summary>
    protected override bool TryReadFileHeader()
    {
        if (IsBeginningOfFile())
        {
            if (!HdDataFileHeaderInformationWithDataFormat.TryReadHeader(CurrentBinaryReader, out _))
            {
                _logger.Error("Unable to read the header of file " + ReaderName + ".");
                return false;
            }
            // Moving past HeaderSizeInBytes keeps later 85-byte row reads aligned on record
            // boundaries.
            PositionInFile += HeaderSizeInBytes;
        }

        return true;
    }
}
