using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Threading;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
    /// <summary>
    ///     Base class for HD file readers.
    /// </summary>
    public abstract class HdFilesReader : IHdFilesReader, IResettableWatchdogTimerReader
    {
        /// <summary>
        /// Limits DoBinarySearch to a few probes; the rest of the search is done by a linear scan.
        /// </summary>
        private const int NUMBER_OF_SEARCH_TO_DO_USING_BINARY_SEARCH = 6;
        /// <summary>
        /// After this many seconds without a reset of the watchdog, CleanAfterTimeout releases the
        /// read lock and disposes the reader.
        /// </summary>
        private const int TIMEOUT_IN_SECONDS_BEFORE_DISPOSING_THE_READER = 60;

        /// <summary>
        ///     The current file mapping indexes specified on builder.
        /// </summary>
        private readonly IHdFileMapping[] _fileMappingOrderedByTimestampAsc;

        private readonly IFileHeaderInformation _fileHeaderInformation;
        private readonly IFilesLock _filesLock;

        private readonly object _disposeLock = new object();

        /// <summary>
        ///     The current time range index specified on builder.
        /// </summary>
        private readonly TimeRange[] _timeRangeOrderedByTimestampAsc;

        private BinaryReader _currentBinaryReader;
        private BinaryReader _currentVariableSizeDataBinaryReader;
        private int _currentTimeRangeIndex;
        private int _currentVariableSizeDataBinaryReaderFileIndex = -1;

        private bool _isDisposed;
        private long? _numberOfData; // Cached value for NumberOfData property.
        private long? _sizeOfRowWithoutTimestamp;
        private readonly SingleThreadInitializationHelper _singleThreadInitializationHelper;
        private long _memoryStreamLength;

        protected readonly string ReaderName;
        protected readonly IFilesArchive FilesArchive;

        protected HdFilesReader(
            IFilesArchive filesArchive,
            IFilesLock filesLock,
            IFileHeaderInformation fileHeaderInformation,
            IEnumerable<TimeRange> timeRanges,
            bool readFromOldest,
            FileArchiveStreamMode streamMode = FileArchiveStreamMode.MemoryStream,
            params IHdFileMapping[] fileMappings)
        {
            // Check for null arguments.
            if (fileMappings == null)
            {
                throw new ArgumentNullException(nameof(fileMappings));
            }
            if (fileMappings.Any() == false)
            {
                throw new ArgumentException("The value of the collection cannot be empty", nameof(fileMappings));
            }
            ReaderName = $"HdFilesReader{GetType().Name}";

            FilesArchive = filesArchive ?? throw new ArgumentNullException(nameof(filesArchive));
            _fileHeaderInformation = fileHeaderInformation ?? throw new ArgumentNullException(nameof(fileHeaderInformation));
            _filesLock = filesLock;
            StreamMode = streamMode;

            try
            {
                if (filesLock != null)
                {
                    // The lock helper takes the read lock and calls CleanAfterTimeout when the
                    // watchdog expires; each read resets the watchdog.
                    _singleThreadInitializationHelper = SingleThreadInitializationHelper.Initialize(
                        filesLock.EnterReadLock,
                        filesLock.ExitReadLock,
                        CleanAfterTimeout,
                        TimeSpan.FromSeconds(TIMEOUT_IN_SECONDS_BEFORE_DISPOSING_THE_READER));
                }

                // Initialize the fileMappings collection preserving the order.
                if (timeRanges == null)
                {
                    // Without time ranges, every mapping is kept and each file's own period
                    // becomes a time range, so every row is eligible.
                    FileMappings = fileMappings.OrderBy(m => m.TimeRangeFrom).ToArray();

                    // If there is no time range, we create one that includes all the period defined by the fileMappings
                    TimeRanges = FileMappings.Select(m => new TimeRange(m.TimeRangeFrom, m.TimeRangeTo)).ToArray();
                }
                else
                {
                    // Keep only hdFileMapping that intersect with timeRanges
                    var result = new List<IHdFileMapping>();
                    // A mapping is kept once if it overlaps any requested range; the break stops
                    // it being added twice.
                    foreach (var fileMapping in fileMappings.OrderBy(m => m.TimeRangeFrom).ToArray())
                    {
                        foreach (var timeRange in timeRanges)
                        {
                            if (timeRange.IsTimeRangeOverlaping(fileMapping.TimeRangeFrom, fileMapping.TimeRangeTo))
                            {
                                result.Add(fileMapping);
                                break;
                            }
                        }
                    }

                    FileMappings = result;

                    // The ranges actually searched are the requested ranges cut down to the
                    // periods covered by the kept files.
                    TimeRanges = HdHelper.IntersectTimeRanges(FileMappings.Select(m => new TimeRange(m.TimeRangeFrom, m.TimeRangeTo)), timeRanges).ToArray();
                }

                _timeRangeOrderedByTimestampAsc = TimeRanges.OrderBy(tr => tr.Min).ToArray();

                // When reading backward, the search starts from the newest time range.
                _currentTimeRangeIndex = readFromOldest ? 0 : (_timeRangeOrderedByTimestampAsc.Length - 1);
                _fileMappingOrderedByTimestampAsc = FileMappings.OrderBy(tr => tr.TimeRangeFrom).ToArray();
                // When reading backward, the index starts one past the last file; the first
                // backward move then opens the last file through TryMoveToPreviousFile.
                CurrentFileMappingIndex = readFromOldest ? 0 : _fileMappingOrderedByTimestampAsc.Length;
            }
            catch (Exception e)
            {
                // The helper may already hold the read lock, so it is released before the
                // exception is rethrown.
                _singleThreadInitializationHelper?.Dispose();
                _logger.Error("Exception: {0}", e);
                throw;
            }
        }

        /// <summary>
        ///     Number of data in the current HD file.
        /// </summary>
        private long NumberOfData
        {
            get
            {
                if (_numberOfData == null)
                {
                    // Cached per file and cleared on every file switch; CurrentFileLength is
                    // already trimmed to whole rows, so the division is exact.
                    _numberOfData = (CurrentFileLength - HeaderSizeInBytes) / RowSize;
                }
                return _numberOfData.Value;
            }
        }

        /// <summary>
        ///     The size of data in one row/line without the 8 bytes timestamp at the beginning
        /// </summary>
        private long SizeOfRowWithoutTimestamp
        {
            get
            {
                if (_sizeOfRowWithoutTimestamp == null)
                {
                    // Every row begins with an 8-byte timestamp.
                    _sizeOfRowWithoutTimestamp = RowSize - 8;
                }
                return _sizeOfRowWithoutTimestamp.Value;
            }
        }

        /// <summary>
        ///     The current file binary reader;
        /// </summary>
        protected BinaryReader CurrentBinaryReader
        {
            get
            {
                if (_currentBinaryReader == null)
                {
                    // Opened lazily; when the index is out of range, OpenCurrentBinaryReader
                    // leaves this null.
                    OpenCurrentBinaryReader();
                }
                return _currentBinaryReader;
            }
        }

        /// <summary>
        ///     The index to the index where the file is in _fileMappingsOrderedByTimestamp
        /// </summary>
        protected int CurrentFileMappingIndex { get; private set; }

        protected virtual bool ReadAllDataOfCurrentFileAccordingToTimeRanges { get; private set; }

        /// <summary>
        ///     Contains the position in bytes of the next row/line to read.
        ///     If this value is negative then it means the reader is at the end of a file and is now trying to move to the nextfile.
        /// </summary>
        protected long PositionInFile { get; set; }

        /// <summary>
        ///     The size of the header in a HD file inganSitu.
        /// </summary>
        protected virtual int HeaderSizeInBytes
        {
            get { return _fileHeaderInformation.HeaderSize; }
        }

        protected long CurrentFileLength
        {
            get
            {
                // Only valid while a file is current; before the first backward move the index is
                // one past the end and this throws.
                if (CurrentFileMappingIndex < 0 || CurrentFileMappingIndex > (_fileMappingOrderedByTimestampAsc.Length - 1))
                {
                    throw new InvalidOperationException("Length is not set");
                }

                switch (StreamMode)
                {
                    case FileArchiveStreamMode.MemoryStream:
                        return _memoryStreamLength;
                    case FileArchiveStreamMode.SafeFinalizerFileStream:
                        return _fileMappingOrderedByTimestampAsc[CurrentFileMappingIndex].InternalEndOfFilePosition;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
            set
            {
                if (CurrentFileMappingIndex < 0 || CurrentFileMappingIndex > (_fileMappingOrderedByTimestampAsc.Length - 1))
                {
                    throw new InvalidOperationException("Length does not exist");
                }

                switch (StreamMode)
                {
                    case FileArchiveStreamMode.MemoryStream:
                        _memoryStreamLength = value;
                        break;
                    case FileArchiveStreamMode.SafeFinalizerFileStream:
                        _fileMappingOrderedByTimestampAsc[CurrentFileMappingIndex].InternalEndOfFilePosition = value;
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        /// <summary>
        ///     Get all the HD files managed by this reader.
        /// </summary>
        protected IEnumerable<IHdFileMapping> FileMappings { get; }

        /// <summary>
        ///     Get all the time range written in the time range columns of _fileMappings.
        /// </summary>
        protected IEnumerable<TimeRange> TimeRanges { get; }

        /// <summary>
        ///     Gets the number of files.
        /// </summary>
        /// <returns>The number of files.</returns>
        public int NumberOfFiles
        {
            get { return FileMappings.Count(); }
        }

        public int NumberOfReadFiles { get; protected set; }

        /// <summary>
        ///     Try to read the next data for only one reading.
        /// </summary>
        /// <param name="nextDataTimestamp">When this method returns, contains the timestamp of next Data. This parameter is passed uninitialized.</param>
        /// <param name="externalRowBytesWithoutTimestamp">
        ///     When this method returns, contains the new JSON data without the 8 bytes at the beginning of
        ///     the row.
        /// </param>
        /// <returns>True if there is a next row to read; otherwise, False.</returns>
        public virtual bool TryReadNextData(out DateTime nextDataTimestamp, out byte[] externalRowBytesWithoutTimestamp)
        {
            if (_isDisposed)
            {
                nextDataTimestamp = new DateTime();
                externalRowBytesWithoutTimestamp = null;
                return false;
            }

            // Each read keeps the lock alive; without this reset a slow consumer would lose the
            // read lock after the timeout.
            _singleThreadInitializationHelper?.ResetWatchdogTimer();

            if (TryGoToNextDataToRead(out nextDataTimestamp))
            {
                // TryGoToNextDataToRead leaves the stream just after the timestamp, so the rest of
                // the row is read and PositionInFile moves to the next row.
                externalRowBytesWithoutTimestamp = CurrentBinaryReader.ReadBytes(RowSize - 8);
                PositionInFile += RowSize - 8;
                return true;
            }

            nextDataTimestamp = new DateTime();
            externalRowBytesWithoutTimestamp = null;
            return false;
        }

        /// <summary>
        ///     Gets the size of each row.
        /// </summary>
        protected abstract int RowSize { get; }

        public FileArchiveStreamMode StreamMode { get; private set; }

        /// <summary>
        ///     Reads the file header if any. If no header simply skip this method. Set the property
        ///     _positionInFile to 0 if there is a header to skip.
        /// </summary>
        /// <returns>True for success, false otherwise.</returns>
        protected abstract bool TryReadFileHeader();

        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(HdFilesReader));

        /// <inheritdoc />
        public override string ToString()
        {
            return $"{nameof(HdFilesReader)} {GetType().Name} {string.Join("|", FileMappings.Select(m => m.FilePath))}";
        }

        #region dispose

        #region Methods

        public virtual void Dispose()
        {
            bool isFirstTimeDisposing = false;

            // The flag is set under the lock so that Dispose and the watchdog timeout cannot both
            // release the readers.
            lock (_disposeLock)
            {
                if (_isDisposed == false)
                {
                    isFirstTimeDisposing = true;
                    _isDisposed = true;
                }
            }

            if (isFirstTimeDisposing)
            {
                try
                {
                    DisposeCurrentBinaryReader();
                }
                catch (Exception e)
                {
                    _logger.Error(e, $"Unable to dispose current binary reader");
                }

                try
                {
                    DisposeCurrentVariableSizeDataBinaryReader();
                }
                catch (Exception e)
                {
                    _logger.Error(e, $"Unable to dispose current variable size binary reader");
                }

                _singleThreadInitializationHelper?.Dispose();
            }
        }

        #endregion

        #endregion
        public void ResetWatchdogTimer()
        {
            _singleThreadInitializationHelper?.ResetWatchdogTimer();
        }

        /// <summary>
        ///     Find the next range of data by reading the timestamps and proceeding to the next file when necessary. Each
        ///     subclass will know how to skip the data body and continue with the next timestamp until the right one is found.
        /// </summary>
        /// <param name="nextDataTimestamp">When this method returns, contains the next data timestamp if found.</param>
        /// <param name="fileIndex">When this method returns, contains the fileIndex.</param>
        /// <returns>True if a next Data is found within the range; otherwise, False.</returns>
        protected bool TryGoToNextDataToRead(out DateTime nextDataTimestamp, out int fileIndex)
        {
            // Default filter: a row matches when its single timestamp lies inside the range.
            return TryGoToNextDataToRead(out nextDataTimestamp, out fileIndex, (timestamp, timeRange) => timeRange.IsValueInRange(timestamp));
        }

        /// <summary>
        ///     Find the next range of data by reading the timestamps and proceeding to the next file when necessary. Each
        ///     subclass will know how to skip the data body and continue with the next timestamp until the right one is found.
        /// </summary>
        /// <param name="nextDataTimestamp">When this method returns, contains the next data timestamp if found.</param>
        /// <param name="fileIndex">When this method returns, contains the fileIndex.</param>
        /// <param name="isDataInRangeFunction">Determines if  data is in range.</param>
        /// <returns>True if a next Data is found within the range; otherwise, False.</returns>
        protected bool TryGoToNextDataToRead(out DateTime nextDataTimestamp, out int fileIndex, Func<DateTime, TimeRange, bool> isDataInRangeFunction)
        {
            if (_isDisposed)
            {
                nextDataTimestamp = new DateTime();
                fileIndex = -1;
                return false;
            }

            _singleThreadInitializationHelper?.ResetWatchdogTimer();

            do
            {
                if (TrySwitchToNextFileIfNeeded() == false)
                {
                    break;
                }

                // If there is no time range specified read everything
                if (ReadAllDataOfCurrentFileAccordingToTimeRanges)
                {
                    do
                    {
                        // If the timestamp cannot be parsed, the rest of this file is skipped and
                        // reading continues with the next file.
                        if (HdHelper.TryDeserializeDateTime(CurrentBinaryReader, out nextDataTimestamp, false))
                        {
                            PositionInFile += 8;
                            fileIndex = CurrentFileMappingIndex;
                            return true;
                        }

                        _logger.Error($"HdFilesReader{ReaderName} Cannot convert data in {_fileMappingOrderedByTimestampAsc[CurrentFileMappingIndex].FilePath}");
                        if (TryMoveToNextFile() == false)
                        {
                            nextDataTimestamp = new DateTime();
                            fileIndex = 0;
                            // With no further file, the position is placed at the end of the file
                            // so later calls stop at once.
                            PositionInFile = CurrentFileLength;
                            CurrentBinaryReader.BaseStream.Position = PositionInFile;
                            return false;
                        }
                    }
                    while (IsEndOfFile() == false);
                }
                else // Read only the file with the range
                {
                    // Current timeRange for this file
                    var timeRange = _timeRangeOrderedByTimestampAsc[_currentTimeRangeIndex];
                    var isSearched = false;

                    var sizeOfRowWithoutTimestamp = SizeOfRowWithoutTimestamp;
                    do
                    {
                        if (HdHelper.TryDeserializeDateTime(CurrentBinaryReader, out nextDataTimestamp, false) == false)
                        {
                            _logger.Error($"HdFilesReader{ReaderName} Cannot convert data in {_fileMappingOrderedByTimestampAsc[CurrentFileMappingIndex].FilePath}");
                            PositionInFile += 8;
                            // An unparsable timestamp skips only its own row; the loop condition
                            // then checks for end of file.
                            TryMoveToNextRow(8);
                            continue;
                        }
                        PositionInFile += 8;

                        if (isDataInRangeFunction(nextDataTimestamp, timeRange))
                        {
                            fileIndex = CurrentFileMappingIndex;
                            return true;
                        }

                        // Our timerange is in the future of the current data
                        if (timeRange.IncludeMin ? nextDataTimestamp < timeRange.Min : nextDataTimestamp <= timeRange.Min)
                        {
                            if (isSearched)
                            {
                                PositionInFile += sizeOfRowWithoutTimestamp;

                                if (PositionInFile < CurrentFileLength)
                                {
                                    // Seek th end of hte current line
                                    Seek(CurrentBinaryReader.BaseStream, (int)sizeOfRowWithoutTimestamp);
                                }
                            }
                            else
                            {
                                // Take the middle
                                DoBinarySearch();
                                isSearched = true;
                            }
                        }
                        else // Our timeRange is in the past of the current data
                        {
                            if (_currentTimeRangeIndex + 1 < _timeRangeOrderedByTimestampAsc.Length)
                            {
                                // Move to the next time range
                                _currentTimeRangeIndex++;
                                timeRange = _timeRangeOrderedByTimestampAsc[_currentTimeRangeIndex];
                                // Go back to the beginning of the current data
                                PositionInFile -= 8;
                                Seek(CurrentBinaryReader.BaseStream, -8);
                            }
                            else // There is no more time range
                            {
                                // Past the last range nothing further can match, so reading ends
                                // here.
                                TryMoveToNextRow(8);
                                nextDataTimestamp = new DateTime();
                                fileIndex = 0;
                                return false;
                            }
                        }
                    }
                    while (IsEndOfFile() == false);
                }
            }
            while (CurrentFileMappingIndex < _fileMappingOrderedByTimestampAsc.Length);
            nextDataTimestamp = new DateTime();
            fileIndex = 0;
            return false;
        }

        /// <summary>
        ///     Find the next range of data by reading the timestamps and proceeding to the next file when necessary. Each
        ///     subclass will know how to skip the data body and continue with the next timestamp until the right one is found.
        /// </summary>
        /// <param name="nextDataTimestamp">When this method returns, contains the next data timestamp if found.</param>
        /// <returns>True if a next Data is found within the range; otherwise, False.</returns>
        protected bool TryGoToNextDataToRead(out DateTime nextDataTimestamp)
        {
            int fileIndex;
            return TryGoToNextDataToRead(out nextDataTimestamp, out fileIndex);
        }

        /// <summary>
        ///     Find the next range of data by reading the timestamps and proceeding to the next file when necessary. Each
        ///     subclass will know how to skip the data body and continue with the next timestamp until the right one is found.
        /// </summary>
        /// <param name="nextDataTimestampBegin">When this method returns, contains the next data timestamp beginning if found.</param>
        /// <param name="nextDataTimestampEnd">When this method returns, contains the next data timestamp end if found.</param>
        /// <returns>True if a next Data is found within the range; otherwise, False.</returns>
        protected bool TryGoToNextDataToRead(out DateTime nextDataTimestampBegin, out DateTime nextDataTimestampEnd)
        {
            if (_isDisposed)
            {
                nextDataTimestampBegin = new DateTime();
                nextDataTimestampEnd = new DateTime();
                return false;
            }

            _singleThreadInitializationHelper?.ResetWatchdogTimer();

            do
            {
                if (TrySwitchToNextFileIfNeeded() == false)
                {
                    break;
                }

                // If there is no time range specified read everything
                if (ReadAllDataOfCurrentFileAccordingToTimeRanges)
                {
                    do
                    {
                        if (HdHelper.TryDeserializeDateTime(CurrentBinaryReader, out nextDataTimestampBegin, false) == false)
                        {
                            _logger.Error($"HdFilesReader{ReaderName} Cannot convert data in {_fileMappingOrderedByTimestampAsc[CurrentFileMappingIndex].FilePath}");
                            PositionInFile += 8;
                            TryMoveToNextRow(8);
                            continue;
                        }
                        if (HdHelper.TryDeserializeDateTime(CurrentBinaryReader, out nextDataTimestampEnd, false) == false)
                        {
                            _logger.Error($"HdFilesReader{ReaderName} Cannot convert data in {_fileMappingOrderedByTimestampAsc[CurrentFileMappingIndex].FilePath}");
                            PositionInFile += 16;
                            TryMoveToNextRow(16);
                            continue;
                        }
                        PositionInFile += 16;
                        return true;
                    }
                    while (IsEndOfFile() == false);
                }
                else // Read only the file with the range
                {
                    // Current timeRange for this file
                    var timeRange = _timeRangeOrderedByTimestampAsc[_currentTimeRangeIndex];

                    // The size of the row to jump.
                    var sizeOfRowWithoutTimestamps = RowSize - 16;

                    do
                    {
                        if (HdHelper.TryDeserializeDateTime(CurrentBinaryReader, out nextDataTimestampBegin, false) == false)
                        {
                            _logger.Error($"HdFilesReader{ReaderName} Cannot convert data in {_fileMappingOrderedByTimestampAsc[CurrentFileMappingIndex].FilePath}");
                            PositionInFile += 8;
                            TryMoveToNextRow(8);
                            continue;
                        }
                        if (HdHelper.TryDeserializeDateTime(CurrentBinaryReader, out nextDataTimestampEnd, false) == false)
                        {
                            _logger.Error($"HdFilesReader{ReaderName} Cannot convert data in {_fileMappingOrderedByTimestampAsc[CurrentFileMappingIndex].FilePath}");
                            PositionInFile += 16;
                            TryMoveToNextRow(16);
                            continue;
                        }
                        PositionInFile += 16;

                        // A row matches when its interval overlaps the range, not only when its
                        // start lies inside it.
                        if (timeRange.IsTimeRangeOverlaping(nextDataTimestampBegin, nextDataTimestampEnd))
                        {
                            return true;
                        }

                        // Our timerange is in the future of the current data
                        if (timeRange.IncludeMin ? nextDataTimestampBegin < timeRange.Min : nextDataTimestampBegin <= timeRange.Min)
                        {
                            PositionInFile += sizeOfRowWithoutTimestamps;
                            if (PositionInFile < CurrentFileLength)
                            {
                                // Seek th end of hte current line
                                Seek(CurrentBinaryReader.BaseStream, sizeOfRowWithoutTimestamps);
                            }
                        }
                        else if (_currentTimeRangeIndex + 1 < _timeRangeOrderedByTimestampAsc.Length)
                        {
                            // Move to the next time range
                            _currentTimeRangeIndex++;
                            timeRange = _timeRangeOrderedByTimestampAsc[_currentTimeRangeIndex];
                            // Go back to the beginning of the current data
                            PositionInFile -= 16;
                            Seek(CurrentBinaryReader.BaseStream, -16);
                        }
                        else // There is no more time range
                        {
                            // Past the last range, the rest of the file is skipped by moving to
                            // its end.
                            PositionInFile = CurrentFileLength;
                        }
                    }
                    while (IsEndOfFile() == false);
                }
            }
            while (CurrentFileMappingIndex < _fileMappingOrderedByTimestampAsc.Length);
            nextDataTimestampBegin = new DateTime();
            nextDataTimestampEnd = new DateTime();
            return false;
        }

        /// <summary>
        ///     Find the next range of data by reading the timestamps and proceeding to the next file when necessary. Each
        ///     subclass will know how to skip the data body and continue with the next timestamp until the right one is found.
        /// </summary>
        /// <param name="previousDataTimestamp">When this method returns, contains the previous dataFile timestamp if found.</param>
        /// <param name="fileIndex">When this method returns, contains the fileIndex.</param>
        /// <returns>True if a previous data is found within the range; otherwise, False.</returns>
        protected bool TryGoToPreviousDataToRead(out DateTime previousDataTimestamp, out int fileIndex)
        {
            if (_isDisposed)
            {
                previousDataTimestamp = new DateTime();
                fileIndex = -1;
                return false;
            }

            _singleThreadInitializationHelper?.ResetWatchdogTimer();

            do
            {
                if (TrySwitchToPreviousFileIfNeeded() == false)
                {
                    break;
                }

                // If there is no time range specified read everything
                if (ReadAllDataOfCurrentFileAccordingToTimeRanges)
                {
                    do
                    {
                        if (HdHelper.TryDeserializeDateTime(CurrentBinaryReader, out previousDataTimestamp, false))
                        {
                            PositionInFile += 8;
                            fileIndex = CurrentFileMappingIndex;
                            return true;
                        }

                        if (TryMoveToPreviousFile() == false)
                        {
                            previousDataTimestamp = new DateTime();
                            fileIndex = 0;
                            return false;
                        }
                    }
                    while (CurrentFileMappingIndex >= 0);
                }
                else // Read only the file with the range (we have only one time range)
                {
                    // Current TimeRange for this file
                    var timeRange = _timeRangeOrderedByTimestampAsc[_currentTimeRangeIndex];

                    // Take the last data timestamp
                    do
                    {
                        if (HdHelper.TryDeserializeDateTime(CurrentBinaryReader, out previousDataTimestamp, false))
                        {
                            PositionInFile += 8;

                            // If current row is within the range, break end return to the caller
                            if (timeRange.IsValueInRange(previousDataTimestamp))
                            {
                                fileIndex = CurrentFileMappingIndex;
                                return true;
                            }

                            // We need to search backwardly
                            if (timeRange.IncludeMax ? previousDataTimestamp > timeRange.Max : previousDataTimestamp >= timeRange.Max)
                            {
                                if (TryMoveToPreviousRow(8) == false)
                                {
                                    // Undo the move to previous row (to check again the row by timestamp)
                                    PositionInFile -= 8;
                                    Seek(CurrentBinaryReader.BaseStream, -8);
                                    previousDataTimestamp = new DateTime();
                                    fileIndex = 0;
                                    return false;
                                }
                            }
                            else // Our timeRange is in the past of the current data
                            {
                                // If there is a previous range in the same file, move to it and look for the row
                                if (_currentTimeRangeIndex - 1 >= 0)
                                {
                                    // Move to the next time range
                                    _currentTimeRangeIndex--;
                                    timeRange = _timeRangeOrderedByTimestampAsc[_currentTimeRangeIndex];
                                    // Go back to the beginning of the current data
                                    PositionInFile -= 8;
                                    Seek(CurrentBinaryReader.BaseStream, -8);
                                }
                                else // There is no more time range in this file
                                {
                                    // Undo the move to previous row (to check again the row by timestamp)
                                    PositionInFile -= 8;
                                    Seek(CurrentBinaryReader.BaseStream, -8);
                                    previousDataTimestamp = new DateTime();
                                    fileIndex = 0;
                                    return false;
                                }
                            }
                        }
                        else
                        {
                            _logger.Error($"HdFilesReader{ReaderName} Cannot convert data in {_fileMappingOrderedByTimestampAsc[CurrentFileMappingIndex].FilePath}");
                            PositionInFile += 8;
                            TryMoveToPreviousRow(8);
                        }
                    }
                    while (PositionInFile >= HeaderSizeInBytes);
                }
            }
            while (CurrentFileMappingIndex - 1 >= 0);
            previousDataTimestamp = new DateTime();
            fileIndex = 0;
            return false;
        }

        /// <summary>
        ///     Find the next range of data by reading the timestamps and proceeding to the next file when necessary. Each
        ///     subclass will know how to skip the data body and continue with the next timestamp until the right one is found.
        /// </summary>
        /// <param name="previousDataTimestamp">When this method returns, contains the previous dataFile timestamp if found.</param>
        /// <returns>True if a previous data is found within the range; otherwise, False.</returns>
        protected bool TryGoToPreviousDataToRead(out DateTime previousDataTimestamp)
        {
            int fileIndex;
            return TryGoToPreviousDataToRead(out previousDataTimestamp, out fileIndex);
        }

        /// <summary>
        ///     Find the next range of data by reading the timestamps and proceeding to the next file when necessary. Each
        ///     subclass will know how to skip the data body and continue with the next timestamp until the right one is found.
        /// </summary>
        /// <param name="previousDataTimestampBegin">When this method returns, contains the previous dataFile timestamp begin if found.</param>
        /// <param name="previousDataTimestampEnd">When this method returns, contains the previous dataFile timestamp end if found.</param>
        /// <returns>True if a previous data is found within the range; otherwise, False.</returns>
        protected bool TryGoToPreviousDataToRead(out DateTime previousDataTimestampBegin, out DateTime previousDataTimestampEnd)
        {
            if (_isDisposed)
            {
                previousDataTimestampBegin = new DateTime();
                previousDataTimestampEnd = new DateTime();
                return false;
            }

            _singleThreadInitializationHelper?.ResetWatchdogTimer();

            do
            {
                if (TrySwitchToPreviousFileIfNeeded() == false)
                {
                    break;
                }

                // If there is no time range specified read everything
                if (ReadAllDataOfCurrentFileAccordingToTimeRanges)
                {
                    // Take the last data timestamp
                    do
                    {
                        if (HdHelper.TryDeserializeDateTime(CurrentBinaryReader, out previousDataTimestampBegin, false) == false)
                        {
                            _logger.Error($"HdFilesReader{ReaderName} Cannot convert data in {_fileMappingOrderedByTimestampAsc[CurrentFileMappingIndex].FilePath}");
                            PositionInFile += 8;
                            TryMoveToPreviousRow(8);
                            continue;
                        }
                        if (HdHelper.TryDeserializeDateTime(CurrentBinaryReader, out previousDataTimestampEnd, false) == false)
                        {
                            _logger.Error($"HdFilesReader{ReaderName} Cannot convert data in {_fileMappingOrderedByTimestampAsc[CurrentFileMappingIndex].FilePath}");
                            PositionInFile += 16;
                            TryMoveToPreviousRow(16);
                            continue;
                        }
                        PositionInFile += 16;
                        return true;
                    }
                    while (PositionInFile >= HeaderSizeInBytes);
                }
                else // Read only the file with the range (we have only one time range)
                {
                    // Current TimeRange for this file
                    var timeRange = _timeRangeOrderedByTimestampAsc[_currentTimeRangeIndex];

                    // Take the last data timestamp
                    do
                    {
                        if (HdHelper.TryDeserializeDateTime(CurrentBinaryReader, out previousDataTimestampBegin, false) == false)
                        {
                            _logger.Error($"HdFilesReader{ReaderName} Cannot convert data in {_fileMappingOrderedByTimestampAsc[CurrentFileMappingIndex].FilePath}");
                            PositionInFile += 8;
                            TryMoveToPreviousRow(8);
                            continue;
                        }
                        if (HdHelper.TryDeserializeDateTime(CurrentBinaryReader, out previousDataTimestampEnd, false) == false)
                        {
                            _logger.Error($"HdFilesReader{ReaderName} Cannot convert data in {_fileMappingOrderedByTimestampAsc[CurrentFileMappingIndex].FilePath}");
                            PositionInFile += 16;
                            TryMoveToPreviousRow(16);
                            continue;
                        }
                        PositionInFile += 16;

                        // If current row is within the range, break end return to the caller
                        if (timeRange.IsTimeRangeOverlaping(previousDataTimestampBegin, previousDataTimestampEnd))
                        {
                            return true;
                        }

                        // We need to search backwardly
                        if (timeRange.IncludeMax ? previousDataTimestampBegin > timeRange.Max : previousDataTimestampBegin >= timeRange.Max)
                        {
                            if (TryMoveToPreviousRow(16) == false)
                            {
                                // Undo the move to previous row (to check again the row by timestamp)
                                PositionInFile -= 16;
                                Seek(CurrentBinaryReader.BaseStream, -16);
                                previousDataTimestampBegin = new DateTime();
                                previousDataTimestampEnd = new DateTime();
                                return false;
                            }
                        }
                        else // Our timeRange is in the past of the current data
                        {
                            // If there is no previous range in the same file, move to the previous one
                            if (_currentTimeRangeIndex == 0)
                            {
                                // Undo the move to previous row (to check again the row by timestamp)
                                PositionInFile -= 16;
                                Seek(CurrentBinaryReader.BaseStream, -16);
                                previousDataTimestampBegin = new DateTime();
                                previousDataTimestampEnd = new DateTime();
                                return false;
                            }

                            // An earlier range is tried only when this row's start is not after
                            // that range's end; otherwise the row is stepped over.
                            if (_currentTimeRangeIndex > 0 && (previousDataTimestampBegin <= _timeRangeOrderedByTimestampAsc[_currentTimeRangeIndex - 1].Max))
                            {
                                // Move to the next time range
                                timeRange = _timeRangeOrderedByTimestampAsc[--_currentTimeRangeIndex];
                                // Go back to the beginning of the current data
                                PositionInFile -= 16;
                                Seek(CurrentBinaryReader.BaseStream, -16);
                            }
                            else
                            {
                                if (TryMoveToPreviousRow(16) == false)
                                {
                                    PositionInFile -= 16;
                                    Seek(CurrentBinaryReader.BaseStream, -16);
                                    previousDataTimestampBegin = new DateTime();
                                    previousDataTimestampEnd = new DateTime();
                                    return false;
                                }
                            }
                        }
                    }
                    while (PositionInFile >= HeaderSizeInBytes);
                }
            }
            while (CurrentFileMappingIndex - 1 >= 0);
            previousDataTimestampBegin = new DateTime();
            previousDataTimestampEnd = new DateTime();
            return false;
        }

        protected bool TryMoveToPreviousRow(long numberOfBytesAlreadyReadInCurrentRow)
        {
            // Moves back over the bytes already read in this row and then a full row. Example:
            // RowSize 100 with 8 bytes read moves -108.
            var numberOfBytesToMove = -RowSize - numberOfBytesAlreadyReadInCurrentRow;
            PositionInFile += numberOfBytesToMove;
            if (PositionInFile >= HeaderSizeInBytes)
            {
                Seek(CurrentBinaryReader.BaseStream, numberOfBytesToMove);
                return true;
            }
            // When the previous row would fall inside the header, the reader moves to the last row
            // of the previous file; if none exists, the position change is undone.
            bool isFileSwitchHappen = TrySwitchToPreviousFileIfNeeded();
            if (isFileSwitchHappen == false)
            {
                PositionInFile -= numberOfBytesToMove;
            }
            return isFileSwitchHappen;
        }

        protected bool TryMoveToPreviousFile()
        {
            while (CurrentFileMappingIndex > 0)
            {
                DisposeCurrentBinaryReader();
                _numberOfData = null;
                PositionInFile = 0;
                CurrentFileMappingIndex--;
                OpenCurrentBinaryReader();
                NumberOfReadFiles = NumberOfFiles - CurrentFileMappingIndex - 1;
                // Positions at the last whole row; files with no whole row are skipped by the
                // loop.
                PositionInFile = CurrentFileLength - RowSize;
                if (PositionInFile >= HeaderSizeInBytes)
                {
                    CurrentBinaryReader.BaseStream.Position = PositionInFile;
                    return true;
                }
            }

            return false;
        }

        protected bool TryMoveToNextFile()
        {
            while (CurrentFileMappingIndex + 1 < _fileMappingOrderedByTimestampAsc.Length)
            {
                DisposeCurrentBinaryReader();
                _numberOfData = null;

                CurrentFileMappingIndex++;
                OpenCurrentBinaryReader();
                NumberOfReadFiles = CurrentFileMappingIndex;
                // Files holding only a header or less are skipped.
                if (HeaderSizeInBytes < CurrentFileLength)
                {
                    return true;
                }
            }
            return false;
        }

        protected bool TryMoveToNextRow(long numberOfBytesAlreadyReadInCurrentRow)
        {
            // Moves forward past the rest of the current row. Example: RowSize 100 with 8 bytes
            // read moves 92.
            var numberOfBytesToMove = RowSize - numberOfBytesAlreadyReadInCurrentRow;
            PositionInFile += numberOfBytesToMove;
            if (PositionInFile < CurrentFileLength)
            {
                Seek(CurrentBinaryReader.BaseStream, numberOfBytesToMove);
                return true;
            }
            // The row ends past the file, so the position is clamped to the end before switching
            // to the next file.
            PositionInFile = CurrentFileLength;
            CurrentBinaryReader.BaseStream.Position = CurrentFileLength;
            return TrySwitchToNextFileIfNeeded();
        }

        protected bool IsBeginningOfFile()
        {
            return PositionInFile <= 0;
        }

        /// <summary>
        ///     This method use CurrentFileLength minus PositionInFile whichever is less than the size of one row.
        /// </summary>
        /// <returns>Is End Of File reached.</returns>
        protected bool IsEndOfFile()
        {
            // Fewer than RowSize bytes remain, so no whole row is left to read.
            return CurrentBinaryReader != null && (CurrentFileLength - PositionInFile) < RowSize;
        }

        protected void Seek(Stream stream, long numberOfBytes)
        {
            stream.Position += numberOfBytes;
        }

        protected BinaryReader GetVariableSizeDataBinaryReader(int fileIndex)
        {
            // The variable-size file is kept open while rows come from the same file index.
            if (fileIndex == _currentVariableSizeDataBinaryReaderFileIndex && _currentVariableSizeDataBinaryReader != null)
            {
                return _currentVariableSizeDataBinaryReader;
            }

            DisposeCurrentVariableSizeDataBinaryReader();
            OpenCurrentVariableSizeDataBinaryReader(fileIndex);
            return _currentVariableSizeDataBinaryReader;
        }

        protected void LogRowParseError(Logger logger, DateTime timestamp, int fileIndex)
        {
            if (logger == null)
            {
                throw new ArgumentNullException(nameof(logger));
            }
            logger.Error($"Cannot parse row at timestamp {timestamp} in file {fileIndex}");
        }

        protected virtual void SetReadAllDataInformationForCurrentFile(IHdFileMapping fileMapping)
        {
            // Can only be read all data information if there is no time ranges or there is a time range containing the whole file period
            ReadAllDataOfCurrentFileAccordingToTimeRanges = TimeRanges.Any() == false || TimeRanges.Any(
                                                                t =>
                                                                    t.IsTimeRangeInside(fileMapping.TimeRangeFrom, fileMapping.TimeRangeTo));
        }

        private void OpenCurrentBinaryReader()
        {
            if (CurrentFileMappingIndex >= _fileMappingOrderedByTimestampAsc.Length ||
                CurrentFileMappingIndex < 0)
            {
                return;
            }

            var fileMapping = _fileMappingOrderedByTimestampAsc[CurrentFileMappingIndex];

            _currentBinaryReader = CreateBinaryReaderForFile(fileMapping.FilePath, fileMapping.InternalEndOfFilePosition);

            // In MemoryStream mode the length is held in a field that the previous file may have
            // set, so it is recomputed on every open; a length of -1 means none is known yet in
            // the other mode.
            if (StreamMode == FileArchiveStreamMode.MemoryStream || CurrentFileLength == -1)
            {
                // The usable length never exceeds the recorded internal end of file; a negative
                // end position means none is recorded, so the whole stream length is used.
                var internalBaseStreamLength = fileMapping.InternalEndOfFilePosition < 0
                    ? _currentBinaryReader.BaseStream.Length
                    : Math.Min(_currentBinaryReader.BaseStream.Length, fileMapping.InternalEndOfFilePosition);

                //Files shorter than their HeaderSize (typically happened with files not closed properly in the past)
                if ( internalBaseStreamLength <= HeaderSizeInBytes )
                {
                    // A file no longer than its header holds no rows; keeping its raw length makes
                    // IsEndOfFile true at once and TryMoveToNextFile skip it.
                    CurrentFileLength = internalBaseStreamLength;
                }
                else
                {
                    //InternalBaseStreamLength - HeaderSizeInBytes gives the total length of the rows of the file, plus the few residual bytes left
                    //when the file stopped recording. As data rows are multiple of RowSize, a partial parsed row (not yet complete at time the IDU
                    //Lantaria driver was stopped, for example) can be considered to exist as well. This is the reason of this slightly complex calculation:
                    //we cut the file length on a data row basis.

                    CurrentFileLength = internalBaseStreamLength - (internalBaseStreamLength - HeaderSizeInBytes) % RowSize;
                }
            }

            PositionInFile = 0;
            _logger.Debug("HdFilesReader{0} Open file {1}", ReaderName, fileMapping.FilePath);

            SetReadAllDataInformationForCurrentFile(fileMapping);

            // Read the header of the current file.
            if (TryReadFileHeader() == false)
            {
                _logger.Error("HdFilesReader{0} Cannot read header in file {1}", ReaderName, fileMapping.FilePath);
                // A header that cannot be read is skipped by its fixed size, so row reading still
                // starts after it.
                PositionInFile = HeaderSizeInBytes;
                _currentBinaryReader.BaseStream.Position = HeaderSizeInBytes;
            }
        }

        private void OpenCurrentVariableSizeDataBinaryReader(int fileIndex)
        {
            if (fileIndex >= _fileMappingOrderedByTimestampAsc.Length ||
                fileIndex < 0)
            {
                return;
            }
            var fileMapping = _fileMappingOrderedByTimestampAsc[fileIndex];

            if (fileMapping.HasVariableSizeData)
            {
                _currentVariableSizeDataBinaryReader = CreateBinaryReaderForFile(fileMapping.VariableSizeDataFilePath, fileMapping.InterndralaNixbleFileEndOfFilePosition);
                _currentVariableSizeDataBinaryReaderFileIndex = fileIndex;
                _logger.Debug("HdFilesReader{0} Open variable size file {1}", ReaderName, fileMapping.VariableSizeDataFilePath);
            }
        }

        private bool TrySwitchToNextFileIfNeeded()
        {
            if (IsEndOfFile())
            {
                return TryMoveToNextFile();
            }
            return CurrentBinaryReader != null;
        }

        private bool TrySwitchToPreviousFileIfNeeded()
        {
            if (_fileMappingOrderedByTimestampAsc.Length == 0)
            {
                return false;
            }
            // Reading backward, the current file is kept while the position is at or after the
            // first row.
            return PositionInFile >= HeaderSizeInBytes ? true : TryMoveToPreviousFile();
        }

        private void DisposeCurrentBinaryReader()
        {
            // Clean up the last opened file.
            if (_currentBinaryReader != null)
            {
                _currentBinaryReader.Dispose();
                _currentBinaryReader = null;
                // The index is still that of the file being closed, because callers dispose before
                // changing it.
                _logger.Debug("HdFilesReader{0} Disposing current binary reader for {1}", ReaderName, _fileMappingOrderedByTimestampAsc[CurrentFileMappingIndex].FilePath);
            }
        }

        private void DisposeCurrentVariableSizeDataBinaryReader()
        {
            // Clean up the last opened file.
            if (_currentVariableSizeDataBinaryReader != null)
            {
                _currentVariableSizeDataBinaryReader.Dispose();
                _currentVariableSizeDataBinaryReader = null;
                _logger.Debug("HdFilesReader{0} Disposing variable size data binary reader for {1}", ReaderName, _fileMappingOrderedByTimestampAsc[CurrentFileMappingIndex].VariableSizeDataFilePath);
            }
            _currentVariableSizeDataBinaryReaderFileIndex = -1;
        }

        private BinaryReader CreateBinaryReaderForFile(string filePath, long internalEndOfFile)
        {
            Stream hdFile;
            FileArchiveStreamMode returnedStreamSate;
            // The archive may return a different stream mode than requested; StreamMode is
            // overwritten so that CurrentFileLength reads its value from the matching place
            // afterwards.
            if (FilesArchive.TryOpenFile(filePath, out hdFile, out returnedStreamSate, true, StreamMode, internalEndOfFile))
            {
                StreamMode = returnedStreamSate;
                return new BinaryReader(hdFile);
            }

            throw new IOException("Can't open file" + filePath);
        }

        /// <summary>
        ///     Do a quick binary search to find the approximately location of the wanted data.
        /// </summary>
        private void DoBinarySearch()
        {
            var timeRange = _timeRangeOrderedByTimestampAsc[_currentTimeRangeIndex];
            var counter = 0;
            // Converts the byte position just past the current timestamp into a row index.
            // Example: header 50, RowSize 100, position 158 gives (158 + 92 - 50) / 100 = 2.
            var bottom =
                (PositionInFile + SizeOfRowWithoutTimestamp - HeaderSizeInBytes) / RowSize;
            // Kept so the stream can return to the row where the search started if a timestamp in
            // the middle cannot be parsed.
            var firstIndex = bottom;
            var top = NumberOfData - 1;

            do
            {
                // Searches for the first row whose timestamp is not below timeRange.Min, then
                // leaves the stream on that row's timestamp so the caller reads it next.
                var middle = (bottom + top) / 2;

                PositionInFile = (middle * RowSize) + HeaderSizeInBytes;
                CurrentBinaryReader.BaseStream.Seek(PositionInFile, SeekOrigin.Begin);

                DateTime d;
                if (HdHelper.TryDeserializeDateTime(CurrentBinaryReader, out d, true))
                {
                    // If both are equal, we go one step back.
                    if (timeRange.Min.Equals(d))
                    {
                        // The timestamp was just read, so stepping back 8 bytes leaves the stream
                        // at the start of the matching row, which is read again.
                        CurrentBinaryReader.BaseStream.Seek(-8, SeekOrigin.Current);
                        return;
                    }
                    if (timeRange.Min < d)
                    {
                        top = middle - 1;
                    }
                    else
                    {
                        bottom = middle + 1;
                    }

                    counter++;
                    // The search is capped at a few probes (7 in all), so the result is only an
                    // approximate position and the caller then scans row by row from there.
                    if (counter > NUMBER_OF_SEARCH_TO_DO_USING_BINARY_SEARCH)
                    {
                        break;
                    }
                }
                else
                {
                    _logger.Error("Cannot convert a time in a HdFile");
                    PositionInFile = HeaderSizeInBytes + (RowSize * firstIndex);
                    CurrentBinaryReader.BaseStream.Seek(PositionInFile, SeekOrigin.Begin);
                    return;
                }
            }
            while (bottom <= top);

            // When the search stops early, bottom may still be below the first matching row; the
            // linear scan in the caller covers the remaining distance.
            PositionInFile = (bottom * RowSize) + HeaderSizeInBytes;
            CurrentBinaryReader.BaseStream.Seek(PositionInFile, SeekOrigin.Begin);
        }

        private void CleanAfterTimeout()
        {
            _logger.Error($"Timeout of hd file reader, clean after the timeout");
            // The read lock is released here as well as by Dispose through the helper.
            _filesLock.ExitReadLock();
            Dispose();
        }
    }
}
