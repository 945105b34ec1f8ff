using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;
using ch.AlraBex.Lantaria.Vm600.Xmx.Data;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Xmx;


/// <summary>
/// This class handles all the information and methods related to XMX Vector data files.
/// </summary>
public static class XmxVectorDataFile
{
	private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(XmxVectorDataFile));

	#region "Constants - Non-Public"

	public static readonly System.Version FileVersion = new System.Version(1, 0);
	/// <summary>
	/// Static row size plus amplitude and phase floats. Writers and readers rely on this length for
	/// every row.
	/// </summary>
	public static readonly int RowSize;

	#endregion

	#region "Methods - Non-Public"

	static XmxVectorDataFile()
	{
		var rowSize = 0;

		//Static part
		rowSize += XmxStaticDataFile.RowSize;

		//Amplitude
		rowSize += HdHelper.AMPLITUDE_SIZE;

		//Phase
		rowSize += HdHelper.PHASE_SIZE;

		RowSize = rowSize;

	}


	public static bool TryParseRow(byte[] rowBytesWithoutTimestamp, out bool hasSpeed, out float speed, out XmxDataFlags flags, out LantariaPolarValue polarValue, out SeverityLevel severityLevel)
	{
		polarValue = new LantariaPolarValue();

		//Static part
		if (!XmxStaticDataFile.TryParseRow(rowBytesWithoutTimestamp, out hasSpeed, out speed, out flags, out severityLevel, out var arrayPosition))
		{
			// Failure of the static part aborts the row. The polar value then stays at its
			// default.
			_logger.Error($"Could not row static part value at position {arrayPosition}. Row byte length is {rowBytesWithoutTimestamp.Length}.");
			return false;
		}

		//Amplitude and phase
		if (!HdHelper.TryParsePolarValue(rowBytesWithoutTimestamp, arrayPosition, out polarValue))
		{
			_logger.Error($"Could not parse row polar value at position {arrayPosition}. Row byte length is {rowBytesWithoutTimestamp.Length}.");
			return false;
		}

		return true;
	}

	public static bool TryParseRowAmplitude(byte[] rowBytesWithoutTimestamp, out float amplitude)
	{
		//The itemAmplitude is the first value after static items
		return HdHelper.TryParseFloat(rowBytesWithoutTimestamp, XmxStaticDataFile.RowSize - HdHelper.TIMESTAMP_SIZE, out amplitude);
	}
	public static bool TryParseRowPhase(byte[] rowBytesWithoutTimestamp, out float phase)
	{
		//The Phase is the second value after static items
		return HdHelper.TryParseFloat(rowBytesWithoutTimestamp, XmxStaticDataFile.RowSize - HdHelper.TIMESTAMP_SIZE + HdHelper.AMPLITUDE_SIZE, out phase);
	}

	#endregion
}
