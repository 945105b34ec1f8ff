/*
 * Decodes the fixed-size part of a generic orbit row, and the X and Y waveform arrays that row
 * points to in a separate variable-size data stream. TryParseRow reads the row fields that follow
 * the timestamp, in the order GenericOrbitDataFileRowWriter.Serialize writes them, and the last
 * field is the stream offset. TryParseVariableSizeDataRow then seeks a BinaryReader to that offset
 * and reads the X array followed by the Y array, in the format recorded in the file header. Both
 * methods log and return false when a field or array can't be read.
 */
using System;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ch.AlraBex.Lantaria.Data.Generic;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Generic;

public static class GenericOrbitDataFile
{
    #region Private fields

    private static readonly Logger _logger = LoggerProvider.GetLogger(typeof(GenericOrbitDataFile));

    #endregion

    #region Fields

    /// <summary>
    /// Passed into GenericOrbitDataFileDefinition together with RowSize as the version of the row
    /// layout parsed here.
    /// </summary>
    public static readonly Version FileVersion = new Version(2, 0);

    /// <summary>
    /// Includes the timestamp. TryParseRow consumes 4+4+1+4+4+4+4+8 = 33 bytes after it, so 8 of
    /// the 41 go to the timestamp. Serialize returns this constant as the number of bytes it wrote
    /// to the row stream.
    /// </summary>
    public static readonly int RowSize = 41; // content specific (adapt DataFileDefinition accordingly)

    #endregion

    #region Methods

    /// <summary>
    /// Reads each field at currentIndex and then advances by that field's width. The int sampling
    /// mode is at 0, float bandwidth at 4, the bool speed flag at 8, start and end speed at 9 and
    /// 13, the X and Y flag words at 17 and 21, and the variable-size stream offset at 25.
    /// </summary>
    public static bool TryParseRow(
        byte[] rowBytesWithoutTimestamp,
        out StandardSamplingSettings samplingSettings,
        out bool hasSpeed,
        out float startSpeedValue,
        out float endSpeedValue,
        out GenericDataFlags xWaveformDataFlags,
        out GenericDataFlags yWaveformDataFlags,
        out long positionInVariableSizeDataStream)
    {
        var currentIndex = 0;

        // Every out value gets a default first so the method can return false at any step. On
        // failure, values parsed before the failing field stay set; for example, samplingSettings
        // is already built when the hasSpeed read fails.
        samplingSettings = null;
        hasSpeed = false;
        startSpeedValue = Single.NaN;
        endSpeedValue = Single.NaN;
        xWaveformDataFlags = 0;
        yWaveformDataFlags = 0;
        positionInVariableSizeDataStream = 0;

        #region SamplingSettings

        // SamplingMode
        if (!HdHelper.TryParseInt(
                rowBytesWithoutTimestamp,
                currentIndex,
                out int samplingModeValue))
        {
            _logger.Error($"Couldn't parse samplingMode at index {currentIndex} in row with length {rowBytesWithoutTimestamp.Length}");
            return false;
        }
        currentIndex += 4;

        // Bandwidth
        if (!HdHelper.TryParseFloat(
                rowBytesWithoutTimestamp,
                currentIndex,
                out float bandwidthValue))
        {
            _logger.Error($"Couldn't parse bandwidth at index {currentIndex} in row with length {rowBytesWithoutTimestamp.Length}");
            return false;
        }

        currentIndex += 4;

        // The second argument is bandwidth times 2.56, so a stored bandwidth of 1000 gives 2560.
        // The stored int is cast straight to SamplingMode.
        samplingSettings = new StandardSamplingSettings((SamplingMode)samplingModeValue, bandwidthValue * 2.56f, bandwidthValue);

        #endregion

        #region HasSpeed

        if (!HdHelper.TryParseBoolean(
            rowBytesWithoutTimestamp,
            currentIndex,
            out hasSpeed))
        {
            _logger.Error($"Couldn't parse hasSpeed at index {currentIndex} in row with length {rowBytesWithoutTimestamp.Length}");
            return false;
        }

        // The boolean takes a single byte, matching BinaryWriter.Write(bool) in the row writer.
        currentIndex += 1;

        if (!HdHelper.TryParseFloat(
            rowBytesWithoutTimestamp,
            currentIndex,
            out startSpeedValue))
        {
            _logger.Error($"Couldn't parse startSpeedValue at index {currentIndex} in row with length {rowBytesWithoutTimestamp.Length}");
            return false;
        }

        currentIndex += 4;

        if (!HdHelper.TryParseFloat(
            rowBytesWithoutTimestamp,
            currentIndex,
            out endSpeedValue))
        {
            _logger.Error($"Couldn't parse endSpeedValue at index {currentIndex} in row with length {rowBytesWithoutTimestamp.Length}");
            return false;
        }

        currentIndex += 4;

        #endregion

        #region XWaveformDataFlags

        // Flag words are read as uint and converted to GenericDataFlags. The row writer may have
        // set bit 0x10000000 in them when ScaledUInt16 encoding approximated values.
        if (!HdHelper.TryParseEnumFromUInt<GenericDataFlags>(
            rowBytesWithoutTimestamp,
            currentIndex,
            out xWaveformDataFlags))
        {
            _logger.Error($"Couldn't parse xWaveformDataFlags at index {currentIndex} in row with length {rowBytesWithoutTimestamp.Length}");
            return false;
        }

        currentIndex += 4;

        #endregion

        #region YWaveformDataFlags

        if (!HdHelper.TryParseEnumFromUInt<GenericDataFlags>(
            rowBytesWithoutTimestamp,
            currentIndex,
            out yWaveformDataFlags))
        {
            _logger.Error($"Couldn't parse yWaveformDataFlags at index {currentIndex} in row with length {rowBytesWithoutTimestamp.Length}");
            return false;
        }

        currentIndex += 4;

        #endregion
        #region PositionInVariableSizeDataStream

        // This is the last field, so currentIndex is not advanced afterwards. The value is an
        // absolute position in the variable-size data stream and is handed to
        // TryParseVariableSizeDataRow.
        if (!HdHelper.TryParseLong(
            rowBytesWithoutTimestamp,
            currentIndex,
            out positionInVariableSizeDataStream))
        {
            _logger.Error($"Couldn't parse positionInVariableSizeDataStream at index {currentIndex} in row with length {rowBytesWithoutTimestamp.Length}");
            return false;
        }

        #endregion

        return true;
    }

