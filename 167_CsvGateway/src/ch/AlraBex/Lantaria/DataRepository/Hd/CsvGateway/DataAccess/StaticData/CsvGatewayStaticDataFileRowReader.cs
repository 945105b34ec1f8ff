/*
 * Parses the fields every CSV gateway row shares, from the bytes after the 8-byte timestamp:
 * has-speed flag at 0, speed at 1 to 4, flags at 5 and severity level at 6. The scalar and vector
 * row readers call TryParseRow first and continue at the offset it hands back, 7. TryParseRowSpeed
 * reads the speed alone for callers that need only that.
 */
using ch.AlraBex.Lantaria.Data.CsvGateway.Data;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.CsvGateway.DataAccess.StaticData;

internal static class CsvGatewayStaticDataFileRowReader
{
	private static readonly Logger _logger = LoggerProvider.GetLogger();
	/// <summary>
	/// 8 + 1 + 4 + 1 + 1 = 15 bytes including the timestamp, so 7 bytes follow it.
	/// </summary>
	public static readonly int RowSize = sizeof(long) + sizeof(bool) + sizeof(float) + sizeof(byte) + sizeof(byte);

	public static bool TryParseRow(byte[] rowBytesWithoutTimestamp, out bool hasSpeed, out float speed, out CsvGatewayDataFlags flags, out SeverityLevel severityLevel, out int nextReadingOffset)
	{
		// Outputs get defaults first so each early return leaves them assigned.
		hasSpeed = false;
		speed = default;
		flags = default;
		severityLevel = default;
		nextReadingOffset = 0;

		if (!rowBytesWithoutTimestamp.TryParseBoolean(0, out hasSpeed))
		{
			_logger.Error($"TryParse() failed: failed to parse hasSpeed reading offset:0 from bytes.Length:{rowBytesWithoutTimestamp.Length}");
			return false;
		}

		if (hasSpeed)
		{
			if (!rowBytesWithoutTimestamp.TryParseFloat(1, out speed)) // 1 ... 5
			{
				_logger.Error($"TryParse() failed: failed to parse speed reading offset:1 from bytes.Length:{rowBytesWithoutTimestamp.Length}");
				return false;
			}
		}
		else
		{
			// No speed: NaN is set instead of reading the 4 bytes, which the writer still fills.
			speed = float.NaN;
		}

		// Moves past the speed slot whether or not it was read, so flags are at 5 in every row: 0
		// + 1 + 4 = 5.
		nextReadingOffset += sizeof(bool) + sizeof(float);

		if (!rowBytesWithoutTimestamp.TryParseByte(nextReadingOffset, out var byteFlags)) // next offset
		{
			_logger.Error($"TryParse() failed: failed to parse flags reading offset:{nextReadingOffset} from bytes.Length:{rowBytesWithoutTimestamp.Length}");
			return false;
		}
		flags = (CsvGatewayDataFlags)byteFlags;
		nextReadingOffset += sizeof(byte);

		if (!rowBytesWithoutTimestamp.TryParseByte(nextReadingOffset, out var severityLevelByte)) // 6
		{
			_logger.Error($"TryParse() failed: failed to parse severityLevel reading offset:{nextReadingOffset} from bytes.Length:{rowBytesWithoutTimestamp.Length}");
			return false;
		}
		severityLevel = (SeverityLevel)severityLevelByte;
		nextReadingOffset += sizeof(byte);

		return true;
	}

	/// <summary>
	/// ParseError when a needed byte cannot be read, NoValue with NaN when the row has no speed,
	/// Success otherwise.
	/// </summary>
	public static ParseBlockValueResult TryParseRowSpeed(byte[] rowBytesWithoutTimestamp, out float speed)
	{
		if (!rowBytesWithoutTimestamp.TryParseBoolean(0, out var hasSpeed))
		{
			speed = float.NaN;
			return ParseBlockValueResult.ParseError;
		}

		if (!hasSpeed)
		{
			speed = float.NaN;
			return ParseBlockValueResult.NoValue;
		}
		else
		{
			if (!rowBytesWithoutTimestamp.TryParseFloat(1, out speed))
			{
				return ParseBlockValueResult.ParseError;
			}
			return ParseBlockValueResult.Success;
		}
	}
}
