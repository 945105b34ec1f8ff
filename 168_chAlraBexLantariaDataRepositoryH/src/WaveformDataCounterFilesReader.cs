using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess.FilesAccess.FileHeader;
using ch.AlraBex.Lantaria.DataRepository.Hd.Demodulation.ScalarData;
namespace ch.AlraBex.Lantaria.DataRepository.Hd.Demodulation
{
    /// <summary>
    /// A <see cref="HdDataCounterFilesReader"/> for Waveform Data but reading rows.
    /// </summary>
    internal class WaveformDataCounterFilesReader : HdDataCounterFilesReader
    {
        /// <summary>
        /// The logger.
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger(StringTable.Get(17569));

        /// <summary>
        /// Rows of the counter reader share the waveform row layout, so a change to the row size
        /// there changes what this reader steps over.
        /// </summary>
        protected override int RowSize => WaveformDataFileHelper.RowSize;
        /// <summary>
        /// Initializes a new instance of the <see cref="WaveformDataCounterFilesReader"/> class.
        /// </summary>
        /// <param name="fileMappings">The file mappings.</param>
        /// <param name="filesArchive">The files archive.</param>
        /// <param name="filesLock">The files lock.</param>
        /// <param name="fileHeaderInformation">The file header information.</param>
        /// <param name="timeRanges">The time ranges.</param>
        /// <param name="filterConstraints">An array containing optional filters constraints.</param>
        public WaveformDataCounterFilesReader(IEnumerable<IHdFileMapping> fileMappings, IFilesArchive filesArchive, IFilesLock filesLock, IFileHeaderInformation fileHeaderInformation, IEnumerable<TimeRange> timeRanges, params IDataFilterConstraint[] filterConstraints)
            : base(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints)
        {
        }
        /// <inheritdoc />
        protected override bool TryReadFileHeader()
        {
            // The header is read and skipped only at the start of a file; later reads continue
            // from the current position.
            if (IsBeginningOfFile())
            {
                var fileHeader = default(WaveformDataHeader);
                // The header content is discarded; reading it only checks that a valid header is
                // present.
                if (!HdWaveformDataFileHeaderInformation.TryReadHeader(CurrentBinaryReader, out fileHeader))
                {
                    // On a bad header the reader gives up on this file and does not advance the
                    // position.
                    _logger.Error(StringTable.Get(19594) + ReaderName + StringTable.Get(17575));
                    return false;
                }
                // Move the position past the header so the first row is read from the right
                // offset.
                PositionInFile += HeaderSizeInBytes;
            }
            return true;
        }
    }
}
