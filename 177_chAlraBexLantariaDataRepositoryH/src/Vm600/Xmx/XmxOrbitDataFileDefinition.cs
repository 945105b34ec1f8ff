/*
 * Describes the orbit data file format and parses its contents. The definition ties together the
 * header kind with data format, the orbit content identifier, the package id, the Orbit data type,
 * version 1.0, an 85-byte row and the orbit entity type. TryParseRow reads a fixed row field by
 * field at rising offsets, logging the offset and buffer length and returning false at the first
 * field that fails. The row's last field is a position in the variable-size stream, where
 * TryParseVariableSizeDataRow seeks to read the X and Y waveform arrays in the file's data format.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess.FilesAccess.FileHeader;
using ch.AlraBex.Lantaria.DataRepository.Vm600;
using ch.AlraBex.Lantaria.Standard.Vm600;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;
using ch.AlraBex.Lantaria.Vm600.Xmx.Data;
namespace ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Xmx
{
    public static class XmxOrbitDataFileDefinition
    {
        public static readonly IHdDataFileDefinition FileDefinition = new HdDataFileDefinition(
                HdFileHeaderInformationProvider.DataFileHeaderInformationWithDataFormat,
                XmxDataRepositoryContentIdentifierProvider.XmxOrbitDataRepositoryContentIdentifier,
                GlobalProvider.PackageId,
                ch.AlraBex.Lantaria.Common.Configuration.DataType.Orbit,
                XmxOrbitDataFileRowParser.FileVersion,
                XmxOrbitDataFileRowParser.RowSize,
                StringTable.Get(7284),
                typeof(XmxOrbitDataEntity));
    }

    internal static class XmxOrbitDataFileRowParser
    {
        /// <summary>
        /// Both values feed FileDefinition, and RowSize is also the stride used by the orbit
        /// counter reader.
        /// </summary>
        public static readonly Version FileVersion = new Version(1, 0);
        public static readonly int RowSize = 85;

        private static readonly Logger _logger = LoggerProvider.GetLogger(StringTable.Get(3212));

        public static bool TryParseRow(byte[] rowBytesWithoutTimestamp,
                out bool hasSpeed, out float startSpeedValue, out float endSpeedValue,
                out XmxDataFlags xWaveformDataFlags, out XmxDataFlags yWaveformDataFlags,
                out TimeSpan startDeltaTime, out TimeSpan endDeltaTime,
                out float startSamplingFrequency, out float endSamplingFrequency,
                out float startDcValue, out float endDcValue,
                out float startCmvValue, out float endCmvValue,
                out int pointCountPerRotation, out long positionInVariableSizeDataStream)
        {
            // Parsing skips the first 8 bytes of the buffer.
            var currentOffset = 8;

            // Every out value gets a default first, so when a parse fails, the fields after the
            // failing one are returned as NaN, None, zero or an empty TimeSpan.
            startSpeedValue = float.NaN;
            endSpeedValue = float.NaN;

            xWaveformDataFlags = XmxDataFlags.None;
            yWaveformDataFlags = XmxDataFlags.None;

            startDeltaTime = new TimeSpan();
            endDeltaTime = new TimeSpan();

            startSamplingFrequency = float.NaN;
            endSamplingFrequency = float.NaN;

            startDcValue = float.NaN;
            endDcValue = float.NaN;

            startCmvValue = float.NaN;
            endCmvValue = float.NaN;

            pointCountPerRotation = 0;

            positionInVariableSizeDataStream = 0L;

            // The speed flag occupies one byte at offset 8, so the float fields start at offset 9.
            if (!HdHelper.TryParseBoolean(rowBytesWithoutTimestamp, currentOffset, out hasSpeed))
            {
                _logger.Error($"{StringTable.Get(7576)}{currentOffset}{StringTable.Get(7212)}{rowBytesWithoutTimestamp.Length}{StringTable.Get(4861)}");

                return false;
            }

            ++currentOffset;

            if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, currentOffset, out startSpeedValue))
            {
                _logger.Error($"{StringTable.Get(5494)}{currentOffset}{StringTable.Get(7212)}{rowBytesWithoutTimestamp.Length}{StringTable.Get(4861)}");

                return false;
            }

            currentOffset += sizeof(float);

            if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, currentOffset, out endSpeedValue))
            {
                _logger.Error($"{StringTable.Get(5599)}{currentOffset}{StringTable.Get(7212)}{rowBytesWithoutTimestamp.Length}{StringTable.Get(4861)}");

                return false;
            }

            currentOffset += sizeof(float);

            // Each flags value is read as a 32-bit unsigned value, X at offset 17 and Y at offset
            // 21.
            if (!HdHelper.TryParseEnumFromUInt(rowBytesWithoutTimestamp, currentOffset, out xWaveformDataFlags))
            {
                _logger.Error($"{StringTable.Get(6077)}{currentOffset}{StringTable.Get(7212)}{rowBytesWithoutTimestamp.Length}{StringTable.Get(4861)}");

                return false;
            }

            currentOffset += sizeof(UInt32);

            if (!HdHelper.TryParseEnumFromUInt(rowBytesWithoutTimestamp, currentOffset, out yWaveformDataFlags))
            {
                _logger.Error($"{StringTable.Get(5709)}{currentOffset}{StringTable.Get(7212)}{rowBytesWithoutTimestamp.Length}{StringTable.Get(4861)}");

                return false;
            }

            currentOffset += sizeof(UInt32);

            // The delta times are 8-byte values at offsets 25 and 33. The four float pairs that
            // follow run from offset 41 to 64.
            if (!HdHelper.TryParseTimeSpan(rowBytesWithoutTimestamp, currentOffset, out startDeltaTime))
            {
                _logger.Error($"{StringTable.Get(5661)}{currentOffset}{StringTable.Get(7212)}{rowBytesWithoutTimestamp.Length}{StringTable.Get(4861)}");

                return false;
            }

            currentOffset += sizeof(long);

            if (!HdHelper.TryParseTimeSpan(rowBytesWithoutTimestamp, currentOffset, out endDeltaTime))
            {
                _logger.Error($"{StringTable.Get(2315)}{currentOffset}{StringTable.Get(7212)}{rowBytesWithoutTimestamp.Length}{StringTable.Get(4861)}");

                return false;
            }

            currentOffset += sizeof(long);

            if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, currentOffset, out startSamplingFrequency))
            {
                _logger.Error($"{StringTable.Get(2487)}{currentOffset}{StringTable.Get(7212)}{rowBytesWithoutTimestamp.Length}{StringTable.Get(4861)}");

                return false;
            }

            currentOffset += sizeof(float);

            if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, currentOffset, out endSamplingFrequency))
            {
                _logger.Error($"{StringTable.Get(2283)}{currentOffset}{StringTable.Get(7212)}{rowBytesWithoutTimestamp.Length}{StringTable.Get(4861)}");

                return false;
            }

            currentOffset += sizeof(float);

            if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, currentOffset, out startDcValue))
            {
                _logger.Error($"{StringTable.Get(2931)}{currentOffset}{StringTable.Get(7212)}{rowBytesWithoutTimestamp.Length}{StringTable.Get(4861)}");

                return false;
            }

            currentOffset += sizeof(float);

            if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, currentOffset, out endDcValue))
            {
                _logger.Error($"{StringTable.Get(3021)}{currentOffset}{StringTable.Get(7212)}{rowBytesWithoutTimestamp.Length}{StringTable.Get(4861)}");

                return false;
            }

            currentOffset += sizeof(float);

            if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, currentOffset, out startCmvValue))
            {
                _logger.Error($"{StringTable.Get(2652)}{currentOffset}{StringTable.Get(7212)}{rowBytesWithoutTimestamp.Length}{StringTable.Get(4861)}");

                return false;
            }

            currentOffset += sizeof(float);

            if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, currentOffset, out endCmvValue))
            {
                _logger.Error($"{StringTable.Get(2604)}{currentOffset}{StringTable.Get(7212)}{rowBytesWithoutTimestamp.Length}{StringTable.Get(4861)}");

                return false;
            }

            currentOffset += sizeof(float);

            // The point count is an int at offset 65, and the stream position is a long at offset
            // 69, ending at byte 77.
            if (!HdHelper.TryParseInt(rowBytesWithoutTimestamp, currentOffset, out pointCountPerRotation))
            {
                _logger.Error($"{StringTable.Get(2743)}{currentOffset}{StringTable.Get(7212)}{rowBytesWithoutTimestamp.Length}{StringTable.Get(4861)}");

                return false;
            }

            currentOffset += sizeof(int);

            if (!HdHelper.TryParseLong(rowBytesWithoutTimestamp, currentOffset, out positionInVariableSizeDataStream))
            {
                _logger.Error($"{StringTable.Get(3379)}{currentOffset}{StringTable.Get(7212)}{rowBytesWithoutTimestamp.Length}{StringTable.Get(4861)}");

                return false;
            }

            return true;
        }

        /// <summary>
        /// Reads one item's X and Y waveforms from the variable-size stream at the position taken
        /// from its row. Each array is read with its length. In Float format the values are taken
        /// as they are, while in ScaledUInt16 format they are mapped using rangeMin and rangeMax.
        /// Because of the &amp;&amp; operator, a failed X read skips Y, which stays null. An
        /// unknown format throws.
        /// </summary>
        public static bool TryParseVariableSizeDataRow(BinaryReader binaryReader, long positionInVariableSizeDataStream, HdDataFormat dataFormat, float rangeMin, float rangeMax, [NotNullWhen(true)] out float[] xWaveformValue, [NotNullWhen(true)] out float[] yWaveformValue)
        {
            // Seeking moves the caller's shared reader, so the previous stream position is not
            // kept.
            binaryReader.BaseStream.Position = positionInVariableSizeDataStream;

            yWaveformValue = null;

            switch (dataFormat)
            {
                case HdDataFormat.Float:
                    return HdHelper.TryDeserializeFloatArrayAndLength(binaryReader, out xWaveformValue)
                           && HdHelper.TryDeserializeFloatArrayAndLength(binaryReader, out yWaveformValue);

                case HdDataFormat.ScaledUInt16:
                    return HdHelper.TryDeserializeScaledUInt16ToFloatArrayAndLength(binaryReader, rangeMin, rangeMax, out xWaveformValue) &&
                           HdHelper.TryDeserializeScaledUInt16ToFloatArrayAndLength(binaryReader, rangeMin, rangeMax, out yWaveformValue);

                default:
                    throw new ArgumentOutOfRangeException(nameof(dataFormat), dataFormat, null);
            }
        }
    }
}
