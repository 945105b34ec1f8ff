/*
 * Reads and writes the fixed-size rows of a full spectrum data file and the X and Y spectra held
 * in a separate variable-size data stream. Each row is a sampling mode, a bandwidth, a speed flag,
 * start and end speeds, X and Y data flags, and the offset of that row's spectra in the
 * variable-size stream. The field order here must match the order
 * GenericFullSpectrumDataFileRowWriter.Serialize writes. TryParseRow yields the offset, and
 * TryParseVariableSizeDataRow then seeks to it to read both spectra.
 */
using System;
using System.IO;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ch.AlraBex.Lantaria.Data.Generic;
using StandardSamplingSettings = ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings.StandardSamplingSettings;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Generic
{
  public static class GenericFullSpectrumDataFile
  {
    private static readonly Logger _logger = LoggerProvider.GetLogger("DataRepository.Generic");

    /// <summary>
    /// Version stamped into the file definition for files of this layout.
    /// </summary>
    public static readonly Version FileVersion = new(2, 0);
    /// <summary>
    /// Row length including the timestamp: the fields after it take 4+4+1+4+4+4+4+8 = 33 bytes, and
    /// the writer's timestamp fills the other 8.
    /// </summary>
    public static readonly int RowSize = 41;

    /// <summary>
    /// Parses the fields of one row in file order, advancing parsedBytes by each field's size, and
    /// stops at the first field that cannot be read. When it returns false, fields parsed before
    /// the failure keep their values and the rest keep the defaults set below, so callers should
    /// ignore every output.
    /// </summary>
    public static bool TryParseRow(byte[] rowBytesWithoutTimestamp, out StandardSamplingSettings? samplingSettings, out bool hasSpeed, out float startSpeedValue, out float endSpeedValue, out GenericDataFlags xSpectrumDataFlags, out GenericDataFlags ySpectrumDataFlags, out long positionInVariableSizeDataStream)
    {
      // Running byte offset into the row, also logged on failure to show where parsing stopped.
      var parsedBytes = 0;
      samplingSettings = null;
      hasSpeed = false;
      startSpeedValue = float.NaN;
      endSpeedValue = float.NaN;
      xSpectrumDataFlags = GenericDataFlags.None;
      ySpectrumDataFlags = GenericDataFlags.None;
      positionInVariableSizeDataStream = 0;

      if (!HdHelper.TryParseInt(rowBytesWithoutTimestamp, parsedBytes, out var samplingMode))
      {
        _logger.Error($"Failed to parse generic full spectrum data file row (parsed bytes: {parsedBytes}, total bytes: {rowBytesWithoutTimestamp.Length}) at Sampling mode 'Int32'");
        return false;
      }
      parsedBytes += sizeof(Int32);

      if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, parsedBytes, out var bandwidth))
      {
        _logger.Error($"Failed to parse generic full spectrum data file row (parsed bytes: {parsedBytes}, total bytes: {rowBytesWithoutTimestamp.Length}) at Sampling frequency 'Float'");
        return false;
      }

      parsedBytes += sizeof(float);
      // Only the bandwidth is stored, so the sampling frequency is derived as bandwidth × 2.56;
      // for example a bandwidth of 1000 gives 2560.
      samplingSettings = new((SamplingMode)samplingMode, bandwidth * 2.56f, bandwidth);

      if (!HdHelper.TryParseBoolean(rowBytesWithoutTimestamp, parsedBytes, out hasSpeed))
      {
        _logger.Error($"Failed to parse generic full spectrum data file row (parsed bytes: {parsedBytes}, total bytes: {rowBytesWithoutTimestamp.Length}) at Has speed 'Boolean'");
        return false;
      }

      parsedBytes += sizeof(bool);

      if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, parsedBytes, out startSpeedValue))
      {
        _logger.Error($"Failed to parse generic full spectrum data file row (parsed bytes: {parsedBytes}, total bytes: {rowBytesWithoutTimestamp.Length}) at Start speed value 'Float'");
        return false;
      }

      parsedBytes += sizeof(float);

      if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, parsedBytes, out endSpeedValue))
      {
        _logger.Error($"Failed to parse generic full spectrum data file row (parsed bytes: {parsedBytes}, total bytes: {rowBytesWithoutTimestamp.Length}) at End speed value 'Float'");
        return false;
      }

      parsedBytes += sizeof(float);

      if (!HdHelper.TryParseEnumFromUInt<GenericDataFlags>(rowBytesWithoutTimestamp, parsedBytes, out xSpectrumDataFlags))
      {
        _logger.Error($"Failed to parse generic full spectrum data file row (parsed bytes: {parsedBytes}, total bytes: {rowBytesWithoutTimestamp.Length}) at X spectrum data flags 'UInt32'");
        return false;
      }

      parsedBytes += sizeof(uint);

      if (!HdHelper.TryParseEnumFromUInt<GenericDataFlags>(rowBytesWithoutTimestamp, parsedBytes, out ySpectrumDataFlags))
      {
        _logger.Error($"Failed to parse generic full spectrum data file row (parsed bytes: {parsedBytes}, total bytes: {rowBytesWithoutTimestamp.Length}) at Y spectrum data flags 'UInt32'");
        return false;
      }

      parsedBytes += sizeof(uint);

      // The offset is read here but is only used when TryParseVariableSizeDataRow is called with
      // it.
      if (!HdHelper.TryParseLong(rowBytesWithoutTimestamp, parsedBytes, out positionInVariableSizeDataStream))
      {
        _logger.Error($"Failed to parse generic full spectrum data file row (parsed bytes: {parsedBytes}, total bytes: {rowBytesWithoutTimestamp.Length}) at Position in variable size data stream 'Int64'");
        return false;
      }

      return true;
    }

    /// <summary>
    /// Seeks the reader to the row's offset and reads the X spectrum, then the Y spectrum, in the
    /// encoding named by the file header. The range bounds are used only for ScaledUInt16 data.
    /// </summary>
    public static bool TryParseVariableSizeDataRow(BinaryReader binaryReader, long positionInVariableSizeDataStream, HdDataFormat dataFormat, float rangeMin, float rangeMax, out LantariaPolarValue[]? xSpectrumPolarValue, out LantariaPolarValue[]? ySpectrumPolarValue)
    {
      binaryReader.BaseStream.Position = positionInVariableSizeDataStream;

      // Set up front because the && below skips the Y read when the X read fails, and the out
      // parameter must still be assigned.
      ySpectrumPolarValue = null;

      switch (dataFormat)
      {
        case HdDataFormat.Float:
          return HdHelper.TryDeserializePolarValueArrayAndLength(binaryReader, out xSpectrumPolarValue)
                 && HdHelper.TryDeserializePolarValueArrayAndLength(binaryReader, out ySpectrumPolarValue);

        case HdDataFormat.ScaledUInt16:
          return HdHelper.TryDeserializeScaledUInt16ToPolarValueArrayAndLength(binaryReader, rangeMin, rangeMax, out xSpectrumPolarValue)
                 && HdHelper.TryDeserializeScaledUInt16ToPolarValueArrayAndLength(binaryReader, rangeMin, rangeMax, out ySpectrumPolarValue);

        default:
          // A data format with no decoder here is thrown rather than reported as a parse failure.
          throw new ArgumentOutOfRangeException(nameof(dataFormat), dataFormat, null);
      }
    }

    /// <summary>
    /// Reads only the speed fields of a row, so rows can be filtered by speed without decoding the
    /// rest. It returns NoValue when the row has no speed and ParseError when a field cannot be
    /// read.
    /// </summary>
    public static ParseBlockValueResult TryParseRowSpeed(byte[] rowBytesWithoutTimetamp, out float speed)
    {
      // Skips the 4-byte sampling mode and the 4-byte bandwidth, matching the offset TryParseRow
      // reaches at the speed flag.
      var currentIndex = 8;

      // BlockHasSpeed
      if (!HdHelper.TryParseBoolean(rowBytesWithoutTimetamp, currentIndex, out var hasSpeed))
      {
        speed = float.NaN;
        return ParseBlockValueResult.ParseError;
      }

      currentIndex += sizeof(bool);

      if (!hasSpeed)
      {
        speed = float.NaN;
        return ParseBlockValueResult.NoValue;
      }

      var success = HdHelper.TryParseFloat(rowBytesWithoutTimetamp, currentIndex, out var startSpeed);

      currentIndex += sizeof(float);

      // Starts as NaN because it is only assigned when the start speed parsed.
      var endSpeed = float.NaN;
      if (success)
        success &= HdHelper.TryParseFloat(rowBytesWithoutTimetamp, currentIndex, out endSpeed);

      if (success)
      {
        // The row speed is the mean of start and end; for example 1200 and 1500 give 1350.
        speed = (startSpeed + endSpeed) / 2;
        return ParseBlockValueResult.Success;
      }

      speed = float.NaN;
      return ParseBlockValueResult.ParseError;
    }
  }
}
