/*
 * Supplies the counting files reader with two spectrum-specific pieces. One is the fixed row size
 * from SpectrumDataFormat. The other is a header step that parses the header at the start of each
 * file only to check it, then moves PositionInFile past it so rows are counted from the first
 * record.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess.FilesAccess.FileHeader;
using ch.AlraBex.Lantaria.DataRepository.Hd.Demodulation.DataFormat;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Demodulation.DataFile;

internal class SpectrumDataFileCounter(
        IEnumerable<IHdFileMapping> fileMappings,
        IFilesArchive filesArchive,
        IFilesLock filesLock,
        IFileHeaderInformation fileHeaderInformation,
        IEnumerable<TimeRange> timeRanges,
        params IDataFilterConstraint[] filterConstraints)
        : HdDataCounterFilesReader(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges,
                filterConstraints)
{
    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(SpectrumDataFileCounter));

    protected override int RowSize => SpectrumDataFormat.RowSize;

    /// <summary>
    /// Returns false and logs when the header cannot be parsed. The parsed header is discarded
    /// because counting needs only the row layout.
    /// </summary>
    protected override bool TryReadFileHeader()
    {
        if (IsBeginningOfFile())
        {
            if (!HdDataFileHeaderInformationWithDataFormat.TryReadHeader(CurrentBinaryReader, out DataHeaderWithDataFormat _))
            {
                _logger.Error($"Not able to parse header for file in reader {ReaderName}.");
                return false;
            }

            PositionInFile += HeaderSizeInBytes;
        }

        return true;
    }
}
