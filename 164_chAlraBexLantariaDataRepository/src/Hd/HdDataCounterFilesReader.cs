#nullable enable
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
    /// <summary>
    /// Base class for HD data counter readers. 
    /// </summary>
    public abstract class HdDataCounterFilesReader : HdFilesReader, IHdDataCounterFileReader
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger($"{nameof(Lantaria)}.{nameof(Lantaria.DataRepository)}");
        protected IEnumerable<IDataFilterConstraint> FilterConstraints { get; private set; }

        protected HdDataCounterFilesReader(IEnumerable<IHdFileMapping> fileMappings, IFilesArchive filesArchive, IFilesLock filesLock, IFileHeaderInformation fileHeaderInformation, IEnumerable<TimeRange> timeRanges, params IDataFilterConstraint[] filterConstraints) :
            base(filesArchive, filesLock, fileHeaderInformation, timeRanges, true, FileArchiveStreamMode.SafeFinalizerFileStream, fileMappings.ToArray())
        {
            FilterConstraints = filterConstraints;
        }


        /// <summary>
        /// Counts all entries in all HD Data files.
        /// Note that we have to do a pre filtering of the HD files before we can get to the dimension filtering.
        /// </summary>
        public long Count()
        {
            // The size-based count is only exact when every file lies wholly inside one of the
            // requested ranges; otherwise rows outside the span would be counted, so the rows are
            // walked instead.
            if (FileMappings.All(m => TimeRanges.Any(r => r.IsTimeRangeInside(m.TimeRangeFrom, m.TimeRangeTo))))
            {
                long count = 0;
                foreach (var fileMapping in FileMappings)
                {
                    // If we have the end of file position we use this, if not we have to get it from the file system.
                    if (fileMapping.InternalEndOfFilePosition > -1)
                    {
                        // Integer division drops a trailing partial row. For example, a 100 byte
                        // header, 24 byte rows and an end position of 340 give (340 - 100) / 24 =
                        // 10 rows.
                        count += (fileMapping.InternalEndOfFilePosition - HeaderSizeInBytes) / RowSize;
                    }
                    else if (FilesArchive.TryGetFileSize(fileMapping.FilePath, out long sizeInBytes))
                    {
                        count += (sizeInBytes - HeaderSizeInBytes) / RowSize;
                    }
                    else
                    {
                        // A file whose size cannot be read is logged and adds nothing, so the
                        // returned count can be lower than the real one.
                        _logger.Error("Counting the number of entries for the file '{0}' was not possible. File not found.", fileMapping.FilePath);
                    }
                }

                return count;
            }

            long fallbackCount = 0;
            // Fallback path: each position reached by TryGoToNextDataToRead counts as one entry,
            // and the loop stops as soon as the reader cannot advance.
            while (TryGoToNextDataToRead(out _))
            {
                fallbackCount++;
                if (!TryMoveToNextRow(8))
                {
                    break;
                }
            }

            return fallbackCount;
        }

        protected override bool TryReadFileHeader()
        {
            if (IsBeginningOfFile())
            {
                if (!HdDataFileHeaderInformationStandard.TryReadHeader(CurrentBinaryReader, out _))
                {
                    _logger.Error($"Unable to read {ReaderName} header.");
                    return false;
                }

                // Skips past the header so the next read starts at the first row; the header is
                // only read while at the beginning of a file.
                PositionInFile += HeaderSizeInBytes;
            }

            return true;
        }
    }
}
