/*
 * Before rows are read from a waveform data file, the file header is checked and skipped when the
 * reader is at the start of the file, and the read fails if the header cannot be parsed.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess.FilesAccess.FileHeader;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Dms;

internal abstract class HdWaveformDataFilesReaderBase : HdDataCounterFilesReader
{
    /// <summary>
    /// One static logger is shared by all subclasses and named after this base class.
    /// </summary>
    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(HdWaveformDataFilesReaderBase));

    /// <inheritdoc />
    protected HdWaveformDataFilesReaderBase(
        IEnumerable<IHdFileMapping> fileMappings,
        IFilesArchive filesArchive,
        IFilesLock filesLock,
        IFileHeaderInformation fileHeaderInformation,
        IEnumerable<TimeRange> timeRanges,
        params IDataFilterConstraint[] filterConstraints)
        : base(
            fileMappings,
            filesArchive,
            filesLock,
            fileHeaderInformation,
            timeRanges,
            filterConstraints)
    { }

    /// <inheritdoc />
    protected override bool TryReadFileHeader()
    {
        // Read the file header if at beginning of file
        if (IsBeginningOfFile())
        {
            // The parsed header itself is discarded. Only parse success matters, and the position
            // is then moved past HeaderSizeInBytes so that row reads start after the header.
            if (!HdWaveformDataFileHeaderInformation.TryReadHeader(CurrentBinaryReader, out WaveformDataHeader? _))
            {
                _logger.Error($"[{ReaderName}] Could not read file header (corrupt file?)");
                // Returning false reports that the header was unreadable, after the reader name
                // has been logged.
                return false;
            }
            // DO NOT adjust RowSize, because the file size is still a mutiple of the original RowSize
            PositionInFile += HeaderSizeInBytes;
        }

        // Away from the start of the file no header is expected, so the current position is kept.
        return true;
    }
}
