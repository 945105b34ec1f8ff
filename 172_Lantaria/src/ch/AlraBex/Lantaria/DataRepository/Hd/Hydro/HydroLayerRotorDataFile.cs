/*
 * Decodes one fixed-width layer rotor record and the separately stored variable-size block it
 * points to. TryParseRow walks the bytes after a row's timestamp in the order
 * HydroLayerRotorDataFileRowWriter.Serialize writes them. The last value it reads is the stream
 * offset that TryParseVariableSizeDataRow later seeks to for the per-pole arrays. The two methods
 * share no state, so the caller must run the row parser first and pass its offset into the second
 * call.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Configuration.Hydro;
using ch.AlraBex.Lantaria.Data.Hydro;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hydro;
using System;
using System.IO;
using ch.AlraBex.Lantaria.Configuration.Utils;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Hydro
{
    public static class HydroLayerRotorDataFile
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(StringTable.Get(34060));
        public static readonly Version FileVersion = new Version(3, 0);
        /// <summary>
        /// Width of a whole row including its timestamp. The fields parsed below end at byte 74 of
        /// the row without its timestamp, so 8 of the 82 bytes come before them.
        /// </summary>
        public static readonly int RowSize = 82;

        public static bool TryParseRow(
            byte[] rowBytesWithoutTimestamp,
            out HydroSamplingSettings samplingSettings,
            out bool hasSpeed,
            out float speed,
            out DataFlags dataFlags,
            out RotationDirection rotationDirection,
            out float minimumGapValue,
            out float minimumGapAngle,
            out int minimumGapPoleNumber,
            out float maximumGapValue,
            out float maximumGapAngle,
            out int maximumGapPoleNumber,
            out float averageGapValue,
            out float layerRotorRoundnessValue,
            out LantariaPolarValue layerRotorEccentricity,
            out LantariaPolarValue layerRotorEllipticity,
            out long variableSizeDataStreamPosition)
        {
            var index = 0;
            // Every out value gets a neutral default first: NaN for floats, zero, None, default or
            // null otherwise. Values parsed before a failing step keep what they read, so on a
            // false result the outs can be a mix of parsed values and defaults.
            samplingSettings = null;
            hasSpeed = false;
            speed = minimumGapValue = minimumGapAngle = maximumGapValue = maximumGapAngle = averageGapValue = layerRotorRoundnessValue = float.NaN;
            dataFlags = DataFlags.None;
            rotationDirection = default;
            minimumGapPoleNumber = maximumGapPoleNumber = 0;
            layerRotorEccentricity = layerRotorEllipticity = default;
            variableSizeDataStreamPosition = 0L;

            // Layout after the timestamp: the sampling mode int sits at 0 and the bandwidth float
            // at 4. The speed flag takes one byte at 8 and the speed float follows at 9. The flags
            // uint is at 13 and the rotation byte at 17, and the gap block starts at 18.
            if (!HdHelper.TryParseInt(rowBytesWithoutTimestamp, index, out var samplingMode) ||
                !HdHelper.TryParseFloat(rowBytesWithoutTimestamp, index + sizeof(int), out var bandwidth))
            {
                // The logged index is the start of the group that failed, not the exact offset of
                // the field that failed.
                _logger.Error($"Error reading sampling settings from row at index {index}. Data length: {rowBytesWithoutTimestamp.Length}.");
                return false;
            }

            samplingSettings = new HydroSamplingSettings((SamplingMode)samplingMode, bandwidth);
            index += sizeof(int) + sizeof(float);

            if (!HdHelper.TryParseBoolean(rowBytesWithoutTimestamp, index, out hasSpeed) ||
                !HdHelper.TryParseFloat(rowBytesWithoutTimestamp, index + sizeof(bool), out speed))
            {
                _logger.Error($"Error reading speed from row at index {index}. Data length: {rowBytesWithoutTimestamp.Length}.");
                return false;
            }

            index += sizeof(bool) + sizeof(float);

            if (!HdHelper.TryParseEnumFromUInt(rowBytesWithoutTimestamp, index, out dataFlags) ||
                !HdHelper.TryParseEnumFromByte(rowBytesWithoutTimestamp, index + sizeof(uint), out rotationDirection))
            {
                _logger.Error($"Error reading data flags from row at index {index}. Data length: {rowBytesWithoutTimestamp.Length}.");
                return false;
            }

            index += sizeof(uint) + sizeof(byte);

            // Offsets here are relative to 18. Each polar value takes 8 bytes, because the writer
            // stores amplitude and then phase as two floats. That puts the long stream position at
            // 66, and the row body ends at 74.
            if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, index, out minimumGapValue) ||
                !HdHelper.TryParseFloat(rowBytesWithoutTimestamp, index + 4, out minimumGapAngle) ||
                !HdHelper.TryParseInt(rowBytesWithoutTimestamp, index + 8, out minimumGapPoleNumber) ||
                !HdHelper.TryParseFloat(rowBytesWithoutTimestamp, index + 12, out maximumGapValue) ||
                !HdHelper.TryParseFloat(rowBytesWithoutTimestamp, index + 16, out maximumGapAngle) ||
                !HdHelper.TryParseInt(rowBytesWithoutTimestamp, index + 20, out maximumGapPoleNumber) ||
                !HdHelper.TryParseFloat(rowBytesWithoutTimestamp, index + 24, out averageGapValue) ||
                !HdHelper.TryParseFloat(rowBytesWithoutTimestamp, index + 28, out layerRotorRoundnessValue) ||
                !HdHelper.TryParsePolarValue(rowBytesWithoutTimestamp, index + 32, out layerRotorEccentricity) ||
                !HdHelper.TryParsePolarValue(rowBytesWithoutTimestamp, index + 40, out layerRotorEllipticity) ||
                !HdHelper.TryParseLong(rowBytesWithoutTimestamp, index + 48, out variableSizeDataStreamPosition))
            {
                _logger.Error($"Error reading layer rotor values from row at index {index}. Data length: {rowBytesWithoutTimestamp.Length}.");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Seeks the variable-size stream to the offset taken from the row. It then reads the
        /// minimum gap floats with their length, the pole ints and the severities, in the same
        /// order the row writer appends them.
        /// </summary>
        public static bool TryParseVariableSizeDataRow(BinaryReader binaryReader, long positionInVariableSizeDataStream, out float[] minGapValues, out int[] poleValues, out SeverityLevel[] severities)
        {
            binaryReader.BaseStream.Position = positionInVariableSizeDataStream;
            // These two are set up front because the && chain stops at the first failed read,
            // which would otherwise leave the later out arguments unassigned.
            severities = null;
            poleValues = null;
            return HdHelper.TryDeserializeFloatArrayAndLength(binaryReader, out minGapValues) && HdHelper.TryDeserializeIntArray(binaryReader, out poleValues) && HdHelper.TryDeserializeSeverityArray(binaryReader, out severities);
        }
    }
}
