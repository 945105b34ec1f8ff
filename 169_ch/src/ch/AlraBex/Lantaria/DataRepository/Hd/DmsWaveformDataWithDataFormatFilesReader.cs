/*
 * Reads DMS waveform files row by row. After an 8-byte timestamp, each fixed-size row holds speed,
 * flags, delta times, sampling frequencies, DC and CMV values, min/max values with their times, a
 * scale range, a tacho timestamp and an offset into a separate variable-size data stream.
 * TryReadFileHeader stores a header per file mapping index when a file starts, and TryParse looks
 * that header up by the same index, so a file's header must be read before its rows. Unless
 * HeaderOnly is set, the header's point count, data format and scale range drive decoding of the
 * waveform points from the variable-size stream.
 */
using ch.AlraBex.Lantaria; 
using ch.AlraBex.Lantaria.Common.Configuration.Cache; 
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities; 
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data; 
using ch.AlraBex.Lantaria.Configuration.Dms; 
using ch.AlraBex.Lantaria.Data.Dms; 
using ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess.FilesAccess.FileHeader; 
using ch.AlraBex.Lantaria.DataRepository.Hd.Dms; 
using System; 
using System.Collections.Generic; 
using System.Linq; 
 
namespace ch.AlraBex.Lantaria.DataRepository.Hd 
{ 
    // Version 7.0: contains a data block with values. 
    internal class DmsWaveformDataWithDataFormatFilesReader : HdWaveformIndexedDataFilesReader 
    { 
        /// <summary>
        /// Serves two purposes: the constructor checks every mapping against it, and it selects
        /// RowSize from the file definition's VersionInfos.
        /// </summary>
        private static readonly Version _version = new(7, 0); 
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(DmsWaveformDataWithDataFormatFilesReader)); 
        /// <summary>
        /// Keyed by file mapping index. TryReadFileHeader fills it and TryParse reads it. Only the
        /// first header stored for an index is kept.
        /// </summary>
        private readonly Dictionary<int, WaveformDataHeader> _headersByFileIndex = new(); 
        protected override int RowSize { get; } = DmsWaveformDataFileDefinition.FileDefinition.VersionInfos[_version].RowSize; 
 
        public DmsWaveformDataWithDataFormatFilesReader( 
            IEnumerable<IHdFileMapping> fileMappings, 
            IFilesArchive filesArchive, 
            IFilesLock filesLock, 
            IFileHeaderInformation fileHeaderInformation, 
            IDmsWaveformDataEntity dataEntity, 
            DataEntityCacheGroup dataEntityCacheGroup, 
            IEnumerable<Lantaria.Common.Configuration.Range.TimeRange> timeRanges, 
            bool headerOnly, 
            FileArchiveStreamMode streamMode, 
            params Lantaria.Common.Configuration.Filters.Data.IDataFilterConstraint[] filterConstraints) 
            : base(fileMappings, filesArchive, filesLock, fileHeaderInformation, dataEntity, dataEntityCacheGroup, timeRanges, headerOnly, streamMode, filterConstraints) 
        { 
            // Each mapping must equal _version exactly; agreeing with the other mappings is not
            // enough. An empty sequence passes, because All returns true for it.
            if (!fileMappings.All(fm => Equals(fm.FileVersion, _version))) 
            { 
                throw new InvalidOperationException("All file mappings must have the same version."); 
            } 
        } 
 
        #region Row parsing 
 
