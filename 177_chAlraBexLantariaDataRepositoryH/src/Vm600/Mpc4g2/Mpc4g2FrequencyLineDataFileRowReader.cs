/*
 * Decodes frequency-line rows whose timestamp has already been removed. TryParseRow first parses
 * the shared static part, which reports where it ends, and then reads the amplitude and frequency
 * pair from that index. The two single-field parsers read amplitude or frequency directly at fixed
 * offsets without parsing the rest. The static constructor sets the logger, the file version 2.0
 * and the row width that the writer and readers share.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
namespace ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Mpc4g2
{
  internal static class Mpc4g2FrequencyLineDataFileRowReader
  {
    private static readonly Logger _logger;
    public static readonly System.Version FileVersion;
    public static readonly int RowSize;
    public static bool TryParseRow(byte[] rowBytesWithoutTimestamp, out bool hasSpeed, out float speed, out Mpc4g2DataFlags flags, out LantariaFrequencyLineValue frequencyLineValue, out SeverityLevel severityLevel)
    {
      // Assigned first so the out value is defined even when parsing stops early at the static
      // part.
      frequencyLineValue = default(LantariaFrequencyLineValue);
      int index;
      // On success, index points just past the static fields and is where the frequency-line value
      // starts.
      if(!Mpc4g2StaticDataRow.TryParseRow(rowBytesWithoutTimestamp, out hasSpeed, out speed, out flags, out severityLevel, out index))
      {
        _logger.Error("Could not parse row.");
        return false;
      }

      if(!HdHelper.TryParseFrequencyLineValue(rowBytesWithoutTimestamp, index, out frequencyLineValue))
      {
        // The message includes the index and the buffer length, so a row that is too short can be
        // told apart from malformed content.
        _logger.Error($"Could not parse value measurement at index {index} in row bytes with length {rowBytesWithoutTimestamp.Length} .");
        return false;
      }

      return true;
    }

    public static bool TryParseRowAmplitude(byte[] rowBytesWithoutTimestamp, out float amplitude)
    {
      // The offset is the static row size minus 8, the same spot where the writer puts amplitude
      // directly after the static part.
      return HdHelper.TryParseFloat(rowBytesWithoutTimestamp, Mpc4g2StaticDataRow.RowSize - 8, out amplitude);
    }

    public static bool TryParseRowFrequency(byte[] rowBytesWithoutTimestamp, out float frequency)
    {
      // Frequency is the next 4-byte float after amplitude.
      return HdHelper.TryParseFloat(rowBytesWithoutTimestamp, Mpc4g2StaticDataRow.RowSize - 8 + 4, out frequency);
    }

    static Mpc4g2FrequencyLineDataFileRowReader()
    {
      _logger = LoggerProvider.GetLogger("Mpc4g2FrequencyLineDataFileRowReader");
      FileVersion = new System.Version(2, 0);
      // Static part plus two 4-byte floats, amplitude and frequency, matching the writer's output.
      RowSize = Mpc4g2StaticDataRow.RowSize + 4 + 4;
    }
  }
}
