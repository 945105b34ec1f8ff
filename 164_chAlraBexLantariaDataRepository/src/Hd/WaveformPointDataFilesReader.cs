using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Reflection;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Filters;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.PrioritizationConstraint;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Extension;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
    /// <summary>
    ///     Reader class for HD waveform point files.
    /// </summary>
    public abstract class WaveformPointDataFilesReader : HdDataFilesReader<WaveformPointDataEntity>
    {
        private readonly Logger _logger = LoggerProvider.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        ///     Initializes a new instance of the <see cref="Hd.WaveformPointDataFilesReader" /> class.
        /// </summary>
        /// <param name="fileMappings">File mappings to read.</param>
        /// <param name="filesArchive">The HD files archive.</param>
        /// <param name="filesLock">Object that is able to lock the files to read</param>
        /// <param name="fileHeaderInformation">Informations on the format of the binary file.</param>
        /// <param name="dataEntity">Concerned data entity in XML configuration.</param>
        /// <param name="dataEntityCacheGroup">Cache object holding duration of files belonging to this data entity.</param>
        /// <param name="timeRanges">Time ranges in which to read.</param>
        /// <param name="streamMode">File access mode to use during reading.</param>
        /// <param name="filterConstraints">
        ///     Constraints applicable for reading, it can be filtering constraint and/or
        ///     prioritization constraint.
        /// </param>
        /// <exception cref="System.NotSupportedException">
        ///     Exception thrown if the sampling is not memorized dynamic (time) sampling.
        /// </exception>
        protected WaveformPointDataFilesReader(IEnumerable<IHdFileMapping> fileMappings, IFilesArchive filesArchive, IFilesLock filesLock, IFileHeaderInformation fileHeaderInformation, WaveformPointDataEntity dataEntity, DataEntityCacheGroup dataEntityCacheGroup, IEnumerable<TimeRange> timeRanges, FileArchiveStreamMode streamMode, params IDataFilterConstraint[] filterConstraints)
            : base(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, dataEntity, dataEntityCacheGroup, streamMode, filterConstraints)
        {
            var waveformDataEntity = dataEntity.ParentWaveformDataEntity;
            if (waveformDataEntity.Sampling.Mode != SamplingMode.FixedFrequency)
                throw new NotSupportedException(@"HD waveform point data reading is supported only for waveform with time memorized sampling.");

            var blockSizeConstraint = filterConstraints.OfType<DateTimePrioritizationConstraint>().FirstOrDefault()?.BlockSize;

            // Memory-stream mode reads in prioritized (min/max per block) fashion; the file-stream
            // mode streams every sample. Any other mode is rejected.
            if (streamMode == FileArchiveStreamMode.MemoryStream)
            {
                // Compute duration of a waveform
                double durationInS = waveformDataEntity.SamplingDuration.ConvertTo(SystemUnitsProvider.Units.Second).Value;
                var waveformDuration = durationInS.FromSecondsWithMaximumPrecision();

                // Compute minimum default block size
                var waveformDeltaT = durationInS * 1000.0 / waveformDataEntity.PointCount;

                // A requested block size is honoured only when it exceeds one sample interval;
                // otherwise the block is one sample interval. Example: 1 s over 1000 points gives
                // 1 ms per sample, so a 0.5 ms request falls back to 1 ms, converted as 1 * 10000
                // = 10000 ticks.
                var blockSize = blockSizeConstraint.HasValue && (blockSizeConstraint.Value.TotalMilliseconds > waveformDeltaT)
                    ? blockSizeConstraint.Value
                    : TimeSpan.FromTicks((long) (waveformDeltaT * TimeSpan.TicksPerMillisecond));

                // Full waveforms are decoded only when a block is shorter than a waveform; when a
                // block covers one or more whole waveforms the per-row stored min and max are
                // enough.
                UsedInternalReader = new WaveformPointPrioritizationInternalReader(this, blockSize, (blockSize < waveformDuration));

                // Read also waveform in the beginning of the time range
                foreach (var timeRange in TimeRanges)
                    timeRange.Max += waveformDuration;

                _logger.Debug(@"WaveformPointDataFilesReader use of WaveformPointPrioritizationInternalReader because waveform duration is {0} s, prioritization is on and block size is {1} s", durationInS, blockSize.TotalSeconds);
            }
            else if (streamMode == FileArchiveStreamMode.SafeFinalizerFileStream)
            {
                UsedInternalReader = new WaveformPointInternalReader(this);

                _logger.Debug(@"WaveformPointDataFilesReader use of WaveformPointInternalReader");
            }
            else
                throw new NotSupportedException();
        }

        /// <summary>
        ///     Wrapper class for HD waveform data.
        /// </summary>
        private class WaveformPointInternalReader : InternalReader<WaveformPointDataFilesReader>
        {
            private readonly Logger _logger = LoggerProvider.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
            private WaveformInfo _currentWaveform;
            private int _currentIndex;

            /// <summary>
            ///     Initializes a new instance of the <see cref="Hd.WaveformPointDataFilesReader.WaveformPointInternalReader" /> class.
            /// </summary>
            /// <param name="parent">Parent data reader used to composed internal data reader.</param>
            public WaveformPointInternalReader(WaveformPointDataFilesReader parent)
                : base(parent, false)
            {
            }

            /// <summary>
            ///     Read next value in files.
            /// </summary>
            /// <param name="dataItem">Returned data item if reading is possible.</param>
            /// <returns>
            ///     Return true if a data item could be read.
            /// </returns>
            public override bool TryRead(out ILantariaDataItem dataItem)
            {
                bool insertGap = false;
                dataItem = null;

                // A new row is fetched only when no waveform is loaded or every sample of the
                // current one has been returned.
                if (_currentWaveform == null || _currentIndex >= _currentWaveform.TimeValues.Length)
                {
                    bool waveformSuccessfullyRead;

                    // Rows that fail to decode are logged and skipped; the loop ends only on a
                    // good waveform or when no rows are left.
                    do
                    {
                        DateTime rowTimestamp;
                        int fileIndex;

                        // Read next waveform
                        if (!Parent.TryGoToNextDataToRead(out rowTimestamp, out fileIndex))
                            return false;

                        // Read binary info from file
                        var rowBytesWithoutTimestamp = Parent.CurrentBinaryReader.ReadBytes(Parent.RowSize - HdDataFile.FileTimestampInformationSize);

                        var previousWaveform = _currentWaveform;
                        // The previous waveform is kept so the start index can skip samples that
                        // overlap it.
                        waveformSuccessfullyRead = Parent.TryReadWaveform(rowBytesWithoutTimestamp, fileIndex, rowTimestamp, out _currentWaveform);

                        // The row payload has been consumed, so the tracked file position moves
                        // past it; the timestamp part was already accounted for by
                        // TryGoToNextDataToRead.
                        Parent.PositionInFile += Parent.RowSize - HdDataFile.FileTimestampInformationSize;

                        if (waveformSuccessfullyRead)
                            _currentIndex = previousWaveform == null ? 0 : _currentWaveform.GetIndexToAvoidOverlapping(previousWaveform, out insertGap);
                        else
                            _logger.Error(@"WaveformPointDataFilesReader cannot read waveform point data entity ""{0}"" in file ""{1}""", Parent.DataEntity.GetName(ConfigurationView.Hardware), Parent);
                    } while (!waveformSuccessfullyRead || _currentIndex >= _currentWaveform.TimeValues.Length);

                }

                // A gap item is placed one tick before the first returned sample and carries NaN;
                // it does not advance the index, so the next call returns that sample itself.
                // insertGap is local, so the gap is emitted only on the call that loaded the
                // waveform.
                if (insertGap)
                    dataItem = new LantariaWaveformPointDataItem(Parent.DataEntity, _currentWaveform.TimeValues[_currentIndex].AddTicks(-1), float.NaN, null);
                else
                {
                    dataItem = new LantariaWaveformPointDataItem(Parent.DataEntity, _currentWaveform.TimeValues[_currentIndex], _currentWaveform.AmplitudeValues[_currentIndex], _currentWaveform.DataQualityErrors);
                    ++Parent.NumberOfAvailableItems;
                    ++Parent.NumberOfReadItems;

                    ++_currentIndex;
                }
                return true;
            }
        }

        /// <summary>
        ///     Abstract method in charge of reading a waveform in an HD file.
        /// </summary>
        /// <param name="rowBytesWithoutTimestamp">All data of the row without the timestamp of the row (8 bytes).</param>
        /// <param name="fileIndex">Index of the reading file.</param>
        /// <param name="timestamp">Timestamp of the row reading.</param>
        /// <returns>Returns true if the reading succeed, else false.</returns>
        protected abstract bool TryReadWaveform(byte[] rowBytesWithoutTimestamp, int fileIndex, DateTime timestamp, out WaveformInfo waveformInfo);

        /// <summary>
        ///     Extract min and max values, of a row in an HD file.
        /// </summary>
        /// <param name="rowBytesWithoutTimestamp">All data of the row without the timestamp of the row (8 bytes).</param>
        /// <param name="timestamp">Timestamp of the row reading.</param>
        /// <param name="minValue">Min value from the file.</param>
        /// <param name="maxValue">Max value from the file.</param>
        protected abstract bool TryGetMinMaxValues(byte[] rowBytesWithoutTimestamp, DateTime timestamp, out float minValue, out DateTime timeOfMinValue, out float maxValue, out DateTime timeOfMaxValue, out IEnumerable<string> dataQualityErrors);

        /// <summary>
        ///     Prioritization reader internal class for HD waveform point data files reader Once the data has been prioritized
        ///     with defined block size.
        /// </summary>
        protected class WaveformPointPrioritizationInternalReader : InternalReader<WaveformPointDataFilesReader>
        {
            private bool _insertGapBefore, _insertGapAfter;
            private bool _readingDataFinished;

            #region Fields

            private readonly Logger _logger = LoggerProvider.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
            private readonly TimeSpan _blockSize;
            private readonly bool _readFullWaveforms;
            private LantariaWaveformPointDataItem _nextDataItemToReturn;
            private WaveformInfo _currentWaveform;
            private int _currentIndex;
            private PendingTimestampMinElteTo _pendingMinElteTo;
            private readonly double _waveformDurationInSecond;

            #endregion

            /// <summary>
            ///     Initializes a new instance of the
            ///     <see cref="Hd.WaveformPointDataFilesReader.WaveformPointPrioritizationInternalReader" /> class.
            /// </summary>
            /// <param name="parent">Parent data reader used to composed internal data reader.</param>
            /// <param name="blockSize">Block size for prioritization algorithm.</param>
            /// <param name="readFullWaveforms">Read all the waveforms or only min and max</param>
            public WaveformPointPrioritizationInternalReader(WaveformPointDataFilesReader parent, TimeSpan blockSize, bool readFullWaveforms)
                : base(parent, false)
            {
                _blockSize = blockSize;
                _readFullWaveforms = readFullWaveforms;
                _waveformDurationInSecond = parent.DataEntity.ParentWaveformDataEntity.SamplingDuration.ConvertTo(SystemUnitsProvider.Units.Second).Value;
            }

            /// <summary>
            ///     Read next value in files ordered the way it should arrived in case of priorization i.e. taking blockSize into
            ///     account.
            /// </summary>
            /// <param name="dataItem">Returned data item if reading is possible.</param>
            /// <returns>
            ///     Return true if a data item could be read.
            /// </returns>
            public override bool TryRead(out ILantariaDataItem dataItem)
            {
                // Use value already read
                if (_nextDataItemToReturn != null)
                {
                    // The second point of a min/max pair buffered by the previous call is returned
                    // before any new block is read.
                    dataItem = _nextDataItemToReturn;
                    _nextDataItemToReturn = null;
                    ++Parent.NumberOfReadItems;
                    return true;
                }

                if (TryReadMinMaxValues(out DateTime timeOfMinValue, out DateTime timeOfMaxValue, out var minValue, out var maxValue, out var minDataQualityErrors, out var elteToQualityErrors))
                {
                    // Both values NaN is the marker produced by the gap helpers, so a single gap
                    // item is returned.
                    if (float.IsNaN(minValue) && float.IsNaN(maxValue))
                    {
                        // we are dealing with a gap data item
                        dataItem = new LantariaWaveformPointDataItem(Parent.DataEntity, timeOfMinValue, minValue, minDataQualityErrors);
                    }
                    else
                    {
                        // normal data item
                        if (timeOfMinValue < timeOfMaxValue)
                        {
                            dataItem = new LantariaWaveformPointDataItem(Parent.DataEntity, timeOfMinValue, minValue, minDataQualityErrors);
                            _nextDataItemToReturn = new LantariaWaveformPointDataItem(Parent.DataEntity, timeOfMaxValue, maxValue, elteToQualityErrors);
                        }
                        else
                        {
                            dataItem = new LantariaWaveformPointDataItem(Parent.DataEntity, timeOfMaxValue, maxValue, elteToQualityErrors);
                            _nextDataItemToReturn = timeOfMinValue != timeOfMaxValue
                                ? new LantariaWaveformPointDataItem(Parent.DataEntity, timeOfMinValue, minValue, minDataQualityErrors)
                                : null;
                        }
                    }
                    ++Parent.NumberOfReadItems;
                    return true;
                }
                dataItem = null;
                return false;
            }

            [SuppressMessage("ReSharper", "CompareOfFloatsByEqualityOperator")]
            private bool TryReadMinMaxValues(out DateTime timeOfMinValue, out DateTime timeOfMaxValue, out float minValue, out float maxValue, out IEnumerable<string> minDataQualityErrors, out IEnumerable<string> elteToQualityErrors)
            {
                if (!_readFullWaveforms)
                    return TryReadBasedOnMinMaxValues(out timeOfMinValue, out timeOfMaxValue, out minValue, out maxValue, out minDataQualityErrors, out elteToQualityErrors);
                return TryReadBasedOnFullWaveform(out timeOfMinValue, out timeOfMaxValue, out minValue, out maxValue, out minDataQualityErrors, out elteToQualityErrors);
            }

            private bool TryReadBasedOnFullWaveform(out DateTime timeOfMinValue, out DateTime timeOfMaxValue, out float minValue, out float maxValue, out IEnumerable<string> minDataQualityErrors, out IEnumerable<string> elteToQualityErrors)
            {
                // Out parameters get placeholder values so every early return is valid; callers
                // rely on the bool result, not on these values.
                minValue = 0.0f;
                maxValue = 0.0f;
                timeOfMinValue = new DateTime();
                timeOfMaxValue = new DateTime();
                minDataQualityErrors = Enumerable.Empty<string>();
                elteToQualityErrors = Enumerable.Empty<string>();

                try
                {
                    // insert gap value at the end of the reading    
                    if (_insertGapAfter)
                    {
                        GetEndGapValues(out timeOfMinValue, out timeOfMaxValue, out minValue, out maxValue);
                        _insertGapAfter = false;

                        return true;
                    }

                    if (_readingDataFinished)
                        return false;

                    // insert gap value at the beginning of the reading if needed
                    if (_insertGapBefore)
                    {
                        GetStartGapValues(out timeOfMinValue, out timeOfMaxValue, out minValue, out maxValue);
                        _insertGapBefore = false;

                        return true;
                    }

                    // Reading the first waveform. Seeking the first waveform to read

                    if (_currentWaveform == null)
                    {
                        bool waveformSuccessfullyRead;
                        // Read next waveform
                        do
                        {
                            DateTime rowTimestamp;
                            int fileIndex;

                            // Read next waveform
                            if (!Parent.TryGoToNextDataToRead(out rowTimestamp, out fileIndex, IsDataInRange))
                                return false;

                            // Read binary info from file
                            var rowBytesWithoutTimestamp = Parent.CurrentBinaryReader.ReadBytes(Parent.RowSize - HdDataFile.FileTimestampInformationSize);

                            waveformSuccessfullyRead = Parent.TryReadWaveform(rowBytesWithoutTimestamp, fileIndex, rowTimestamp, out _currentWaveform);

                            Parent.PositionInFile += Parent.RowSize - HdDataFile.FileTimestampInformationSize;

                            if (waveformSuccessfullyRead)
                                _currentIndex = 0;
                            else
                                _logger.Error(@"WaveformPointDataFilesReader cannot read waveform point data entity ""{0}"" in file ""{1}""", Parent.DataEntity.GetName(ConfigurationView.Hardware), Parent);
                        } while (!waveformSuccessfullyRead);

                        // If the first waveform starts more than one block after the earliest
                        // range start, a NaN gap is emitted first; its samples are returned on the
                        // next call since _currentIndex stays 0.
                        if (IsGapNeededAtTheBeginning())
                        {
                            GetStartGapValues(out timeOfMinValue, out timeOfMaxValue, out minValue, out maxValue);
                            minDataQualityErrors = Enumerable.Empty<string>();
                            elteToQualityErrors = Enumerable.Empty<string>();

                            return true;
                        }
                    }

                    var waveformTimeValues = _currentWaveform.TimeValues;
                    var waveformAmplitudeValues = _currentWaveform.AmplitudeValues;

                    var isAnIndexRead = false;
                    // Blocks are aligned to the first sample not yet returned, not to fixed
                    // wall-clock boundaries. Example: a 10 ms block starting at sample time
                    // 12:00:00.004 collects samples before 12:00:00.014.
                    var endTimeOfCurrentBlock = waveformTimeValues[_currentIndex] + _blockSize;  //Compute the end time of the current block

                    while (_currentIndex < waveformTimeValues.Length && waveformTimeValues[_currentIndex] < endTimeOfCurrentBlock)
                    {
                        ++Parent.NumberOfAvailableItems;
                        var currentDateTimeValue = waveformTimeValues[_currentIndex];
                        var currentAmplitudeValue = waveformAmplitudeValues[_currentIndex];

                        // Update min timestamp
                        if (!isAnIndexRead || currentAmplitudeValue < minValue)
                        {
                            timeOfMinValue = currentDateTimeValue;
                            minValue = currentAmplitudeValue;
                            minDataQualityErrors = _currentWaveform.DataQualityErrors;
                        }
                        //Update max timestamp
                        if (!isAnIndexRead || currentAmplitudeValue > maxValue)
                        {
                            timeOfMaxValue = currentDateTimeValue;
                            maxValue = currentAmplitudeValue;
                            elteToQualityErrors = _currentWaveform.DataQualityErrors;
                        }

                        isAnIndexRead = true;
                        Parent.LastReadTimeStamp = currentDateTimeValue;

                        // Go to next value in waveform
                        _currentIndex++;

                        // Seek a new waveform if no more data are left in the current one
                        while (_currentIndex >= waveformTimeValues.Length)
                        {
                            DateTime rowTimestamp;
                            int fileIndex;

                            // Read next waveform
                            if (!Parent.TryGoToNextDataToRead(out rowTimestamp, out fileIndex, IsDataInRange))
                            {
                                // With no more rows, the parent is disposed and the partial block
                                // is still returned; a trailing gap, if needed, comes on the next
                                // call.
                                Parent.Dispose();
                                _readingDataFinished = true;
                                _insertGapAfter = IsGapNeededAtTheEnd();
                                return true;
                            }

                            // Read binary info from file
                            var rowBytesWithoutTimestamp = Parent.CurrentBinaryReader.ReadBytes(Parent.RowSize - HdDataFile.FileTimestampInformationSize);

                            var previousWaveform = _currentWaveform;
                            WaveformInfo readWaveform;
                            if (Parent.TryReadWaveform(rowBytesWithoutTimestamp, fileIndex, rowTimestamp, out readWaveform))
                            {
                                _currentWaveform = readWaveform;
                                // Samples already covered by the previous waveform are skipped; a
                                // gap flag set here is emitted as a NaN item on the next call,
                                // before this waveform's samples.
                                _currentIndex = _currentWaveform.GetIndexToAvoidOverlapping(previousWaveform, out _insertGapBefore);
                                waveformTimeValues = _currentWaveform.TimeValues;
                                waveformAmplitudeValues = _currentWaveform.AmplitudeValues;
                            }
                            else
                                _logger.Error(@"WaveformPointDataFilesReader cannot read waveform point data entity ""{0}"" in file ""{1}""", Parent.DataEntity.GetName(ConfigurationView.Hardware), Parent);

                            Parent.PositionInFile += Parent.RowSize - HdDataFile.FileTimestampInformationSize;
                        }
                    }

                    // only insert mid and end gap if the first valid index in a waveform being read is not the first item of this waveform
                    if (!isAnIndexRead && IsGapNeededAtTheEnd())
                    {
                        GetEndGapValues(out timeOfMinValue, out timeOfMaxValue, out minValue, out maxValue);
                        minDataQualityErrors = Enumerable.Empty<string>();
                        elteToQualityErrors = Enumerable.Empty<string>();
                        _readingDataFinished = true;

                        return true;
                    }

                    return isAnIndexRead;
                }
                catch (Exception e)
                {
                    _logger.Error(e);
                    return false;
                }
            }

            private bool IsDataInRange(DateTime timestamp, TimeRange timeRange)
            {
                try
                {
                    // A row covers the interval from its timestamp minus one waveform duration up
                    // to its timestamp; it is in range when that interval overlaps the range.
                    return timeRange.IsTimeRangeOverlaping(timestamp.Subtract(_waveformDurationInSecond.FromSecondsWithMaximumPrecision()), timestamp);
                }
                catch (Exception e)
                {
                    _logger.Error(e, @"WaveformPointDataFilesReader cannot check file range");
                    return false;
                }
            }

            private bool IsGapNeededAtTheBeginning()
            {
                if (_currentWaveform == null)
                {
                    return false;
                }

                if (Parent.TimeRanges != null &&
                    Parent.TimeRanges.Any())
                {
                    var firstTime = Parent.TimeRanges.Min(r => r.Min);
                    // Compares against the earliest Min among all ranges; a difference of exactly
                    // one block size does not count as a gap.
                    if (_currentWaveform.TimeValues[0] - firstTime > _blockSize)
                    {
                        return true;
                    }
                }

                return false;
            }

            private bool IsGapNeededAtTheEnd()
            {
                if (_currentWaveform == null)
                    return false;

                var waveformTimeValuesMaxIndex = _currentWaveform.TimeValues.Length;
                // only insert mid and end gap if the first valid index in a waveform being read is not the first item of this waveform
                if (_currentIndex >= waveformTimeValuesMaxIndex &&
                    Parent.TimeRanges != null &&
                    Parent.TimeRanges.Any())
                {
                    var lastTime = Parent.TimeRanges.Max(r => r.Max);
                    if (lastTime - _currentWaveform.TimeValues[waveformTimeValuesMaxIndex - 1] > _blockSize)
                        return true;
                }

                return false;
            }

            // the gap will be written in an empty data item, its timestamp will be one tick before the
            // beginning of this waveform and no dataqualityerrors will be associated with it
            // it will be inserted with a null amplitude value
            private void GetStartGapValues(out DateTime timeOfMinValue, out DateTime timeOfMaxValue, out float minValue, out float maxValue)
            {
                // One tick before the first sample keeps the gap strictly ahead of real data, so
                // it never shares a timestamp with a sample.
                timeOfMinValue = _currentWaveform.TimeValues[0].AddTicks(-1);
                timeOfMaxValue = timeOfMinValue;
                minValue = float.NaN;
                maxValue = float.NaN;
            }
            // the gap will be written in an empty data item, its timestamp will be one tick after the
            // end of this waveform and no dataqualityerrors will be associated with it
            // it will be inserted with a null amplitude value
            private void GetEndGapValues(out DateTime timeOfMinValue, out DateTime timeOfMaxValue, out float minValue, out float maxValue)
            {
                var waveformTimeValuesMaxIndex = _currentWaveform.TimeValues.Length - 1;
                // One tick after the last sample keeps the gap strictly after the real data.
                timeOfMinValue = _currentWaveform.TimeValues[waveformTimeValuesMaxIndex].AddTicks(1);
                timeOfMaxValue = timeOfMinValue;
                minValue = float.NaN;
                maxValue = float.NaN;
            }

            [SuppressMessage("ReSharper", "CompareOfFloatsByEqualityOperator")]
            private bool TryReadBasedOnMinMaxValues(out DateTime timeOfMinValue, out DateTime timeOfMaxValue, out float minValue, out float maxValue, out IEnumerable<string> minDataQualityErrors, out IEnumerable<string> elteToQualityErrors)
            {
                minValue = 0.0f;
                maxValue = 0.0f;
                timeOfMinValue = new DateTime();
                timeOfMaxValue = new DateTime();
                minDataQualityErrors = Enumerable.Empty<string>();
                elteToQualityErrors = Enumerable.Empty<string>();

                try
                {
                    var rowTimestamp = new DateTime();
                    var firstRowTimestamp = new DateTime();
                    bool readSuccessful = false, isFirstValueRead = false, endBlockSizeRowPointReached = false;

                    // A row that started the next block is buffered in _pendingMinElteTo and
                    // consumed first on the following call, so no row is read twice or lost.
                    while (!endBlockSizeRowPointReached && (_pendingMinElteTo != null || Parent.TryGoToNextDataToRead(out rowTimestamp)))
                    {
                        bool minMaxSuccessfullyRead;
                        float loopedMinValue, loopedMaxValue;
                        DateTime loopedTimeOfMinValue, loopedTimeOfMaxValue;
                        IEnumerable<string> loopedDataQualityErrors;

                        if (_pendingMinElteTo != null)
                        {
                            rowTimestamp = _pendingMinElteTo.WaveformTimestamp;
                            loopedMinValue = _pendingMinElteTo.MinValue;
                            loopedMaxValue = _pendingMinElteTo.MaxValue;
                            loopedTimeOfMinValue = _pendingMinElteTo.TimeOfMinValue;
                            loopedTimeOfMaxValue = _pendingMinElteTo.TimeOfMaxValue;
                            loopedDataQualityErrors = _pendingMinElteTo.DataQualityErrors;

                            minMaxSuccessfullyRead = true;
                            _pendingMinElteTo = null;
                        }
                        else
                        {
                            // Read binary info from file
                            var rowBytesWithoutTimestamp = Parent.CurrentBinaryReader.ReadBytes(Parent.RowSize - HdDataFile.FileTimestampInformationSize);

                            // Build minvalue with next waveform
                            minMaxSuccessfullyRead = Parent.TryGetMinMaxValues(rowBytesWithoutTimestamp, rowTimestamp, out loopedMinValue, out loopedTimeOfMinValue, out loopedMaxValue, out loopedTimeOfMaxValue, out loopedDataQualityErrors);
                            // Get position of next run
                            Parent.PositionInFile += Parent.RowSize - HdDataFile.FileTimestampInformationSize;

                            if (!minMaxSuccessfullyRead)
                                _logger.Error(@"WaveformPointDataFilesReader cannot read waveform point data entity ""{0}"" in file ""{1}""", Parent.DataEntity.GetName(ConfigurationView.Hardware), Parent);
                        }

                        // The default DateTime doubles as the not-yet-set marker for the block
                        // start.
                        if (firstRowTimestamp == new DateTime())
                            firstRowTimestamp = rowTimestamp;

                        // Rows are grouped by row timestamp: the first row whose timestamp is more
                        // than one block after the block's first row closes the block and is kept
                        // for the next one.
                        endBlockSizeRowPointReached = rowTimestamp > firstRowTimestamp + _blockSize;

                        if (minMaxSuccessfullyRead)
                        {
                            if (endBlockSizeRowPointReached)
                                _pendingMinElteTo = new PendingTimestampMinElteTo(rowTimestamp, loopedMinValue, loopedMaxValue, loopedTimeOfMinValue, loopedTimeOfMaxValue, loopedDataQualityErrors);
                            else
                            {
                                // Each aggregated row counts as a full waveform of points for the
                                // available-items statistic.
                                Parent.NumberOfAvailableItems += Parent.DataEntity.ParentWaveformDataEntity.PointCount;

                                if (!isFirstValueRead || loopedMinValue < minValue)
                                {
                                    minValue = loopedMinValue;
                                    timeOfMinValue = loopedTimeOfMinValue;
                                    minDataQualityErrors = loopedDataQualityErrors;
                                    isFirstValueRead = true;
                                }
                                // readSuccessful plays the same first-value role for the max that
                                // isFirstValueRead plays for the min.
                                if (!readSuccessful || loopedMaxValue > maxValue)
                                {
                                    maxValue = loopedMaxValue;
                                    timeOfMaxValue = loopedTimeOfMaxValue;
                                    elteToQualityErrors = loopedDataQualityErrors;
                                    readSuccessful = true;
                                }

                                Parent.LastReadTimeStamp = rowTimestamp;
                            }                                
                        }
                    }

                    // No row was seen at all, so reading is over and the parent is released.
                    if (firstRowTimestamp == new DateTime())
                    {
                        Parent.Dispose();
                        return false;
                    }

                    // When the loop ran out of rows instead of closing a block, the position is
                    // moved to the end of the current file.
                    if (!endBlockSizeRowPointReached)
                        Parent.PositionInFile = Parent.CurrentFileLength;

                    // When every row in the block failed to decode, the next block is read if more
                    // rows follow; otherwise false ends the data.
                    return isFirstValueRead || (endBlockSizeRowPointReached && TryReadBasedOnMinMaxValues(out timeOfMinValue, out timeOfMaxValue, out minValue, out maxValue, out minDataQualityErrors, out elteToQualityErrors));
                }
                catch (Exception e)
                {
                    _logger.Error(e);
                    return false;
                }
            }
        }
    }
}