        /// <summary>
        /// Fields are read strictly in sequence, and dataIndex advances by each field's size.
        /// Reading starts at offset 8, so the array must keep 8 bytes ahead of HasSpeed. Traced
        /// offsets: HasSpeed 8, speeds 9 and 13, flags 17, delta times 21 and 29, sampling
        /// frequencies 37 and 41, DC 45 and 49, CMV 53 and 57, point count 61, min 65, its time 69,
        /// max 77, its time 81, scale range 89 and 93, tacho 97, stream position 105. That makes
        /// 113 bytes in all. The first failed read logs its field and offset and returns false.
        /// </summary>
        internal static bool TryParseRow( 
            byte[] rowBytesWithoutTimestamp, 
            out bool hasSpeed, 
            out float startSpeedValue, 
            out float endSpeedValue, 
            out DmsDataFlags dataFlags, 
            out TimeSpan startDeltaTime, 
            out TimeSpan endDeltaTime, 
            out float startSamplingFrequency, 
            out float endSamplingFrequency, 
            out float startDcValue, 
            out float endDcValue, 
            out float startCmvValue, 
            out float endCmvValue, 
            out int pointCountPerRotation, 
            out float minValue, 
            out DateTime timeOfMinValue, 
            out float maxValue, 
            out DateTime timeOfMaxValue, 
            out DateTime tachoTimestamp, 
            out long positionInVariableSizeDataStream) 
        { 
            var dataIndex = 8; //// after timestamp 
 
            // Every out parameter is assigned before the first read, because each early return
            // still has to leave them all set. Float fields start as NaN, so any field left unread
            // after a failure shows as NaN rather than as a plausible 0.
            startSpeedValue = float.NaN; 
            endDeltaTime = 
            startDeltaTime = default; 
            endSpeedValue = 
            startSamplingFrequency = 
            endSamplingFrequency = 
            startCmvValue = 
            endCmvValue = 
            startDcValue = 
            endDcValue = float.NaN; 
            dataFlags = 0; 
            pointCountPerRotation = 0; 
            minValue = 
            maxValue = float.NaN; 
            timeOfMinValue = 
            timeOfMaxValue = 
            tachoTimestamp = default; 
            positionInVariableSizeDataStream = 0L; 
 
            // HasSpeed takes one byte, since sizeof(bool) is 1.
            if (!rowBytesWithoutTimestamp.TryParseBoolean(dataIndex, out hasSpeed)) 
            { 
                _logger.Error($"Error reading HasSpeed from row at index {dataIndex}. Data length: {rowBytesWithoutTimestamp.Length}."); 
                return false; 
            } 
 
            dataIndex += sizeof(bool); 
 
            if (!rowBytesWithoutTimestamp.TryParseFloat(dataIndex, out startSpeedValue)) 
            { 
                _logger.Error($"Error reading SpeedValue start from row at index {dataIndex}. Data length: {rowBytesWithoutTimestamp.Length}."); 
                return false; 
            } 
 
            dataIndex += sizeof(float); 
 
            if (!rowBytesWithoutTimestamp.TryParseFloat(dataIndex, out endSpeedValue)) 
            { 
                _logger.Error($"Error reading SpeedValue end from row at index {dataIndex}. Data length: {rowBytesWithoutTimestamp.Length}."); 
                return false; 
            } 
 
            dataIndex += sizeof(float); 
 
            // The flags are stored as a 4-byte unsigned value and are converted to DmsDataFlags by
            // HdHelper.
            if (!HdHelper.TryParseEnumFromUInt(rowBytesWithoutTimestamp, dataIndex, out dataFlags)) 
            { 
                _logger.Error($"Error reading Data flags from row at index {dataIndex}. Data length: {rowBytesWithoutTimestamp.Length}."); 
                return false; 
            } 
 
            dataIndex += sizeof(uint); 
 
            // Each TimeSpan and DateTime field takes 8 bytes, so the index advances by
            // sizeof(long) after each one.
            if (!rowBytesWithoutTimestamp.TryParseTimeSpan(dataIndex, out startDeltaTime)) 
            { 
                _logger.Error($"Error reading Delta time from row at index {dataIndex}. Data length: {rowBytesWithoutTimestamp.Length}."); 
                return false; 
            } 
 
            dataIndex += sizeof(long); 
 
            if (!rowBytesWithoutTimestamp.TryParseTimeSpan(dataIndex, out endDeltaTime)) 
            { 
                _logger.Error($"Error reading Delta time from row at index {dataIndex}. Data length: {rowBytesWithoutTimestamp.Length}."); 
                return false; 
            } 
 
            dataIndex += sizeof(long); 
 
            if (!rowBytesWithoutTimestamp.TryParseFloat(dataIndex, out startSamplingFrequency)) 
            { 
                _logger.Error($"Error reading SamplingFrequency from row at index {dataIndex}. Data length: {rowBytesWithoutTimestamp.Length}."); 
                return false; 
            } 
 
            dataIndex += sizeof(float); 
 
            if (!rowBytesWithoutTimestamp.TryParseFloat(dataIndex, out endSamplingFrequency)) 
            { 
                _logger.Error($"Error reading SamplingFrequency from row at index {dataIndex}. Data length: {rowBytesWithoutTimestamp.Length}."); 
                return false; 
            } 
 
            dataIndex += sizeof(float); 
 
            if (!rowBytesWithoutTimestamp.TryParseFloat(dataIndex, out startDcValue)) 
            { 
                _logger.Error($"Error reading DcValue from row at index {dataIndex}. Data length: {rowBytesWithoutTimestamp.Length}."); 
                return false; 
            } 
 
            dataIndex += sizeof(float); 
 
            if (!rowBytesWithoutTimestamp.TryParseFloat(dataIndex, out endDcValue)) 
            { 
                _logger.Error($"Error reading DcValue from row at index {dataIndex}. Data length: {rowBytesWithoutTimestamp.Length}."); 
                return false; 
            } 
 
            dataIndex += sizeof(float); 
 
            if (!rowBytesWithoutTimestamp.TryParseFloat(dataIndex, out startCmvValue)) 
            { 
                _logger.Error($"Error reading CmvValue from row at index {dataIndex}. Data length: {rowBytesWithoutTimestamp.Length}."); 
                return false; 
            } 
 
            dataIndex += sizeof(float); 
 
            if (!rowBytesWithoutTimestamp.TryParseFloat(dataIndex, out endCmvValue)) 
            { 
                _logger.Error($"Error reading CmvValue from row at index {dataIndex}. Data length: {rowBytesWithoutTimestamp.Length}."); 
                return false; 
            } 
 
            dataIndex += sizeof(float); 
 
            // The point count per rotation is later combined with the start sampling frequency in
            // TryParse to build the sampling settings.
            if (!rowBytesWithoutTimestamp.TryParseInt(dataIndex, out pointCountPerRotation)) 
            { 
                _logger.Error($"Error reading PointCountPerRotation from row at index {dataIndex}. Data length: {rowBytesWithoutTimestamp.Length}."); 
                return false; 
            } 
 
            dataIndex += sizeof(int); 
 
            if (!rowBytesWithoutTimestamp.TryParseFloat(dataIndex, out minValue)) 
            { 
                _logger.Error($"Error reading Min value from row at index {dataIndex}. Data length: {rowBytesWithoutTimestamp.Length}."); 
                return false; 
            } 
 
            dataIndex += sizeof(float); 
 
            if (!rowBytesWithoutTimestamp.TryParseDateTime(dataIndex, out timeOfMinValue)) 
            { 
                _logger.Error($"Error reading Time of min value from row at index {dataIndex}. Data length: {rowBytesWithoutTimestamp.Length}."); 
                return false; 
            } 
 
            dataIndex += sizeof(long); 
 
            if (!rowBytesWithoutTimestamp.TryParseFloat(dataIndex, out maxValue)) 
            { 
                _logger.Error($"Error reading Max value from row at index {dataIndex}. Data length: {rowBytesWithoutTimestamp.Length}."); 
                return false; 
            } 
 
            dataIndex += sizeof(float); 
 
            if (!rowBytesWithoutTimestamp.TryParseDateTime(dataIndex, out timeOfMaxValue)) 
            { 
                _logger.Error($"Error reading Time of max value from row at index {dataIndex}. Data length: {rowBytesWithoutTimestamp.Length}."); 
                return false; 
            } 
 
            dataIndex += sizeof(long); 
 
            // The scale range min and max are read only to check and step over their bytes, and
            // their values are discarded. TryParse takes the scale range from the file header
            // instead.
            if (!rowBytesWithoutTimestamp.TryParseFloat(dataIndex, out float _)) 
            { 
                _logger.Error($"Error reading Scale range min value from row at index {dataIndex}. Data length: {rowBytesWithoutTimestamp.Length}."); 
                return false; 
            } 
 
            dataIndex += sizeof(float); 
 
            if (!rowBytesWithoutTimestamp.TryParseFloat(dataIndex, out float _)) 
            { 
                _logger.Error($"Error reading Scale range max value from row at index {dataIndex}. Data length: {rowBytesWithoutTimestamp.Length}."); 
                return false; 
            } 
 
            dataIndex += sizeof(float); 
 
            if (!rowBytesWithoutTimestamp.TryParseDateTime(dataIndex, out tachoTimestamp)) 
            { 
                _logger.Error($"Error reading Tachy timestamp from row at index {dataIndex}. Data length: {rowBytesWithoutTimestamp.Length}."); 
                return false; 
            } 
 
            dataIndex += sizeof(long); 
 
            // The last field is the offset at which this row's points begin in the variable-size
            // data stream.
            if (!rowBytesWithoutTimestamp.TryParseLong(dataIndex, out positionInVariableSizeDataStream)) 
            { 
                _logger.Error($"Error reading Position in variable size data stream from row at index {dataIndex}. Data length: {rowBytesWithoutTimestamp.Length}."); 
                return false; 
            } 
 
            return true; 
        } 
 
