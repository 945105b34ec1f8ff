/*
 * Decodes MPC4G2 spectrum rows in two parts. TryParseRow reads the fixed-size row fields from a
 * byte buffer. These are start and end values for speed, delta time, sampling frequency, DC and
 * CMV, plus flags, point count per rotation, waveform size and a position in the variable-size
 * data stream. That position is then handed to TryParseVariableSizeDataRow, which seeks a separate
 * stream and reads the polar values in the format given by the file header. TryParseRowSpeed is a
 * shortcut that reads only the speed fields.
 */
using System.Diagnostics.CodeAnalysis;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess.FilesAccess.FileHeader;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Mpc4g2;

internal static class Mpc4g2SpectrumDataFileRowReader
{
    private static readonly Logger _logger = LoggerProvider.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType!);

    /// <summary>
    /// Represents the version of the spectrum data file.
    /// </summary>
    public static readonly Version FileVersion = new(1, 0);

    /// <summary>
    /// Represents the size in bytes of a row for a normal spectrum in the file.
    /// </summary>
    public static readonly int RowSize = 85;

    /// <summary>
    /// Fields are read in fixed order, each starting where the previous one ended. The method
    /// returns false at the first field that cannot be parsed and logs that field's name and
    /// offset.
    /// </summary>
    public static bool TryParseRow(byte[] rowBytesWithoutTimestamp, out int sourceWaveformSize, out bool hasSpeed,
                                   out float startSpeedValue, out float endSpeedValue,
                                   out Mpc4g2DataFlags dataFlags,
                                   out TimeSpan startDeltaTime, out TimeSpan endDeltaTime,
                                   out float startSamplingFrequency, out float endSamplingFrequency,
                                   out float startDcValue, out float endDcValue,
                                   out float startCmvValue, out float endCmvValue,
                                   out int pointCountPerRotation,
                                   out long positionInVariableSizeDataStream)
    {
        // Parsing starts at byte 8, so the first 8 bytes of the buffer are not read here.
        int offSet = 8;
        sourceWaveformSize = 0;
        startSpeedValue = float.NaN;
        endSpeedValue = float.NaN;
        dataFlags = Mpc4g2DataFlags.None;
        startDeltaTime = default;
        endDeltaTime = default;
        startSamplingFrequency = float.NaN;
        endSamplingFrequency = float.NaN;
        startDcValue = float.NaN;
        endDcValue = float.NaN;
        startCmvValue = float.NaN;
        endCmvValue = float.NaN;
        pointCountPerRotation = 0;
        // Every output gets a default first. On failure, fields already parsed keep their values
        // and the rest stay NaN, zero, None or default.
        positionInVariableSizeDataStream = 0;

        // HasSpeedValue
        if (!HdHelper.TryParseBoolean(rowBytesWithoutTimestamp, offSet, out hasSpeed))
        {
            _logger.Error($@"HasSpeedValue up to bytes offset {offSet} cannot be parsed in a buffer of size {rowBytesWithoutTimestamp.Length}.");
            return false;
        }

        // HasSpeed takes one byte, so the start speed begins at offset 9.
        offSet++;

        // StartSpeedValue
        if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, offSet, out startSpeedValue))
        {
            _logger.Error($@"StartSpeedValue up to bytes offset {offSet} cannot be parsed in a buffer of size {rowBytesWithoutTimestamp.Length}.");
            return false;
        }

        offSet += 4;

        // EndSpeedValue
        if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, offSet, out endSpeedValue))
        {
            _logger.Error($@"EndSpeedValue up to bytes offset {offSet} cannot be parsed in a buffer of size {rowBytesWithoutTimestamp.Length}.");
            return false;
        }

        offSet += 4;

        // Flags
        if (!HdHelper.TryParseEnumFromUInt(rowBytesWithoutTimestamp, offSet, out dataFlags))
        {
            _logger.Error($@"DataFlags up to bytes offset {offSet} cannot be parsed in a buffer of size {rowBytesWithoutTimestamp.Length}.");
            return false;
        }

        // After the two 4-byte speeds and the 4-byte flags, the offset is 21, where the 8-byte
        // start delta time begins.
        offSet += 4;

        // StartDeltaTimeOffset
        if (!HdHelper.TryParseTimeSpan(rowBytesWithoutTimestamp, offSet, out startDeltaTime))
        {
            _logger.Error($@"StartDeltaTimeOffset up to bytes offset {offSet} cannot be parsed in a buffer of size {rowBytesWithoutTimestamp.Length}.");
            return false;
        }

        offSet += 8;

        // EndDeltaTimeOffset
        if (!HdHelper.TryParseTimeSpan(rowBytesWithoutTimestamp, offSet, out endDeltaTime))
        {
            _logger.Error($@"EndDeltaTimeOffset up to bytes offset {offSet} cannot be parsed in a buffer of size {rowBytesWithoutTimestamp.Length}.");
            return false;
        }

        // After the two 8-byte delta times, the offset is 37, where the 4-byte sampling
        // frequencies begin.
        offSet += 8;

        // StartSamplingFrequency
        if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, offSet, out startSamplingFrequency))
        {
            _logger.Error($@"StartSamplingFrequency up to bytes offset {offSet} cannot be parsed in a buffer of size {rowBytesWithoutTimestamp.Length}.");
            return false;
        }

        offSet += 4;

        // EndSamplingFrequency
        if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, offSet, out endSamplingFrequency))
        {
            _logger.Error($@"EndSamplingFrequency up to bytes offset {offSet} cannot be parsed in a buffer of size {rowBytesWithoutTimestamp.Length}.");
            return false;
        }

        offSet += 4;

        // StartDcValue
        if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, offSet, out startDcValue))
        {
            _logger.Error($@"StartDcValue up to bytes offset {offSet} cannot be parsed in a buffer of size {rowBytesWithoutTimestamp.Length}.");
            return false;
        }

        offSet += 4;

        // EndDcValue
        if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, offSet, out endDcValue))
        {
            _logger.Error($@"EndDcValue up to bytes offset {offSet} cannot be parsed in a buffer of size {rowBytesWithoutTimestamp.Length}.");
            return false;
        }

        offSet += 4;

        // StartCmvValue
        if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, offSet, out startCmvValue))
        {
            _logger.Error($@"StartCmvValue up to bytes offset {offSet} cannot be parsed in a buffer of size {rowBytesWithoutTimestamp.Length}.");
            return false;
        }

        offSet += 4;

        // EndCmvValue
        if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, offSet, out endCmvValue))
        {
            _logger.Error($@"EndCmvValue up to bytes offset {offSet} cannot be parsed in a buffer of size {rowBytesWithoutTimestamp.Length}.");
            return false;
        }

        // After the six 4-byte floats from sampling frequency to CMV, the offset is 61, where the
        // point count per rotation begins.
        offSet += 4;

        // PointCountPerRotation
        if (!HdHelper.TryParseInt(rowBytesWithoutTimestamp, offSet, out pointCountPerRotation))
        {
            _logger.Error($@"PointCountPerRotation up to bytes offset {offSet} cannot be parsed in a buffer of size {rowBytesWithoutTimestamp.Length}.");
            return false;
        }

        offSet += 4;

        // SourceWaveformSize
        if (!HdHelper.TryParseInt(rowBytesWithoutTimestamp, offSet, out sourceWaveformSize))
        {
            _logger.Error($@"WaveformSize up to bytes offset {offSet} cannot be parsed in a buffer of size {rowBytesWithoutTimestamp.Length}.");
            return false;
        }

        // The waveform size occupies bytes 65 to 68, so the 8-byte stream position starts at 69
        // and ends at byte 76.
        offSet += 4;

        // SourceWaveformOffset
        if (!HdHelper.TryParseLong(rowBytesWithoutTimestamp, offSet, out positionInVariableSizeDataStream))
        {
            _logger.Error($@"WaveformOffsetInDataFile up to bytes offset {offSet} cannot be parsed in a buffer of size {rowBytesWithoutTimestamp.Length}.");
            return false;
        }

        return true;
    }

    /// <summary>
    /// Moves the stream to the position read from the row, then reads a length-prefixed polar value
    /// array in the file's data format.
    /// </summary>
    public static bool TryParseVariableSizeDataRow(BinaryReader binaryReader, long positionInVariableSizeDataStream, HdDataFormat dataFormat,
                                         float rangeMin, float rangeMax, out ch.AlraBex.Lantaria.Common.Configuration.Items.Data.LantariaPolarValue[] values)
    {
        // Setting the position directly means the caller's current stream position is replaced.
        binaryReader.BaseStream.Position = positionInVariableSizeDataStream;
        switch (dataFormat)
        {
            case HdDataFormat.Float:
                return HdHelper.TryDeserializePolarValueArrayAndLength(binaryReader, out values);
            case HdDataFormat.ScaledUInt16:
                // rangeMin and rangeMax are used only here, to scale the 16-bit values back into
                // the given range.
                return HdHelper.TryDeserializeScaledUInt16ToPolarValueArrayAndLength(binaryReader, rangeMin, rangeMax, out values);
            default:
                // An unknown data format throws ArgumentOutOfRangeException instead of returning
                // false.
                throw new ArgumentOutOfRangeException(nameof(dataFormat), dataFormat, null);
        }
    }

    [ExcludeFromCodeCoverage]
    public static ParseBlockValueResult TryParseRowSpeed(byte[] rowBytesWithoutTimestamp, out float speed)
    {
        // Uses the same offsets as TryParseRow: the HasSpeed byte at 8, then the start and end
        // speeds at 9 and 13.
        int offSet = 8;

        if (!HdHelper.TryParseBoolean(rowBytesWithoutTimestamp, offSet, out var hasSpeed))
        {
            speed = float.NaN;
            return ParseBlockValueResult.ParseError;
        }

        offSet++;

        // A row without speed reports NoValue rather than an error, and the speed floats are not
        // read.
        if (!hasSpeed)
        {
            speed = float.NaN;
            return ParseBlockValueResult.NoValue;
        }


        Boolean parsingSuccessful;
        float startSpeed;
        parsingSuccessful  = HdHelper.TryParseFloat(rowBytesWithoutTimestamp, offSet, out startSpeed);
        offSet += 4;
        float endSpeed = float.NaN;
        // The end speed is read only if the start speed was parsed.
        if (parsingSuccessful)
        {
            parsingSuccessful &= HdHelper.TryParseFloat(rowBytesWithoutTimestamp, offSet, out endSpeed);
        }

        if (parsingSuccessful)
        {
            // The reported speed is the mean of the start and end speeds; for example, 100 and 110
            // give 105.
            speed = (startSpeed + endSpeed) / 2;
            return ParseBlockValueResult.Success;
        }

        speed = float.NaN;
        return ParseBlockValueResult.ParseError;

    }
}
