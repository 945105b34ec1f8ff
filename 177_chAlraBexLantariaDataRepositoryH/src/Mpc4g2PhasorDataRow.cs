/*
 * Decodes the phasor part of an Mpc4g2 HD row whose timestamp is already stripped. TryParseRow
 * first lets Mpc4g2StaticDataRow read the 10 shared leading bytes, then parses the phasor value
 * from the position that call returns. The single-field readers skip all that and read one float
 * at a fixed offset.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.DataRepository.Hd;

namespace ch.AlraBex.Lantaria.DataRepository.Hd;

internal static class Mpc4g2PhasorDataRow
{
  private static readonly Logger _logger = LoggerProvider.GetLogger("FFT-PHASOR");
  public static readonly Version FileVersion = new Version(1, 0);
  /// <summary>
  /// 30 bytes with the timestamp, so the array the methods receive holds 22.
  /// </summary>
  public static readonly int RowSize = Mpc4g2StaticDataRow.RowSize + 4 + 4 + 4;   //Amplitude is a float. 4 bytes
                                       //Phase is a float. 4 bytes
                                       //Frequency is a float. 4 bytes

  public static bool TryParseRow(byte[] rowBytesWithoutTimestamp, out bool hasSpeed, out float speed,
      out Mpc4g2DataFlags flags, out LantariaPhasorValue phasorValue, out SeverityLevel severityLevel)
  {
    phasorValue = default(LantariaPhasorValue);
    int position;
    if (!Mpc4g2StaticDataRow.TryParseRow(rowBytesWithoutTimestamp, out hasSpeed, out speed, out flags, out severityLevel, out position))
    {
      _logger.Error("Failed to parse Mpc4g2 static data file row bytes without timestamp.");
      return false;
    }

    if (!HdHelper.TryParsePhasorValue(rowBytesWithoutTimestamp, position, out phasorValue))
    {
      _logger.Error($"PhasorValue cannot be parsed starting from position {position}, of the {rowBytesWithoutTimestamp.Length} sized row bytes.");
      return false;
    }

    return true;
  }

  public static bool TryParseRowAmplitude(byte[] rowBytesWithoutTimestamp, out float amplitude)
  {
    // RowSize - 8 removes the timestamp from the static size, giving array offset 10. Phase
    // follows at 14 and frequency at 18.
    return HdHelper.TryParseFloat(rowBytesWithoutTimestamp, Mpc4g2StaticDataRow.RowSize - 8, out amplitude);
  }

  public static bool TryParseRowPhase(byte[] rowBytesWithoutTimestamp, out float phase)
  {
    return HdHelper.TryParseFloat(rowBytesWithoutTimestamp, Mpc4g2StaticDataRow.RowSize - 8 + 4, out phase);
  }

  public static bool TryParseRowFrequency(byte[] rowBytesWithoutTimestamp, out float frequency)
  {
    return HdHelper.TryParseFloat(rowBytesWithoutTimestamp, Mpc4g2StaticDataRow.RowSize - 8 + 4 + 4, out frequency);
  }
}
