/*
 * Decodes the polar part of an Mpc4g2 vector row whose timestamp is already stripped. TryParseRow
 * lets Mpc4g2StaticDataRow read the 10 shared leading bytes, then parses the polar value from the
 * position it returns. The amplitude and phase readers jump straight to fixed offsets without the
 * static parse.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.DataRepository.Hd;

namespace ch.AlraBex.Lantaria.DataRepository.Hd;

internal static class Mpc4g2VectorDataRow
{
  private static readonly Logger _logger = LoggerProvider.GetLogger("FFT-VECTOR");
  public static readonly Version FileVersion = new Version(1, 0);
  /// <summary>
  /// 26 bytes with the timestamp, so 18 in the array the methods receive.
  /// </summary>
  public static readonly int RowSize = Mpc4g2StaticDataRow.RowSize + 4 + 4;   //PolarValue amplitude .NET float. 4 bytes.
                                       //PolarValue angle .NET float. 4 bytes.

  public static bool TryParseRow(
      byte[] rowBytesWithoutTimestamp,
      out bool hasSpeed,
      out float speed,
      out Mpc4g2DataFlags flags,
      out LantariaPolarValue polarValue,
      out SeverityLevel severityLevel)
  {
    polarValue = default(LantariaPolarValue);
    int position;
    if (!Mpc4g2StaticDataRow.TryParseRow(rowBytesWithoutTimestamp, out hasSpeed, out speed, out flags, out severityLevel, out position))
    {
      Mpc4g2VectorDataRow._logger.Error("Failed to parse Mpc4g2 static data file row bytes without timestamp.");
      return false;
    }
    if (!HdHelper.TryParsePolarValue(rowBytesWithoutTimestamp, position, out polarValue))
    {
      Mpc4g2VectorDataRow._logger.Error($"PolarValue cannot be parsed starting from position {position}, of the {rowBytesWithoutTimestamp.Length} sized row bytes.");
      return false;
    }
    return true;
  }

  public static bool TryParseRowAmplitude(byte[] rowBytesWithoutTimestamp, out float amplitude)
  {
    // RowSize - 8 drops the timestamp, so amplitude sits at array offset 10 and phase at 14, right
    // after the static fields.
    return HdHelper.TryParseFloat(rowBytesWithoutTimestamp, Mpc4g2StaticDataRow.RowSize - 8, out amplitude);
  }

  public static bool TryParseRowPhase(byte[] rowBytesWithoutTimetamp, out float phase)
  {
    return HdHelper.TryParseFloat(rowBytesWithoutTimetamp, Mpc4g2StaticDataRow.RowSize - 8 + 4, out phase);
  }
}
