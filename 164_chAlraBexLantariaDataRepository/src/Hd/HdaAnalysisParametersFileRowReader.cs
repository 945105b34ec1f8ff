using System.IO;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	internal static class HdaAnalysisParametersFileRowReader
	{
		private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(HdaAnalysisParametersFileRowReader));

		internal const int PARSE_ROW_NUMBER_OF_BYTES_READ = sizeof(long);

		public static bool TryParseRow(BinaryReader binaryReader, out long positionInVariableSizeDataStream)
		{
			if (!HdHelper.TryDeserializeLong(binaryReader, out positionInVariableSizeDataStream))
			{
				_logger.Error("Cannot parse the position in the variable size data stream.");
				return false;
			}
			return true;
		}
	}
}
