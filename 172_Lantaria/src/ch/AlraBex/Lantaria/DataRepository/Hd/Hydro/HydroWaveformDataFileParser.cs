/*
 * Decodes Hydro sampling settings from a byte array. The method logs an error and returns false if
 * either field cannot be read.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Hydro;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Hydro
{
	internal static class HydroWaveformDataFileParser
	{
		#region Fields

		private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(HydroWaveformDataFileParser));

		#endregion Fields

		#region Methods

		/// <summary>
		/// Reads a 4-byte sampling mode at startIndex and a float bandwidth at startIndex + 4. For
		/// example, with startIndex 10 the mode is taken from bytes 10–13 and the bandwidth starts
		/// at byte 14.
		/// </summary>
		public static bool TryParseSamplingSettings(
			byte[] array,
			int startIndex,
			out HydroSamplingSettings samplingSettings)
		{
			// Stays null on every failure path.
			samplingSettings = null;

			if (!HdHelper.TryParseInt(array, startIndex, out var samplingMode))
			{
				_logger.Error($"Sampling mode could not be extracted in array from index {startIndex} to {array.Length}");
				return false;
			}
			startIndex += 4;

			if (!HdHelper.TryParseFloat(array, startIndex, out var bandwidth))
			{
				_logger.Error($"Bandwidth could not be extracted in array from index {startIndex} to {array.Length}");
				return false;
			}

			samplingSettings = new HydroSamplingSettings((SamplingMode)samplingMode, bandwidth);
			return true;
		}

		#endregion Methods
	}
}