        #endregion Row parsing 
 
        #region FileReaderBase implementation 
 
        /// <summary>
        /// Needs the header stored for fileIndex. It parses the fixed row, and unless HeaderOnly is
        /// set, decodes the points from the variable-size stream. A failure in either step yields a
        /// null item and false. Only the fixed-row failure is logged here.
        /// </summary>
        protected override bool TryParse(DateTime timestamp, byte[] rowBytesWithoutTimestamp, int fileIndex, out ILantariaDataItem? dataItem) 
        { 
            // A missing header throws rather than returning false, because it means
            // TryReadFileHeader did not store one for this file.
            if (!_headersByFileIndex.TryGetValue(fileIndex, out var header) || header == null) 
            { 
                throw new InvalidOperationException($"The header for reading at file index {fileIndex} is null); This is not allowed."); 
            } 
 
            float[]? points = null; 
            if (!TryParseRow( 
                    rowBytesWithoutTimestamp, 
                    out var hasSpeed, 
                    out var speed1, 
                    out var speed2, 
                    out var dataFlags, 
                    out var deltaTime1, 
                    out var deltaTime2, 
                    out var samplingFrequency1, 
                    out var samplingFrequency2, 
                    out var dc1, 
                    out var dc2, 
                    out var cmv1, 
                    out var cmv2, 
                    out var pointCountPerRotation, 
                    out var minValue, 
                    out var timeOfMinValue, 
                    out var maxValue, 
                    out var timeOfMaxValue, 
                    out var timestampTacho, 
                    out var positionInVariableSizeDataStream)) 
            { 
                LogRowParseError(_logger, timestamp, fileIndex); 
                dataItem = null; 
                return false; 
            } 
 
            // In header-only mode the variable-size stream is never touched, and points stays
            // null.
            if (!HeaderOnly) 
            { 
                // The point count and data format from the header decide how the bytes at the
                // row's stream position are decoded. The header's scale range min and max are
                // passed along with them.
                if (!TryParseVariableSizeDataRow( 
                    GetVariableSizeDataBinaryReader(fileIndex), 
                    positionInVariableSizeDataStream, 
                    header.PointCount, 
                    header.DataFormat, 
                    header.ScaleRange.Min, 
                    header.ScaleRange.Max, 
                    out points)) 
                { 
                    dataItem = null; 
                    return false; 
                } 
            } 
 
            // The two-argument constructor is used when no points were decoded. Every value parsed
            // from the row is then dropped, and the item carries only the entity and the
            // timestamp. Sampling settings come from the point count per rotation and the start
            // sampling frequency only. The end frequency is passed on separately.
            dataItem = points == null 
                ? new DmsWaveformDataItem(DataEntity, timestamp) 
                : new DmsWaveformDataItem( 
                    DataEntity, 
                timestamp, 
                    points, 
                    DmsSamplingSettings.GetSamplingSettings(pointCountPerRotation, samplingFrequency1), 
                    hasSpeed, 
                    speed1, 
                    speed2, 
                    deltaTime1, 
                    deltaTime2, 
                    samplingFrequency1, 
                    samplingFrequency2, 
                    dc1, 
                    dc2, 
                    cmv1, 
                    cmv2, 
                    dataFlags, 
                    pointCountPerRotation, 
                    timestampTacho); 
 
            return true; 
        } 
 
