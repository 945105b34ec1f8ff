/*
 * Describes and decodes the scalar row layout: the shared static part handled by
 * XmxStaticDataFile, followed by one 4-byte float amplitude.
 */
using System;
using ch.AlraBex.Lantaria.Vm600.Xmx.Data;
using ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Xmx;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Xmx
{
	public static class XmxScalarDataFile
	{
		private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(XmxScalarDataFile));

		public static readonly Version FileVersion = new Version(1, 0);

		/// <summary>
		/// The amplitude adds four bytes to the static row, matching the single float that
		/// XmxScalarDataFileRowWriter appends.
		/// </summary>
		public static readonly int RowSize = XmxStaticDataFile.RowSize + 4;

        public static bool TryParseRow(
            byte[] rowBytesWithoutTimestamp,
            out bool hasSpeed,
            out float speed,
            out XmxDataFlags flags,
            out float amplitude,
            out SeverityLevel severityLevel)
        {
            // Set first so that amplitude holds NaN when the static part fails to parse.
            amplitude = float.NaN;

            // On success, startingIndex is where the static part ends, so the amplitude is read
            // from that position.
            if (!XmxStaticDataFile.TryParseRow(rowBytesWithoutTimestamp, out hasSpeed, out speed, out flags, out severityLevel, out int startingIndex))
            {
                _logger.Error("could not parse static values of XmxScalarDataFile");
                return false;
            }

            if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, startingIndex, out amplitude))
            {
                _logger.Error($"Error parsing value at index {startingIndex}. Data size is {rowBytesWithoutTimestamp.Length}");
                return false;
            }

            return true;
        }

        public static bool TryParseRowAmplitude(byte[] rowBytesWithoutTimestamp, out float amplitude)
        {
            // Reads the amplitude at a fixed offset, XmxStaticDataFile.RowSize minus 8, without
            // parsing the static fields first.
            int amplitudeIndex = XmxStaticDataFile.RowSize - 8;

            return HdHelper.TryParseFloat(rowBytesWithoutTimestamp, amplitudeIndex, out amplitude);
        }
    }
}
