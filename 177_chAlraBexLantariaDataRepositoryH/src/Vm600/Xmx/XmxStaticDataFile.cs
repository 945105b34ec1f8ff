/*
 * Defines the fixed row layout shared by XMX static rows and reads it back. The layout is a
 * timestamp, a has-speed flag, the speed, the flags and a severity level. The static constructor
 * computes RowSize once as the sum of these sizes. TryParseRow reads the fields after the
 * timestamp in the same order, advancing a position as it goes. It hands back the position after
 * the last field so callers such as the vector parser can continue from there. TryParseRowSpeed
 * reads only the speed.
 */
using ch.AlraBex.Lantaria.Vm600.Xmx.Data;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Xmx;


/// <summary>
/// This class handles all the information and methods related to XMX static data files.
/// </summary>
public static class XmxStaticDataFile
{
	private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(XmxStaticDataFile));

	#region "Constants - Non-Public"

	/// <summary>
	/// Includes the timestamp. Parsers that get rows without the timestamp subtract TIMESTAMP_SIZE
	/// from it.
	/// </summary>
	public static readonly int RowSize;

	#endregion

	#region "Methods - Non-Public"

	/// <summary>
	/// The order of the sum must match the order in which XmxStaticDataFileRowWriter writes the
	/// fields.
	/// </summary>
	static XmxStaticDataFile()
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

		
	/// <summary>
	/// Returns false at the first field that cannot be parsed, with arrayPosition left at that
	/// field. On success arrayPosition equals RowSize minus TIMESTAMP_SIZE.
	/// </summary>
	public static bool TryParseRow(byte[] rowBytesWithoutTimestamp, out bool hasSpeed, out float speed, out XmxDataFlags flags, out SeverityLevel severityLevel, out int arrayPosition)
	{
		arrayPosition = 0;
		// These defaults stay in the outputs for fields that were never reached.
		speed = float.NaN;
		flags = XmxDataFlags.None;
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
	/// <summary>
	/// Distinguishes a parse failure from a row stored without speed. Both cases give NaN as the
	/// speed.
	/// </summary>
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
		// Speed sits right after the has-speed flag, at offset HAS_SPEED_SIZE.
		if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, HdHelper.HAS_SPEED_SIZE, out speed))
		{
			return ParseBlockValueResult.ParseError;
		}

		return ParseBlockValueResult.Success;
	}


	#endregion
}
