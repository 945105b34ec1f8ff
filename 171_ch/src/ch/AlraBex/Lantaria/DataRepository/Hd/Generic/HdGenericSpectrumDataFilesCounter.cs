/*
 * Counts spectrum rows without decoding them. The base reader walks each file in steps of the
 * 38-byte RowSize. This class only has to get past each file's header.
 */
using System.Collections.Generic;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess.FilesAccess.FileHeader;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Generic
{
    /// <summary>
    /// Counts <see cref="ch.AlraBex.Lantaria.Data.Generic.GenericSpectrumDataItem"/>s
    /// </summary>
    internal sealed class HdGenericSpectrumDataFilesCounter : HdDataCounterFilesReader
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(typeof(HdGenericSpectrumDataFilesCounter));

        protected override int RowSize => GenericSpectrumDataFile.RowSize;

        public HdGenericSpectrumDataFilesCounter(IEnumerable<IHdFileMapping> fileMappings, IFilesArchive filesArchive, IFilesLock filesLock, IFileHeaderInformation fileHeaderInformation, IEnumerable<TimeRange> timeRanges, params IDataFilterConstraint[] filterConstraints) : base(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints)
        {
        }

        /// <summary>
        /// Reads the header only at the start of a file and returns true elsewhere, so calling it
        /// mid-file is harmless.
        /// </summary>
        protected override bool TryReadFileHeader()
        {
            if (this.IsBeginningOfFile())
            {
                // The parsed header is discarded because counting needs neither the data format
                // nor the scale range; a failed read still stops the file, though.
                if (!HdDataFileHeaderInformationWithDataFormat.TryReadHeader(
                    base.CurrentBinaryReader,
                    out _))
                {
                    _logger.Error("Unable to retrieve data file header in " + ReaderName + ". Data file header is empty or the data format is unknown.");
                    return false;
                }

                // Moves the position past the header so the first row is read after it. Without
                // this step every row would be misaligned by the header's length.
                base.PositionInFile += this.HeaderSizeInBytes;
            }
            return true;
        }
    }
}
