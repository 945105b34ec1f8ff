/*
 * Defines the hydro vector row layout on top of the static hydro row: the static fields first,
 * then an amplitude float and a phase float. This makes each vector row 8 bytes longer than a
 * static row. Full rows, or just the amplitude or phase field, are parsed from row bytes that
 * exclude the timestamp.
 */
using System;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Data.Hydro;
using ch.AlraBex.Lantaria.DataRepository.Hd;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Hydro;

public static class HydroVectorDataFile
{
	private static readonly Logger _logger = LoggerProvider.GetLogger(global::StringTable.Get(46802));

	public static readonly Version FileVersion = new Version(2, 0);

	public static readonly int RowSize = HydroStaticDataFile.RowSize + 4 + 4;

	public static bool TryParseRow(byte[] rowBytesWithoutTimestamp, out bool hasSpeed, out float speed, out DataFlags flags, out LantariaPolarValue value, out SeverityLevel severityLevel, out RotationDirection rotationDirection)
	{
		value = default(LantariaPolarValue);
		// The readIndex returned by the static parser marks where the polar value begins.
		if (!HydroStaticDataFile.TryParseRow(rowBytesWithoutTimestamp, out hasSpeed, out speed, out flags, out severityLevel, out rotationDirection, out var readIndex))
		{
			_logger.Error(global::StringTable.Get(33877));
			return false;
		}
		if (!HdHelper.TryParsePolarValue(rowBytesWithoutTimestamp, readIndex, out value))
		{
			_logger.Error(global::StringTable.Get(33098) + readIndex + global::StringTable.Get(33047) + rowBytesWithoutTimestamp.Length + global::StringTable.Get(46800));
			return false;
		}
		return true;
	}

	public static bool TryParseRowAmplitude(byte[] rowBytesWithoutTimestamp, out float amplitude)
	{
		// In timestamp-less bytes, amplitude sits at HydroStaticDataFile.RowSize - 8 and phase
		// sits 4 bytes later. For example, a static row size of 30 puts amplitude at 22 and phase
		// at 26.
		return HdHelper.TryParseFloat(rowBytesWithoutTimestamp, HydroStaticDataFile.RowSize - 8, out amplitude);
	}

	public static bool TryParseRowPhase(byte[] rowBytesWithoutTimestamp, out float phase)
	{
		return HdHelper.TryParseFloat(rowBytesWithoutTimestamp, HydroStaticDataFile.RowSize - 8 + 4, out phase);
	}
}
