using ch.AlraBex.Lantaria.Data.Xmc;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Xmc;


public static class XmcStaticDataFile
{
	private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(XmcStaticDataFile));

	public static readonly int RowSize;

	static XmcStaticDataFile()
	{
		var rowSize = 0;

		//Timestamp
		rowSize += HdHelper.TIMESTAMP_SIZE;

		//HasSpeed
		rowSize += HdHelper.HAS_SPEED_SIZE;
		//Speed
		rowSize += HdHelper.SPEED_SIZE;

		//Flags
		rowSize += HdHelper.DATA_FLAG_SIZE;

		//SeverityLevel
		rowSize += HdHelper.SEVERITY_LEVEL_SIZE;

		RowSize = rowSize;

	}

		
	public static bool TryParseRow(byte[] rowBytesWithoutTimestamp, out bool hasSpeed, out float speed, out XmcDataFlags flags, out SeverityLevel severityLevel, out int arrayPosition)
	{
		arrayPosition = 0;
		speed = float.NaN;
		flags = XmcDataFlags.None;
		severityLevel = SeverityLevel.Unknown;

		//Has speed
		if (!HdHelper.TryParseBoolean(rowBytesWithoutTimestamp, arrayPosition, out hasSpeed))
		{
			_logger.Error($"Could not parse row has speed value at position {arrayPosition}. Row byte length is {rowBytesWithoutTimestamp.Length}.");
			return false;
		}
		arrayPosition += HdHelper.HAS_SPEED_SIZE;

		//Speed
		if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, arrayPosition, out speed))
		{
			_logger.Error($"Could not parse row speed value at position {arrayPosition}. Row byte length is {rowBytesWithoutTimestamp.Length}.");
			return false;
		}
		arrayPosition += HdHelper.SPEED_SIZE;

		//Flags
		if (!HdHelper.TryParseEnumFromUInt(rowBytesWithoutTimestamp, arrayPosition, out flags))
		{
			_logger.Error($"Could not parse row flags value at position {arrayPosition}. Row byte length is {rowBytesWithoutTimestamp.Length}.");
			return false;
		}
		arrayPosition += HdHelper.DATA_FLAG_SIZE;

		//SeverityLevel
		if (!HdHelper.TryParseSeverityLevel(rowBytesWithoutTimestamp, arrayPosition, out severityLevel))
		{
			_logger.Error($"Could not parse row severity level value at position {arrayPosition}. Row byte length is {rowBytesWithoutTimestamp.Length}.");
			return false;
		}
		arrayPosition += HdHelper.SEVERITY_LEVEL_SIZE;

		return true;
	}
	public static ParseBlockValueResult TryParseRowSpeed(byte[] rowBytesWithoutTimestamp, out float speed)
	{
		if (!HdHelper.TryParseBoolean(rowBytesWithoutTimestamp, 0, out var hasSpeed))
		{
			speed = float.NaN;
			return ParseBlockValueResult.ParseError;
		}
		if (!hasSpeed)
		{
			speed = float.NaN;
			return ParseBlockValueResult.NoValue;

		}
		if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, HdHelper.HAS_SPEED_SIZE, out speed))
		{
			return ParseBlockValueResult.ParseError;
		}

		return ParseBlockValueResult.Success;
	}


}
