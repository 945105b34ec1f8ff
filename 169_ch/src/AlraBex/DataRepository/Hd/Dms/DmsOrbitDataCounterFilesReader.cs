/*
 * Checks and skips the file header for the orbit data counter readers, on top of
 * HdDataCounterFilesReader. The versioned subclasses V3 and V4 only set the row size, so this
 * header step is shared by both. When the reader is at the start of a file, the header is parsed
 * and PositionInFile is moved past it before any row is read. Anywhere else in the file, nothing
 * is read.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.DataRepository.Hd.Dms;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess.FilesAccess.FileHeader;

namespace AlraBex.DataRepository.Hd.Dms
{
    internal abstract class DmsOrbitDataCounterFilesReader : HdDataCounterFilesReader
    {
        /// <summary>
        /// One static logger shared by every instance of this class and its subclasses. Here it
        /// reports header read failures.
        /// </summary>
        private static readonly ch.AlraBex.Lantaria.Logger _logger = ch.AlraBex.Lantaria.LoggerProvider.GetLogger(StringTable.Get(15112));

        protected DmsOrbitDataCounterFilesReader(
            IEnumerable<IHdFileMapping> fileMappings,
            IFilesArchive filesArchive,
            IFilesLock filesLock,
            IFileHeaderInformation fileHeaderInformation,
            IEnumerable<TimeRange> timeRanges,
            params IDataFilterConstraint[] filterConstraints)
            : base(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints)
        {
        }

        /// <summary>
        /// Returns false only when a header is due and cannot be parsed. Away from the beginning of
        /// a file, it reads nothing and returns true.
        /// </summary>
        protected override bool TryReadFileHeader()
        {
            if (IsBeginningOfFile())
            {
                // The parsed header is not kept. The call checks the header bytes and consumes
                // them from CurrentBinaryReader.
                if (!HdDataFileHeaderInformationWithDataFormat.TryReadHeader(CurrentBinaryReader, out DataHeaderWithDataFormat header))
                {
                    // The message includes ReaderName so the failing reader can be identified in
                    // the log.
                    _logger.Error(StringTable.Get(15245) + ReaderName + StringTable.Get(15114));
                    return false;
                }

                // Without this advance, row offsets computed from PositionInFile would start
                // inside the header instead of at the first row.
                PositionInFile += HeaderSizeInBytes;
            }

            return true;
        }
    }
}
