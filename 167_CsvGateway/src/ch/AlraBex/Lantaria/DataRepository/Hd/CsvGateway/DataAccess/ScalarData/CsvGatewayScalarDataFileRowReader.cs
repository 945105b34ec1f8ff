/*
 * Decodes one scalar row from the bytes after its timestamp: the shared fields through the static
 * row reader, then the amplitude float that follows them. The full parse and the amplitude-only
 * shortcut both find the amplitude at offset 7.
 */
using ch.AlraBex.Lantaria.Data.CsvGateway.Data;
using ch.AlraBex.Lantaria.DataRepository.Hd.CsvGateway.DataAccess.StaticData;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.CsvGateway.DataAccess.ScalarData;

internal static class CsvGatewayScalarDataFileRowReader
{
	private static readonly Logger _logger = LoggerProvider.GetLogger();
	public static readonly Version FileVersion = new(1, 0);
	/// <summary>
	/// 15 bytes of timestamp and shared fields plus a 4-byte amplitude: 15 + 4 = 19.
	/// </summary>
	public static readonly int RowSize = CsvGatewayStaticDataFileRowReader.RowSize + sizeof(float);

	public static bool TryParseRow(byte[] rowBytesWithoutTimestamp, out bool hasSpeed, out float speed, out CsvGatewayDataFlags flags, out float amplitude, out SeverityLevel severityLevel)
	{
		amplitude = float.NaN;

		if (!CsvGatewayStaticDataFileRowReader.TryParseRow(rowBytesWithoutTimestamp, out hasSpeed, out speed, out flags, out severityLevel, out var nextReadingOffset))
		{
			_logger.Error("TryParseRow() failed.");
			return false;
		}

		if (!rowBytesWithoutTimestamp.TryParseFloat(nextReadingOffset, out amplitude))
		{
			_logger.Error($"TryParseRow() failed: offset:{nextReadingOffset} from bytes.Length:{rowBytesWithoutTimestamp.Length}");
			return false;
		}

		return true;
	}

	/// <summary>
	/// Skips the shared fields and reads directly at RowSize minus the timestamp, 15 - 8 = 7, the
	/// same offset a full parse reaches.
	/// </summary>
	public static bool TryParseRowAmplitude(byte[] rowBytesWithoutTimestamp, out float amplitude)
		=> rowBytesWithoutTimestamp.TryParseFloat(CsvGatewayStaticDataFileRowReader.RowSize - sizeof(long), out amplitude);
}
