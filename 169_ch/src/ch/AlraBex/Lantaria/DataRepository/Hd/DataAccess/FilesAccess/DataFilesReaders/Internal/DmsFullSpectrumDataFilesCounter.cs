/*
 * Counts full-spectrum rows, overriding header handling so that each file's header is read and
 * skipped before rows are counted. The row size comes from DmsFullSpectrumDataFile.
 */
using System.Collections.Generic;

using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess.FilesAccess.FileHeader;
using ch.AlraBex.Lantaria.DataRepository.Hd.Dms;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess.FilesAccess.DataFilesReaders.Internal;

class DmsFullSpectrumDataFilesCounter : HdDataCounterFilesReader
{
    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(DmsFullSpectrumDataFilesCounter));

    protected override int RowSize => DmsFullSpectrumDataFile.RowSize;

    public DmsFullSpectrumDataFilesCounter(IEnumerable<IHdFileMapping> fileMappings, IFilesArchive filesArchive, IFilesLock filesLock, IFileHeaderInformation fileHeaderInformation, IEnumerable<TimeRange> timeRanges, params IDataFilterConstraint[] filterConstraints)
        : base(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints)
    {
    }

    /// <summary>
    /// Returns true both when the reader is not at the start of the file and after a valid header,
    /// and returns false to stop reading this file.
    /// </summary>
    protected override bool TryReadFileHeader()
    {
        if (IsBeginningOfFile())
        {
            // Reads the header in the format that carries data-format information and discards its
            // content, because only whether the read succeeds matters here.
            if (!HdDataFileHeaderInformationWithDataFormat.TryReadHeader(CurrentBinaryReader, out _))
            {
                _logger.Error("The " + ReaderName + " could not read the file header. The reading of the file is interrupted.");
                return false;
            }

            // Moves the tracked position past the header so that row positions are counted after
            // it.
            PositionInFile += HeaderSizeInBytes;
        }

        return true;
    }
}
