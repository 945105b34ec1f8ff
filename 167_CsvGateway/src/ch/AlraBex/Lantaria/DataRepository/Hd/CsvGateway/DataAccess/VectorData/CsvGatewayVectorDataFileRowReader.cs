/*
 * Decodes one vector row from the bytes after its timestamp: the shared fields through the static
 * row reader, then a polar value read from the offset that reader hands back. Amplitude and phase
 * can also be read alone at their fixed offsets, 7 and 11, without parsing the shared fields.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Data.CsvGateway.Data;
using ch.AlraBex.Lantaria.DataRepository.Hd.CsvGateway.DataAccess.StaticData;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.CsvGateway.DataAccess.VectorData;

internal static class CsvGatewayVectorDataFileRowReader
{
	private static readonly Logger _logger = LoggerProvider.GetLogger();
	public static readonly Version FileVersion = new(1, 0);
	/// <summary>
	/// 15 shared bytes plus the amplitude and phase floats the vector row writer appends: 15 + 4 +
	/// 4 = 23.
	/// </summary>
	public static readonly int RowSize = CsvGatewayStaticDataFileRowReader.RowSize + sizeof(float) + sizeof(float);

	public static bool TryParseRow(
		byte[] rowBytesWithoutTimestamp,
		out bool hasSpeed, out float speed, out CsvGatewayDataFlags flags,
		out LantariaPolarValue polarValue, out SeverityLevel severityLevel)
	{
		polarValue = default;

		if (!CsvGatewayStaticDataFileRowReader.TryParseRow(rowBytesWithoutTimestamp, out hasSpeed, out speed, out flags, out severityLevel, out var nextReadingOffset))
		{
			_logger.Error("TryParseRow() failed.");
			return false;
		}

		if (!rowBytesWithoutTimestamp.TryParsePolarValue(nextReadingOffset, out polarValue))
		{
			_logger.Error($"TryParseRow() failed: offset:{nextReadingOffset} from bytes.Length:{rowBytesWithoutTimestamp.Length}");
			return false;
		}
		return true;
	}

	public static bool TryParseRowAmplitude(byte[] rowBytesWithoutTimestamp, out float amplitude)
		=> rowBytesWithoutTimestamp.TryParseFloat(CsvGatewayStaticDataFileRowReader.RowSize - sizeof(long), out amplitude);

	/// <summary>
	/// Phase sits one float after the amplitude: 15 - 8 + 4 = 11.
	/// </summary>
	public static bool TryParseRowPhase(byte[] rowBytesWithoutTimetamp, out float phase)
		=> rowBytesWithoutTimetamp.TryParseFloat(CsvGatewayStaticDataFileRowReader.RowSize - sizeof(long) + sizeof(float), out phase);
}
