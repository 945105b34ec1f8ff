using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Cm;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Cm
{
	internal static class CmSamplingSettingsHelper
	{
		private static readonly Logger _logger = LoggerProvider.GetLogger(DrCmStrings.DATA_ORIGIN_NAME);

		public static bool TryParseSamplingSettings(byte[] array, int startIndex, out CmSamplingSettings samplingSettings)
		{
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
			startIndex += 4;

			if (!HdHelper.TryParseFloat(array, startIndex, out var rate))
			{
				_logger.Error($"Rate could not be extracted in array from index {startIndex} to {array.Length}");
				return false;
			}

			samplingSettings = new CmSamplingSettings((SamplingMode)samplingMode, bandwidth, rate);
			return true;
		}
	}
}
