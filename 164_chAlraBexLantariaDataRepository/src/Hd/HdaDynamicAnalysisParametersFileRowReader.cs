using System.IO;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	internal static class HdaDynamicAnalysisParametersFileRowReader
	{
		private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(HdaDynamicAnalysisParametersFileRowReader));

		public const int PARSE_ROW_NUMBER_OF_BYTES_READ = HdaAnalysisParametersFileRowReader.PARSE_ROW_NUMBER_OF_BYTES_READ + sizeof(int) * 2 + sizeof(float) * 3;

		public static bool TryParseRow(BinaryReader binaryReader, out long positionInVariableSizeDataStream, out ISamplingSettings samplingSettings, out int synchronizationIndex, out float speedValue)
		{
			samplingSettings = null;
			synchronizationIndex = -1;
			speedValue = float.NaN;
			if (!HdaAnalysisParametersFileRowReader.TryParseRow(binaryReader, out positionInVariableSizeDataStream))
			{
				return false;
			}
			if (!HdHelper.TryDeserializeInt(binaryReader, out int samplingMode) || !HdHelper.TryDeserializeFloat(binaryReader, out float samplingRate) || !HdHelper.TryDeserializeFloat(binaryReader, out float samplingBandwidth))
			{
				_logger.Error("Cannot parse the sampling settings.");
				return false;
			}
			if (!HdHelper.TryDeserializeInt(binaryReader, out synchronizationIndex))
			{
				_logger.Error("Cannot parse the synchronization index.");
				return false;
			}
			if (!HdHelper.TryDeserializeFloat(binaryReader, out speedValue))
			{
				_logger.Error("Cannot parse the speed value.");
				return false;
			}
			samplingSettings = new StandardSamplingSettings((SamplingMode)samplingMode, samplingRate, samplingBandwidth);
			return true;
		}

		public static bool TryParseVariableSizeDataRow(BinaryReader variableSizeDataBinaryReader, long positionInVariableSizeDataStream, out Unit speedUnit, out Rectifier speedRectifier)
		{
			speedUnit = null;
			speedRectifier = null;
			variableSizeDataBinaryReader.BaseStream.Position = positionInVariableSizeDataStream;
			if (!HdHelper.TryDeserializeString(variableSizeDataBinaryReader, out string speedUnitSystemName) || !HdHelper.TryDeserializeString(variableSizeDataBinaryReader, out string speedRectifierSystemName))
			{
				_logger.Error("Cannot parse the speed unit and rectifier.");
				return false;
			}
			speedUnit = string.IsNullOrEmpty(speedUnitSystemName) ? null : Unit.Get(speedUnitSystemName);
			speedRectifier = string.IsNullOrEmpty(speedRectifierSystemName) ? null : Rectifier.Get(speedRectifierSystemName);
			return true;
		}
	}
}
