/*
 * Counts rows in generic orbit data files through the HdDataCounterFilesReader base, adding only
 * the row size and a header step. At the start of each file it reads the header with data format
 * only to move past it, because the counter uses neither the format nor the scale range. It then
 * advances PositionInFile by HeaderSizeInBytes so counting starts at the first row.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess.FilesAccess.FileHeader;

using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Generic
{

    internal class GenericOrbitDataFilesCounter : HdDataCounterFilesReader
    {
        #region Private fields

        private static readonly Logger _logger = LoggerProvider.GetLogger(typeof(GenericOrbitDataFilesCounter));

        #endregion

        #region Properties

        protected override int RowSize => GenericOrbitDataFile.RowSize;

        #endregion
        #region Constructors

        public GenericOrbitDataFilesCounter(IEnumerable<IHdFileMapping> fileMappings,
            IFilesArchive filesArchive,
            IFilesLock filesLock,
            IFileHeaderInformation fileHeaderInformation,
            IEnumerable<TimeRange> timeRanges,
            params IDataFilterConstraint[] filterConstraints) : base(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints)
        {
        }

        #endregion
        #region Protected methods

        /// <summary>
        /// Does work only when the reader is at the beginning of a file; on later calls it returns
        /// true without touching the position.
        /// </summary>
        protected override bool TryReadFileHeader()
        {
            if (IsBeginningOfFile())
            {
                if (!HdDataFileHeaderInformationWithDataFormat
                    .TryReadHeader(CurrentBinaryReader,
                    out DataHeaderWithDataFormat _))
                {
                    _logger.Error("Unable to read file header for " + ReaderName + ".");
                    return false;
                }

                PositionInFile += HeaderSizeInBytes;
            }
            return true;
        }

        #endregion
    }
}