        #endregion FileReaderBase implementation 
 
        #region WaveformDataFileReaderBase implementation 
 
        /// <summary>
        /// Acts only at the start of a file; at any other position it returns true without reading.
        /// It reads the header from the current reader, stores it under the current mapping index,
        /// and moves PositionInFile past it so that row reads begin after the header.
        /// </summary>
        protected override bool TryReadFileHeader() 
        { 
            if (IsBeginningOfFile()) 
            { 
                if (!HdWaveformDataFileHeaderInformation.TryReadHeader(CurrentBinaryReader, out var dataHeaderWithDataFormat)) 
                { 
                    _logger.Error($"The {ReaderName} cannot read file header correctly"); 
                    return false; 
                } 
 
                // The ContainsKey check stops Add from throwing when the same mapping index
                // reaches its file start again. The header stored first is kept.
                if (!_headersByFileIndex.ContainsKey(CurrentFileMappingIndex)) 
                { 
                    _headersByFileIndex.Add(CurrentFileMappingIndex, dataHeaderWithDataFormat!); 
                } 
 
                // Without this step, the first row read would start inside the header bytes.
                PositionInFile += HeaderSizeInBytes; 
            } 
 
            return true; 
        } 
 
        #endregion WaveformDataFileReaderBase implementation 
    } 
} 
