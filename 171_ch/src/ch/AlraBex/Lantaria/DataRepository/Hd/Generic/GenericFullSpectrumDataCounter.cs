/*
 * Counts generic full spectrum rows with the counting base reader. It also overrides header
 * reading, so that a data-format header at the start of a file is read and skipped before any rows
 * are counted.
 */
using System.Collections.Generic;
using System.Reflection;

using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Generic
{
    /// <summary>
    /// A counter for <see cref="GenericFullSpectrumDataFile"/>.
    /// </summary>
    internal class GenericFullSpectrumDataCounter : HdDataCounterFilesReader
    {
        /// <summary>
        /// Used only to report a header that cannot be read.
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger(MethodInfo.GetCurrentMethod()?.DeclaringType);

        /// <inheritdoc />
        protected override int RowSize => GenericFullSpectrumDataFile.RowSize;

        /// <summary>
        /// All arguments go to the base counter unchanged.
        /// </summary>
        public GenericFullSpectrumDataCounter(IEnumerable<IHdFileMapping> fileMappings, IFilesArchive filesArchive, IFilesLock filesLock, IFileHeaderInformation fileHeaderInformation, IEnumerable<TimeRange> timeRanges, params IDataFilterConstraint[] filterConstraints)
            : base(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints)
        {
        }

        /// <inheritdoc />
        protected override bool TryReadFileHeader()
        {
            // The header is read only when positioned at the start of a file; at any other
            // position the method returns true without reading.
            if (IsBeginningOfFile())
            {
                // The decoded header is discarded; reading it only checks that it is valid.
                if (!HdDataFileHeaderInformationWithDataFormat.TryReadHeader(CurrentBinaryReader, out _))
                {
                    // Returning false tells the base counter that this file's header could not be
                    // read.
                    _logger.Error("Failed to read header of file " + ReaderName + ".");
                    return false;
                }

                // Position after the header.
                PositionInFile += HeaderSizeInBytes;
            }

            return true;
        }
    }
}
