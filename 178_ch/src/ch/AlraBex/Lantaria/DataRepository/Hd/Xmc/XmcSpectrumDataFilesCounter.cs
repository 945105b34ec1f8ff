/*
 * Counts rows in spectrum data files. Unlike the plain counters, it first reads a header that
 * carries a data format.
 */
using ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess.FilesAccess.FileHeader;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Xmc
{
    internal class XmcSpectrumDataFilesCounter : HdDataCounterFilesReader
    {
        protected override int RowSize => XmcSpectrumDataFile.RowSize;

        /// <summary>
        /// Acts only at the start of a file. It reads and discards the format-carrying header, then
        /// advances PositionInFile by HeaderSizeInBytes so that row counting starts after the
        /// header.
        /// </summary>
        protected override bool TryReadFileHeader()
        {

            if (IsBeginningOfFile())
            {
                // If the header cannot be read, the failure is logged and false is returned, and
                // the position is not advanced.
                if (!HdDataFileHeaderInformationWithDataFormat.TryReadHeader(CurrentBinaryReader, out _))
                {
                    _logger.Error($"{nameof(TryReadFileHeader)} - gets invalid header of {ReaderName}");
                    return false;
                }
                // The header itself is not counted as a row.
                PositionInFile += HeaderSizeInBytes;
            }
            return true;
        }
        public XmcSpectrumDataFilesCounter(IEnumerable<IHdFileMapping> fileMappings, IFilesArchive filesArchive, IFilesLock filesLock, IFileHeaderInformation fileHeaderInformation, IEnumerable<ch.AlraBex.Lantaria.Common.Configuration.Range.TimeRange> timeRanges, params ch.AlraBex.Lantaria.Common.Configuration.Filters.Data.IDataFilterConstraint[] filterConstraints) : base(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints)
        {
        }

        /// <summary>
        /// Class-level logger used when a header cannot be read.
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(XmcSpectrumDataFilesCounter));
    }
}
