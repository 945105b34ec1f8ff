/*
 * Reads MPC4 orbit data files and turns each fixed-size row into an orbit item that pairs an X and
 * a Y waveform item. The base reader drives the work: TryReadFileHeader runs first and caches the
 * file header in _header, then TryParse is called for each row with the row bytes and the file
 * index. TryParse decodes the fixed fields through the static TryParseRow. Unless only headers are
 * wanted, it then uses the stream position found in the row to fetch both sample arrays from the
 * variable-size data file. The header's data format and scale range are used to decode those
 * samples.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Data.Mpc4g2;
using ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess.FilesAccess.FileHeader;
using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Mpc4g2 {
    /// <summary>
    /// Reader class for MPC4 orbit data files.
    /// </summary>
    internal class Mpc4g2OrbitDataFilesReader : Mpc4g2OrbitDataFilesReaderBase {

        #region Fields

        /// <summary>
        /// Selects which entry of the orbit file definition's version table supplies RowSize; the
        /// row layout below must match that version.
        /// </summary>
        private static readonly Version _version = new Version(2, 0);
        /// <summary>
        /// Static so that the static TryParseRow and the instance methods log through the same
        /// logger.
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(Mpc4g2OrbitDataFilesReader));

        /// <summary>
        /// Header of the file being read, set by TryReadFileHeader when a file is entered and kept
        /// for all its rows; TryParse throws while it is still null.
        /// </summary>
        private DataHeaderWithDataFormat _header;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Passes everything to the base reader; headerOnly there controls whether TryParse reads
        /// the waveform samples.
        /// </summary>
        public Mpc4g2OrbitDataFilesReader(IEnumerable<IHdFileMapping> fileMappings,
                                                  IFilesArchive filesArchive,
                                                  IFilesLock filesLock,
                                                  IFileHeaderInformation fileHeaderInformation,
                                                  Mpc4g2OrbitDataEntity dataEntity,
                                                  DataEntityCacheGroup dataEntityCacheGroup,
                                                  IEnumerable<TimeRange> timeRanges,
                                                  bool headerOnly,
                                                  FileArchiveStreamMode streamMode,
                                                  params IDataFilterConstraint[] filterConstraints)
               : base(fileMappings, filesArchive, filesLock, fileHeaderInformation, dataEntity, dataEntityCacheGroup, timeRanges, headerOnly, streamMode, filterConstraints) {
        }

        #endregion Constructors

        #region Properties
        /// <summary>
        /// Fixed to the version 2.0 entry rather than the definition's current version, so files
        /// are cut into rows by that layout's size.
        /// </summary>
        protected override int RowSize { get; } = Mpc4g2OrbitDataFileDefinition.FileDefinition.VersionInfos[_version].RowSize;

        #endregion Properties

        #region Methods

        /// <summary>
        /// Decodes the fixed fields of one orbit row in order and returns false at the first field
        /// that fails to parse, after logging the offset and the array length. Decoding starts at
        /// offset 8, so the fields sit at these offsets: hasSpeed 8 (one byte), start/end speed 9
        /// and 13, X/Y flags 17 and 21, start/end delta time 25 and 33, start/end sampling
        /// frequency 41 and 45, start/end DC 49 and 53, start/end CMV 57 and 61, point count 65,
        /// tacho timestamp 69 and stream position 77. The array therefore needs at least 85 bytes.
        /// </summary>
        internal static bool TryParseRow(Byte[] rowBytesWithoutTimestamp,
                                         out bool hasSpeed,
                                         out float startSpeedValue,
                                         out float endSpeedValue,
                                         out Mpc4g2DataFlags xWaveformDataFlags,
                                         out Mpc4g2DataFlags yWaveformDataFlags,
                                         out TimeSpan startDeltaTime,
                                         out TimeSpan endDeltaTime,
                                         out float startSamplingFrequency,
                                         out float endSamplingFrequency,
                                         out float startDcValue,
                                         out float endDcValue,
                                         out float startCmvValue,
                                         out float endCmvValue,
                                         out int pointCountPerRotation,
                                         out DateTime tachoTimestamp,
                                         out long positionInVariableSizeDataStream) {
            // Offset of the first decoded field; the bytes before it are not read by this method.
            Int32 byteIndex = 8;
            // All out values get defaults first, because C# requires them to be assigned before
            // any early return. Fields after a failed one keep these NaN, zero or default values.
            startSpeedValue = float.NaN;
            endSpeedValue = float.NaN;
            xWaveformDataFlags = default(Mpc4g2DataFlags);
            yWaveformDataFlags = default(Mpc4g2DataFlags);
            startDeltaTime = default;
            endDeltaTime = default;
            startSamplingFrequency = float.NaN;
            endSamplingFrequency = float.NaN;
            startDcValue = float.NaN;
            endDcValue = float.NaN;
            startCmvValue = float.NaN;
            endCmvValue = float.NaN;
            pointCountPerRotation = 0;
            tachoTimestamp = default;
            positionInVariableSizeDataStream = 0;

            // The boolean occupies a single byte, which is why the index then advances by one and
            // not by a type size.
            if (!rowBytesWithoutTimestamp.TryParseBoolean(byteIndex, out hasSpeed)) {
                _logger.Error($"Invalid hasSpeed value at [byteIndex | array length] = [{byteIndex} | {rowBytesWithoutTimestamp.Length}]");
                return false;
            }
            byteIndex++;
            if (!rowBytesWithoutTimestamp.TryParseFloat(byteIndex, out startSpeedValue)) {
                _logger.Error($"Invalid start speed value at [byteIndex | array length] = [{byteIndex} | {rowBytesWithoutTimestamp.Length}]");
                return false;
            }
            byteIndex += sizeof(float);
            if (!rowBytesWithoutTimestamp.TryParseFloat(byteIndex, out endSpeedValue)) {
                _logger.Error($"Invalid end speed value at [byteIndex | array length] = [{byteIndex} | {rowBytesWithoutTimestamp.Length}]");
                return false;
            }
            byteIndex += sizeof(float);
            // Both flag sets are stored as 32-bit unsigned values and converted to the enum by the
            // helper.
            if (!HdHelper.TryParseEnumFromUInt(rowBytesWithoutTimestamp, byteIndex, out xWaveformDataFlags)) {
                _logger.Error($"Invalid xWaveformDataFlags value at [byteIndex | array length] = [{byteIndex} | {rowBytesWithoutTimestamp.Length}]");
                return false;
            }
            byteIndex += sizeof(UInt32);
            if (!HdHelper.TryParseEnumFromUInt(rowBytesWithoutTimestamp, byteIndex, out yWaveformDataFlags)) {
                _logger.Error($"Invalid yWaveformDataFlags value at [byteIndex | array length] = [{byteIndex} | {rowBytesWithoutTimestamp.Length}]");
                return false;
            }
            byteIndex += sizeof(UInt32);
            // Time spans take eight bytes each, matching the sizeof(Int64) step that follows.
            if (!rowBytesWithoutTimestamp.TryParseTimeSpan(byteIndex, out startDeltaTime)) {
                _logger.Error($"Invalid start DeltaTime value at [byteIndex | array length] = [{byteIndex} | {rowBytesWithoutTimestamp.Length}]");
                return false;
            }
            byteIndex += sizeof(Int64);
            if (!rowBytesWithoutTimestamp.TryParseTimeSpan(byteIndex, out endDeltaTime)) {
                _logger.Error($"Invalid end DeltaTime value at [byteIndex | array length] = [{byteIndex} | {rowBytesWithoutTimestamp.Length}]");
                return false;
            }
            byteIndex += sizeof(Int64);
            if (!rowBytesWithoutTimestamp.TryParseFloat(byteIndex, out startSamplingFrequency)) {
                _logger.Error($"Invalid start sampling frequency value at [byteIndex | array length] = [{byteIndex} | {rowBytesWithoutTimestamp.Length}]");
                return false;
            }
            byteIndex += sizeof(float);
            if (!rowBytesWithoutTimestamp.TryParseFloat(byteIndex, out endSamplingFrequency)) {
                _logger.Error($"Invalid end sampling frequency value at [byteIndex | array length] = [{byteIndex} | {rowBytesWithoutTimestamp.Length}]");
                return false;
            }
            byteIndex += sizeof(float);
            if (!rowBytesWithoutTimestamp.TryParseFloat(byteIndex, out startDcValue)) {
                _logger.Error($"Invalid start DcValue value at [byteIndex | array length] = [{byteIndex} | {rowBytesWithoutTimestamp.Length}]");
                return false;
            }
            byteIndex += sizeof(float);
            if (!rowBytesWithoutTimestamp.TryParseFloat(byteIndex, out endDcValue)) {
                _logger.Error($"Invalid end DcValue value at [byteIndex | array length] = [{byteIndex} | {rowBytesWithoutTimestamp.Length}]");
                return false;
            }
            byteIndex += sizeof(float);
            if (!rowBytesWithoutTimestamp.TryParseFloat(byteIndex, out startCmvValue)) {
                _logger.Error($"Invalid start CmvValue value at [byteIndex | array length] = [{byteIndex} | {rowBytesWithoutTimestamp.Length}]");
                return false;
            }
            byteIndex += sizeof(float);
            if (!rowBytesWithoutTimestamp.TryParseFloat(byteIndex, out endCmvValue)) {
                _logger.Error($"Invalid end CmvValue value at [byteIndex | array length] = [{byteIndex} | {rowBytesWithoutTimestamp.Length}]");
                return false;
            }
            byteIndex += sizeof(float);

            // The point count per rotation later feeds the sampling settings of both waveforms.
            if (!rowBytesWithoutTimestamp.TryParseInt(byteIndex, out pointCountPerRotation)) {
                _logger.Error($"Invalid point count per rotation value at [byteIndex | array length] = [{byteIndex} | {rowBytesWithoutTimestamp.Length}]");
                return false;
            }
            byteIndex += sizeof(int);

            // The tacho timestamp also takes eight bytes.
            if (!rowBytesWithoutTimestamp.TryParseDateTime(byteIndex, out tachoTimestamp)) {
                _logger.Error($"Invalid tachoTimestamp value at [byteIndex | array length] = [{byteIndex} | {rowBytesWithoutTimestamp.Length}]");
                return false;
            }
            byteIndex += sizeof(Int64);

            // This offset points into the variable-size data file where this row's waveform
            // samples start. It is the last field, so the index is not advanced afterwards.
            if (!rowBytesWithoutTimestamp.TryParseLong(byteIndex, out positionInVariableSizeDataStream)) {
                _logger.Error($"Invalid positionInVariableSizeDataStream value at [byteIndex | array length] = [{byteIndex} | {rowBytesWithoutTimestamp.Length}]");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Builds one orbit item from a row. Any failure yields a null item and false, so the
        /// caller can tell a bad row from a good one.
        /// </summary>
        protected override Boolean TryParse(DateTime timestamp, Byte[] rowBytesWithoutTimestamp, Int32 fileIndex, out ILantariaDataItem dataItem) {
            // TryReadFileHeader must have run for the current file before any row is parsed, since
            // the sample decoding needs the header's format and scale range.
            if (_header == null) {
                throw new InvalidOperationException("Header must be set when parsing data.");
            }

            // The X and Y waveforms share every field of the row except their flags.
            if (!TryParseRow(rowBytesWithoutTimestamp,
                             out bool hasSpeed,
                             out Single startSpeedValue,
                             out Single endSpeedValue,
                             out Mpc4g2DataFlags xWaveformDataFlags,
                             out Mpc4g2DataFlags yWaveformDataFlags,
                             out TimeSpan startDeltaTime,
                             out TimeSpan endDeltaTime,
                             out Single startSamplingFrequency,
                             out Single endSamplingFrequency,
                             out Single startDcValue,
                             out Single endDcValue,
                             out Single startCmvValue,
                             out Single endCmvValue,
                             out Int32 pointCountPerRotation,
                             out DateTime tachoTimestamp,
                             out Int64 positionInVariableSizeDataStream)) {
                // Only this fixed-field failure path logs here; TryParseRow has already logged
                // which field failed.
                LogRowParseError(_logger, timestamp, fileIndex);
                dataItem = null;
                return false;
            }

            // These stay null in header-only mode, and the null check below then picks the lighter
            // item constructors.
            Single[] xValues = null;
            Single[] yValues = null;

            // In header-only mode the variable-size file is not touched, so no sample data is
            // read.
            if (!HeaderOnly) {
                // Seeks the variable-size reader for this file to the position stored in the row
                // and decodes X and Y samples. The decoding uses the header's data format and its
                // scale range limits.
                if (!TryParseVariableSizeDataRow(GetVariableSizeDataBinaryReader(fileIndex),
                                                 positionInVariableSizeDataStream,
                                                 _header.DataFormat,
                                                 _header.ScaleRange.Min,
                                                 _header.ScaleRange.Max,
                                                 out xValues,
                                                 out yValues)) {
                    dataItem = null;
                    return false;
                }

                // A successful call that still leaves either array null is treated as a failed
                // row, so a full item never has a missing waveform.
                if (xValues == null || yValues == null) {
                    dataItem = null;
                    return false;
                }
            }

            // Without samples the item carries only entity and timestamp. With samples, its
            // sampling settings come from the point count and the start sampling frequency; the
            // end frequency is only stored.
            var xWaveformDataItem = xValues == null
                                  ? new Mpc4g2WaveformDataItem(DataEntity.XWaveform, timestamp)
                                  : new Mpc4g2WaveformDataItem(DataEntity.XWaveform,
                                                               timestamp,
                                                               xValues,
                                                               Mpc4g2SamplingSettings.GetSamplingSettings(pointCountPerRotation, startSamplingFrequency),
                                                               hasSpeed,
                                                               startSpeedValue,
                                                               endSpeedValue,
                                                               startDeltaTime,
                                                               endDeltaTime,
                                                               startSamplingFrequency,
                                                               endSamplingFrequency,
                                                               startDcValue,
                                                               endDcValue,
                                                               startCmvValue,
                                                               endCmvValue,
                                                               xWaveformDataFlags,
                                                               pointCountPerRotation,
                                                               tachoTimestamp);
            // Built the same way as the X item, but with the Y entity, the Y samples and the Y
            // flags.
            var yWaveformDataItem = yValues == null
                                  ? new Mpc4g2WaveformDataItem(DataEntity.YWaveform, timestamp)
                                  : new Mpc4g2WaveformDataItem(DataEntity.YWaveform,
                                                               timestamp,
                                                               yValues,
                                                               Mpc4g2SamplingSettings.GetSamplingSettings(pointCountPerRotation, startSamplingFrequency),
                                                               hasSpeed,
                                                               startSpeedValue,
                                                               endSpeedValue,
                                                               startDeltaTime,
                                                               endDeltaTime,
                                                               startSamplingFrequency,
                                                               endSamplingFrequency,
                                                               startDcValue,
                                                               endDcValue,
                                                               startCmvValue,
                                                               endCmvValue,
                                                               yWaveformDataFlags,
                                                               pointCountPerRotation,
                                                               tachoTimestamp);
            // The orbit item combines both waveform items under the same row timestamp.
            dataItem = new Mpc4g2OrbitDataItem(DataEntity, timestamp, xWaveformDataItem, yWaveformDataItem);
            return true;
        }

        /// <summary>
        /// Reads the header only when positioned at the start of a file. At any other position it
        /// returns true and keeps the header already cached.
        /// </summary>
        protected override Boolean TryReadFileHeader() {
            if (IsBeginningOfFile()) {
                // The header is read through the current binary reader and replaces _header for
                // the new file.
                if (!HdDataFileHeaderInformationWithDataFormat.TryReadHeader(CurrentBinaryReader, out _header)) {
                    _logger.Error("Cannot read header of " + ReaderName + ".");
                    return false;
                }
                // Moves the tracked position past the header so that the first row read starts
                // right after it.
                PositionInFile += HeaderSizeInBytes;
            }
            return true;
        }

        #endregion Methods
    }
}