    /// <summary>
    /// Seeks the reader to the row's stored position and reads two length-prefixed arrays, X first
    /// then Y, in the same order Serialize writes them. For ScaledUInt16 the values are mapped back
    /// to floats using rangeMin and rangeMax from the file header.
    /// </summary>
    public static bool TryParseVariableSizeDataRow(
        System.IO.BinaryReader binaryReader,
        long positionInVariableSizeDataStream,
        HdDataFormat dataFormat,
        float rangeMin,
        float rangeMax,
        out float[] xWaveformValue,
        out float[] yWaveformValue)
    {
        try
        {
            binaryReader.BaseStream.Position = positionInVariableSizeDataStream;
            // Needed because && skips the Y read when the X read fails, and the out parameter must
            // still be assigned.
            yWaveformValue = null;

            // An unknown format throws inside the try, so the catch logs it and it returns false
            // like any read error.
            return dataFormat switch
            {
                HdDataFormat.Float => HdHelper.TryDeserializeFloatArrayAndLength(binaryReader, out xWaveformValue)
                    && HdHelper.TryDeserializeFloatArrayAndLength(binaryReader, out yWaveformValue),

                HdDataFormat.ScaledUInt16 => HdHelper.TryDeserializeScaledUInt16ToFloatArrayAndLength(
                        binaryReader,
                        rangeMin,
                        rangeMax,
                        out xWaveformValue)
                    && HdHelper.TryDeserializeScaledUInt16ToFloatArrayAndLength(
                        binaryReader,
                        rangeMin,
                        rangeMax,
                        out yWaveformValue),

                _ => throw new ArgumentOutOfRangeException(nameof(dataFormat), dataFormat, null)
            };
        }
        catch (Exception e)
        {
            // Any exception from seeking or reading lands here. Both outputs are set to null, so
            // callers get no half-read pair.
            _logger.Error(e, $"Couldn't read variableDataStream at position {positionInVariableSizeDataStream}");

            xWaveformValue = null;
            yWaveformValue = null;
            return false;
        }
    }

    #endregion
}
