/*
 * Reads the fixed leading fields of an Mpc4g2 HD row: a hasSpeed byte, a speed float, a flags uint
 * and a severity byte. TryParseRow walks them in order and hands back the position just past them,
 * where the phasor and vector parsers continue. TryParseRowSpeed reads only the speed.
 */
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.DataRepository.Hd;

namespace ch.AlraBex.Lantaria.DataRepository.Hd;

internal static class Mpc4g2StaticDataRow
{
  private static readonly Logger _logger = LoggerProvider.GetLogger("FFT-BASE");
  /// <summary>
  /// Includes the 8-byte timestamp, so the array after the timestamp holds 10 bytes of these
  /// fields. Callers subtract 8 to get array offsets.
  /// </summary>
  public static readonly int RowSize = 18;  //Timestamp. 8 bytes
                                       //HasSpeed is a boolean. 1 byte
                                       //Speed is a float. 4 bytes.
                                       //Mpc4g2 data flags is a uint. 4 bytes
                                       //SeverityLevel is a byte. 1 byte

  public static bool TryParseRow(
      byte[] rowBytesWithoutTimestamp,
      out bool hasSpeed,
      out float speed,
      out Mpc4g2DataFlags flags,
      out SeverityLevel severityLevel,
      out int arrayPosition)
  {
    // Every out value gets a default first, so it is assigned even on an early false return; speed
    // starts as NaN.
    arrayPosition = 0;
    speed = float.NaN;
    flags = 0;
    severityLevel = new SeverityLevel();
    if (!HdHelper.TryParseBoolean(rowBytesWithoutTimestamp, arrayPosition, out hasSpeed))
    {
      Mpc4g2StaticDataRow._logger.Error($"Cannot parse {nameof (hasSpeed)} within the array of bytes on position {arrayPosition}. ArrayBytes length = {rowBytesWithoutTimestamp.Length}");
      return false;
    }
    ++arrayPosition;
            // Speed is read at offset 1 whatever hasSpeed says, because its 4 bytes are always
            // part of the fixed layout.
            if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, arrayPosition, out speed))
            {
                _logger.Error("Cannot parse " + nameof(speed) + " within the array of bytes on position " + arrayPosition + ". ArrayBytes length = " + rowBytesWithoutTimestamp.Length);
                return false;
            }
    arrayPosition += 4;
            if (!HdHelper.TryParseEnumFromUInt(rowBytesWithoutTimestamp, arrayPosition, out flags))
            {
                _logger.Error("Cannot parse " + nameof(flags) + " within the array of bytes on position " + arrayPosition + ". ArrayBytes length = " + rowBytesWithoutTimestamp.Length);
                return false;
            }
    arrayPosition += 4;
            if (!HdHelper.TryParseSeverityLevel(rowBytesWithoutTimestamp, arrayPosition, out severityLevel))
            {
                _logger.Error("Cannot parse " + nameof(severityLevel) + " within the array of bytes on position " + arrayPosition + ". ArrayBytes length = " + rowBytesWithoutTimestamp.Length);
                return false;
            }
    // The reads happen at offsets 0, 1, 5 and 9, so arrayPosition ends at 10, where the
    // type-specific fields begin.
    ++arrayPosition;
    return true;
  }

  /// <summary>
  /// Reads the flag at offset 0 and only then the float at offset 1. A false flag gives NaN and
  /// NoValue, and a failed read gives ParseError.
  /// </summary>
  public static ParseBlockValueResult TryParseRowSpeed(byte[] rowBytesWithoutTimestamp, out float speed)
  {
    bool flag;
    if (!HdHelper.TryParseBoolean(rowBytesWithoutTimestamp, 0, out flag))
    {
      speed = float.NaN;
      return ParseBlockValueResult.ParseError;
    }
    if (!flag)
    {
      speed = float.NaN;
      return ParseBlockValueResult.NoValue;
    }
    return HdHelper.TryParseFloat(rowBytesWithoutTimestamp, 1, out speed) ? ParseBlockValueResult.Success : ParseBlockValueResult.ParseError;
  }
}
