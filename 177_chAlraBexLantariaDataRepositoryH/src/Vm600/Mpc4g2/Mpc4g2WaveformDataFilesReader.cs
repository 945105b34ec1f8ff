/*
 * Reads Mpc4g2 waveform rows from version 1.0 data files. Each fixed-size row holds speed,
 * sampling, DC/CMV and statistics fields, plus an offset into a separate variable-size stream that
 * stores the waveform samples. The abstract base supplies static helpers that decode that sample
 * block (float or scaled UInt16) and read the min/max pair used for the prioritization value. The
 * V1 reader caches each file's header when the base reader stands at the start of a file. For
 * every row it then decodes the fixed fields, seeks the variable-size stream and builds a data
 * item, skipping the samples in header-only mode. TryReadFileHeader must have stored a header for
 * a file index before TryParse handles rows of that file, otherwise TryParse throws.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Data.Mpc4g2;
using ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess.FilesAccess.FileHeader;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Mpc4g2
{
    /// <summary>
    /// Shared base for the waveform readers; holds the format-independent decoding helpers and the
    /// prioritization rule built on the row's min and max fields.
    /// </summary>
    internal abstract class Mpc4g2WaveformDataFilesReader : HdDynamicDataFilesReader<IMpc4g2WaveformDataEntity>
    {
        protected Mpc4g2WaveformDataFilesReader(IEnumerable<IHdFileMapping> fileMappings, IFilesArchive filesArchive, IFilesLock filesLock, IFileHeaderInformation fileHeaderInformation, IMpc4g2WaveformDataEntity dataEntity, ch.AlraBex.Lantaria.Common.Configuration.Cache.DataEntityCacheGroup dataEntityCacheGroup, IEnumerable<ch.AlraBex.Lantaria.Common.Configuration.Range.TimeRange> timeRanges, bool headerOnly, FileArchiveStreamMode streamMode, params IDataFilterConstraint[] filterConstraints)
            : base(fileMappings, filesArchive, filesLock, fileHeaderInformation, dataEntity, dataEntityCacheGroup, timeRanges, headerOnly, streamMode, filterConstraints)
        {
        }

        /// <summary>
        /// Decodes one waveform sample block of length points from the variable-size stream. The
        /// header's data format picks the decoder; rangeMin and rangeMax matter only for the scaled
        /// UInt16 case.
        /// </summary>
        public static bool TryParseVariableSizeDataRow(BinaryReader binaryReader, long positionInVariableSizeDataStream, int length, HdDataFormat dataFormat, float rangeMin, float rangeMax, out float[] values)
        {
            // The reader is positioned explicitly for every row, because rows point anywhere in
            // the stream; without this seek, decoding would continue from wherever the previous
            // read ended.
            binaryReader.BaseStream.Position = positionInVariableSizeDataStream;
            switch (dataFormat)
            {
                case HdDataFormat.Float:
                    return HdHelper.TryDeserializeFloatArray(binaryReader, length, out values);
                case HdDataFormat.ScaledUInt16:
                    return HdHelper.TryDeserializeScaledUInt16ToFloatArray(binaryReader, rangeMin, rangeMax, length, out values);
                default:
                    // An unknown format throws instead of returning false, so callers never see a
                    // silent skip for a format they did not handle.
                    throw new ArgumentOutOfRangeException(nameof(dataFormat), dataFormat, null);
            }
        }

        /// <summary>
        /// Reads only the minimum and maximum from a row without parsing the rest, which keeps
        /// prioritization cheap.
        /// </summary>
        public static bool TryParseMinMaxValues(byte[] rowBytesWithoutTimestamp, out float minValue, out float maxValue)
        {
            // Offset 65 matches the V1 layout in TryParseRow: starting at 8, the bool (1), six
            // floats (24), two TimeSpans (16), four more floats (16) and the int (4) give 8 + 61 =
            // 65.
            int byteIndex = 0x41;
            bool success = HdHelper.TryParseFloat(rowBytesWithoutTimestamp, byteIndex, out minValue);
            // The maximum follows the minimum and its time stamp, so 65 + 4 + 8 = 77, the same
            // offset TryParseRow uses for maxValue.
            byteIndex += 4 + sizeof(Int64); // minValue (float) + timeOfMinValue (DateTime)

            // Both parses are attempted, and the combined result is false if either one failed.
            success &= HdHelper.TryParseFloat(rowBytesWithoutTimestamp, byteIndex, out maxValue);

            if (success)
                return true;

            // On failure both outputs are reset, so a half-parsed minimum is never returned
            // together with false.
            minValue = default;
            maxValue = default;
            return false;
        }

        /// <summary>
        /// The prioritization value is the peak-to-peak span of the row; for example min -2.5 and
        /// max 3.0 give 5.5. Abs keeps the result non-negative even if the stored min exceeds the
        /// max.
        /// </summary>
        protected override bool TryParsePrioritizationValue(byte[] rowBytesWithoutTimestamp, out float value)
        {
            if (TryParseMinMaxValues(rowBytesWithoutTimestamp, out var minValue, out var maxValue))
            {
                value = Math.Abs(maxValue - minValue);
                return true;
            }

            value = 0f;
            return false;
        }

    }

    /// <summary>
    /// Version 1.0
    /// </summary>
    internal class Mpc4g2WaveformDataFilesReaderV1 : Mpc4g2WaveformDataFilesReader
    {
        /// <summary>
        /// Header of each file, keyed by the base reader's file mapping index; its point count,
        /// data format and scale range drive the sample decoding in TryParse.
        /// </summary>
        private readonly Dictionary<int, WaveformDataHeader> _headersByFileIndex = new();
        private static readonly Version _version = new(1, 0);
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(Mpc4g2WaveformDataFilesReaderV1));

        /// <summary>
        /// Row size comes from the file definition entry for version 1.0, so it follows that
        /// definition rather than the field sum in TryParseRow.
        /// </summary>
        protected override int RowSize { get; } = Mpc4g2WaveformDataFileDefinition.FileDefinition.VersionInfos[_version].RowSize;


        public Mpc4g2WaveformDataFilesReaderV1(IEnumerable<IHdFileMapping> fileMappings, IFilesArchive filesArchive, IFilesLock filesLock, IFileHeaderInformation fileHeaderInformation, IMpc4g2WaveformDataEntity dataEntity, ch.AlraBex.Lantaria.Common.Configuration.Cache.DataEntityCacheGroup dataEntityCacheGroup, IEnumerable<ch.AlraBex.Lantaria.Common.Configuration.Range.TimeRange> timeRanges, bool headerOnly, FileArchiveStreamMode streamMode, params IDataFilterConstraint[] filterConstraints)
            : base(fileMappings, filesArchive, filesLock, fileHeaderInformation, dataEntity, dataEntityCacheGroup, timeRanges, headerOnly, streamMode, filterConstraints)
        {
            // Every mapping must be version 1.0 because the row layout is hard-coded for it; an
            // empty mapping list passes this check.
            if (!fileMappings.All(fm => Equals(fm.FileVersion, _version)))
                throw new InvalidOperationException("Reader cannot process multiple file versions at once");

        }

        /// <summary>
        /// Decodes the fixed part of a V1 row field by field at increasing offsets and stops at the
        /// first field that fails. All outputs are still assigned, because C# requires out
        /// parameters to be set before any return.
        /// </summary>
        internal static bool TryParseRow(byte[] rowBytesWithoutTimestamp, out bool hasSpeed, out float startSpeedValue, out float endSpeedValue, out Mpc4g2DataFlags dataFlags, out TimeSpan startDeltaTime, out TimeSpan endDeltaTime, out float startSamplingFrequency, out float endSamplingFrequency, out float startDcValue, out float endDcValue, out float startCmvValue, out float endCmvValue, out int pointCountPerRotation, out float minValue, out DateTime timeOfMinValue, out float maxValue, out DateTime timeOfMaxValue, out float meanValue, out float stdDeviation, out long positionInVariableSizeDataStream)
        {
            // Parsing starts at offset 8; the first 8 bytes of the array are not read by this
            // method.
            int byteIndex = 8;

            // Float outputs default to NaN and the others to zero or default, so values past a
            // failing field are clearly unset rather than looking like real zeros.
            startSpeedValue = float.NaN;
            endSpeedValue = float.NaN;
            dataFlags = default;
            startDeltaTime = default;
            endDeltaTime = default;
            startSamplingFrequency = float.NaN;
            endSamplingFrequency = float.NaN;
            startDcValue = float.NaN;
            endDcValue = float.NaN;
            startCmvValue = float.NaN;
            endCmvValue = float.NaN;
            pointCountPerRotation = 0;
            minValue = float.NaN;
            timeOfMinValue = default;
            maxValue = float.NaN;
            timeOfMaxValue = default;
            meanValue = float.NaN;
            stdDeviation = float.NaN;
            positionInVariableSizeDataStream = 0L;

            if (!HdHelper.TryParseBoolean(rowBytesWithoutTimestamp, byteIndex, out hasSpeed))
            {
                // Each failure logs the field, its offset and the array length, which shows
                // whether a short row caused the skip.
                _logger.Error($"Error while parsing hasSpeed (start position = {byteIndex}, number of bytes of the row without timestamp = {rowBytesWithoutTimestamp.Length}). Row skipped.");
                return false;
            }
            byteIndex += sizeof(bool);

            if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, byteIndex, out startSpeedValue))
            {
                _logger.Error($"Error while parsing startSpeedValue (start position = {byteIndex}, number of bytes of the row without timestamp = {rowBytesWithoutTimestamp.Length}). Row skipped.");
                return false;
            }
            byteIndex += 4;

            if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, byteIndex, out endSpeedValue))
            {
                _logger.Error($"Error while parsing endSpeedValue (start position = {byteIndex}, number of bytes of the row without timestamp = {rowBytesWithoutTimestamp.Length}). Row skipped.");
                return false;
            }
            byteIndex += 4;

            if (!HdHelper.TryParseEnumFromUInt(rowBytesWithoutTimestamp, byteIndex, out dataFlags))
            {
                _logger.Error($"Error while parsing dataFlags (start position = {byteIndex}, number of bytes of the row without timestamp = {rowBytesWithoutTimestamp.Length}). Row skipped.");
                return false;
            }
            byteIndex += 4;

            if (!HdHelper.TryParseTimeSpan(rowBytesWithoutTimestamp, byteIndex, out startDeltaTime))
            {
                _logger.Error($"Error while parsing startDeltaTime (start position = {byteIndex}, number of bytes of the row without timestamp = {rowBytesWithoutTimestamp.Length}). Row skipped.");
                return false;
            }
            // Offsets so far: hasSpeed 8, startSpeed 9, endSpeed 13, dataFlags 17, startDelta 21,
            // endDelta 29.
            byteIndex += sizeof(Int64); // TimeSpan === Int64 => 8 bytes

            if (!HdHelper.TryParseTimeSpan(rowBytesWithoutTimestamp, byteIndex, out endDeltaTime))
            {
                _logger.Error($"Error while parsing endDeltaTime (start position = {byteIndex}, number of bytes of the row without timestamp = {rowBytesWithoutTimestamp.Length}). Row skipped.");
                return false;
            }
            byteIndex += sizeof(Int64); // TimeSpan === Int64 => 8 bytes

            if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, byteIndex, out startSamplingFrequency))
            {
                _logger.Error($"Error while parsing startSamplingFrequency (start position = {byteIndex}, number of bytes of the row without timestamp = {rowBytesWithoutTimestamp.Length}). Row skipped.");
                return false;
            }
            byteIndex += 4;

            if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, byteIndex, out endSamplingFrequency))
            {
                _logger.Error($"Error while parsing endSamplingFrequency (start position = {byteIndex}, number of bytes of the row without timestamp = {rowBytesWithoutTimestamp.Length}). Row skipped.");
                return false;
            }
            byteIndex += 4;

            if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, byteIndex, out startDcValue))
            {
                _logger.Error($"Error while parsing startDcValue (start position = {byteIndex}, number of bytes of the row without timestamp = {rowBytesWithoutTimestamp.Length}). Row skipped.");
                return false;
            }
            byteIndex += 4;

            if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, byteIndex, out endDcValue))
            {
                _logger.Error($"Error while parsing endDcValue (start position = {byteIndex}, number of bytes of the row without timestamp = {rowBytesWithoutTimestamp.Length}). Row skipped.");
                return false;
            }
            byteIndex += 4;

            if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, byteIndex, out startCmvValue))
            {
                _logger.Error($"Error while parsing startCmvValue (start position = {byteIndex}, number of bytes of the row without timestamp = {rowBytesWithoutTimestamp.Length}). Row skipped.");
                return false;
            }
            byteIndex += 4;

            if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, byteIndex, out endCmvValue))
            {
                _logger.Error($"Error while parsing endCmvValue (start position = {byteIndex}, number of bytes of the row without timestamp = {rowBytesWithoutTimestamp.Length}). Row skipped.");
                return false;
            }
            byteIndex += 4;

            // pointCountPerRotation sits at offset 61, right after the six floats that start at
            // 37.
            if (!HdHelper.TryParseInt(rowBytesWithoutTimestamp, byteIndex, out pointCountPerRotation))
            {
                _logger.Error($"Error while parsing pointCountPerRotation (start position = {byteIndex}, number of bytes of the row without timestamp = {rowBytesWithoutTimestamp.Length}). Row skipped.");
                return false;
            }
            byteIndex += 4;

            // Offset 65 here is the same constant TryParseMinMaxValues reads directly.
            if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, byteIndex, out minValue))
            {
                _logger.Error($"Error while parsing minValue (start position = {byteIndex}, number of bytes of the row without timestamp = {rowBytesWithoutTimestamp.Length}). Row skipped.");
                return false;
            }
            byteIndex += 4;

            // DateTime fields take 8 bytes, like the TimeSpans above; timeOfMinValue spans 69 to
            // 77.
            if (!HdHelper.TryParseDateTime(rowBytesWithoutTimestamp, byteIndex, out timeOfMinValue))
            {
                _logger.Error($"Error while parsing timeOfMinValue (start position = {byteIndex}, number of bytes of the row without timestamp = {rowBytesWithoutTimestamp.Length}). Row skipped.");
                return false;
            }
            byteIndex += 8;

            if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, byteIndex, out maxValue))
            {
                _logger.Error($"Error while parsing maxValue (start position = {byteIndex}, number of bytes of the row without timestamp = {rowBytesWithoutTimestamp.Length}). Row skipped.");
                return false;
            }
            byteIndex += 4;

            if (!HdHelper.TryParseDateTime(rowBytesWithoutTimestamp, byteIndex, out timeOfMaxValue))
            {
                _logger.Error($"Error while parsing timeOfMaxValue (start position = {byteIndex}, number of bytes of the row without timestamp = {rowBytesWithoutTimestamp.Length}). Row skipped.");
                return false;
            }
            byteIndex += 8;

            if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, byteIndex, out meanValue))
            {
                _logger.Error($"Error while parsing meanValue (start position = {byteIndex}, number of bytes of the row without timestamp = {rowBytesWithoutTimestamp.Length}). Row skipped.");
                return false;
            }
            byteIndex += 4;

            if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, byteIndex, out stdDeviation))
            {
                _logger.Error($"Error while parsing stdDeviation (start position = {byteIndex}, number of bytes of the row without timestamp = {rowBytesWithoutTimestamp.Length}). Row skipped.");
                return false;
            }
            byteIndex += 4;

            // The stream position is read at offset 97 as an Int64, so a complete row reaches byte
            // 105 of this array.
            if (!HdHelper.TryParseLong(rowBytesWithoutTimestamp, byteIndex, out positionInVariableSizeDataStream))
            {
                _logger.Error($"Error while parsing positionInVariableSizeDataStream (start position = {byteIndex}, number of bytes of the row without timestamp = {rowBytesWithoutTimestamp.Length}). Row skipped.");
                return false;
            }

            return true;
        }


        protected override bool TryParse(DateTime timestamp, byte[] rowBytesWithoutTimestamp, int fileIndex, out ch.AlraBex.Lantaria.Common.Configuration.Items.Data.ILantariaDataItem dataItem)
        {
            // A missing header for this file index means TryReadFileHeader did not run for it, and
            // rows cannot be decoded without the format data, so this throws instead of skipping
            // the row.
            if (!_headersByFileIndex.TryGetValue(fileIndex, out var header) || header == null)
                throw new InvalidOperationException();

            float[] values = null;

            var success = TryParseRow(rowBytesWithoutTimestamp, out var hasSpeed, out var startSpeedValue, out var endSpeedValue, out var dataFlags, out var startDeltaTime, out var endDeltaTime, out var startSamplingFrequency, out var endSamplingFrequency, out var startDcValue, out var endDcValue, out var startCmvValue, out var endCmvValue, out int pointCountPerRotation, out float minValue, out DateTime timeOfMinValue, out float maxValue, out DateTime timeOfMaxValue, out float meanValue, out float stdDeviation, out long positionInVariableSizeDataStream);

            if (!success)
            {
                // Row-level log on top of the field-level log from TryParseRow, adding the row's
                // timestamp and file index.
                LogRowParseError(_logger, timestamp, fileIndex);
                dataItem = null;
                return false;
            }

            // In header-only mode the sample stream is never touched and values stays null;
            // otherwise a decode failure drops the row.
            if (!HeaderOnly && !TryParseVariableSizeDataRow(GetVariableSizeDataBinaryReader(fileIndex), positionInVariableSizeDataStream, header.PointCount, header.DataFormat, header.ScaleRange.Min, header.ScaleRange.Max, out values))
            {
                dataItem = null;
                return false;
            }

            // Null values outside header-only mode means the decoder returned true without data,
            // and that row is rejected too.
            if (values == null)
            {
                if (!HeaderOnly)
                {
                    dataItem = null;
                    return false;
                }

                // Header-only items carry just the entity and timestamp, with no samples or row
                // fields.
                dataItem = new Mpc4g2WaveformDataItem(DataEntity, timestamp);
            }
            else
            {
                // The row timestamp marks the end of the acquisition, and endDeltaTime is
                // subtracted to get its start; for example 1,000,000 ticks minus 250,000 gives
                // 750,000. If endDeltaTime exceeds the timestamp's ticks, the DateTime constructor
                // throws.
                var startTimestamp = new DateTime(timestamp.Ticks - endDeltaTime.Ticks);

                // Sampling settings are derived from the per-rotation point count and the start
                // sampling frequency; the other fields are passed through unchanged.
                dataItem = new Mpc4g2WaveformDataItem(DataEntity, timestamp, values, Mpc4g2SamplingSettings.GetSamplingSettings(pointCountPerRotation, startSamplingFrequency), hasSpeed, startSpeedValue, endSpeedValue, startDeltaTime, endDeltaTime, startSamplingFrequency, endSamplingFrequency, startDcValue, endDcValue, startCmvValue, endCmvValue, dataFlags, pointCountPerRotation, startTimestamp);
            }

            return true;
        }

        protected override bool TryReadFileHeader()
        {
            // The header is read only at the beginning of a file; at any other position this
            // method does nothing and reports success.
            if (IsBeginningOfFile())
            {
                if (!HdWaveformDataFileHeaderInformation.TryReadHeader(CurrentBinaryReader, out var header))
                {
                    _logger.Error("Fails to read '" + ReaderName + "' header.");
                    return false;
                }

                // The first header stored for an index is kept, so rereading a file does not
                // replace it or throw on a duplicate key.
                if (!_headersByFileIndex.ContainsKey(CurrentFileMappingIndex))
                    _headersByFileIndex.Add(CurrentFileMappingIndex, header);

                // The position is advanced by the fixed header size from the base class, not by
                // the number of bytes TryReadHeader consumed, so row reading starts right after
                // the declared header length.
                PositionInFile += HeaderSizeInBytes;
            }
            return true;
        }
    }
}
