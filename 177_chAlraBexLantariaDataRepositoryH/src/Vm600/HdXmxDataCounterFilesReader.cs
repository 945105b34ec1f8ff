/*
 * Reads Xmx waveform data counter files through the base HdDataCounterFilesReader, supplying the
 * Xmx row size and a header check. At the start of a file the waveform header is parsed and its
 * contents discarded, then PositionInFile moves past it so rows are counted from there.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess.FilesAccess.FileHeader;
using ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Xmx;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Vm600
{
    /// <summary>
    /// Reader to read Hd Xmx data counter files.
    /// </summary>
    class HdXmxDataCounterFilesReader : HdDataCounterFilesReader
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(HdXmxDataCounterFilesReader));

        /// <summary>
        /// Returns the length of a single row in bytes
        /// </summary>
        protected override int RowSize => XmxWaveformDataFile.RowSize;

        /// <inheritdoc />
        public HdXmxDataCounterFilesReader(IEnumerable<IHdFileMapping> fileMappings, IFilesArchive filesArchive, IFilesLock filesLock, IFileHeaderInformation fileHeaderInformation, IEnumerable<TimeRange> timeRanges, params IDataFilterConstraint[] filterConstraints) : base(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints)
        { }

        /// <inheritdoc />
        protected override bool TryReadFileHeader()
        {
            // Only at the start of a file is there a header to consume.
            if (IsBeginningOfFile())
            {
                // Only whether parsing succeeds matters; the header itself is not kept.
                if (!HdWaveformDataFileHeaderInformation.TryReadHeader(CurrentBinaryReader, out WaveformDataHeader _))
                {
                    _logger.Error($"Unable to read file header of Xmx {ReaderName}.");
                    return false;
                }

                // Without this step the header bytes would be counted as part of the first row.
                PositionInFile += HeaderSizeInBytes;
            }

            // Positions past the start of a file need no header read and count as success.
            return true;
        }
    }
}
