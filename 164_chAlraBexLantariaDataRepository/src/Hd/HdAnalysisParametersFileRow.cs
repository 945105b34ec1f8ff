/*
 * Reads the trailing field shared by every fixed-size analysis-parameter row, the Int64 offset
 * into the variable-size data stream. It reads only those 8 bytes, so the caller must already have
 * moved the reader past the leading fields. On a failed read it logs and returns false.
 */
namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	using System;
	using System.IO;

	internal static class HdAnalysisParametersFileRow
	{
		public const Int32 ROW_SIZE = 48;

		private const Int32 CONFIGURATION_NODE_ID_SIZE = 16;
		private const Int32 DEFINITION_ID_SIZE         = 16;

		public const  Int32     PARSE_ROW_NUMBER_OF_BYTES_READ = 8;
		private static readonly Logger _logger                        = LoggerProvider.GetLogger("AlraBex.Lantaria.DataRepository.Hd.HdAnalysisParametersFilesAccess");

		public static Boolean TryParseRow(BinaryReader binaryReader,
		                                  out Int64    positionInVariableSizeDataStream)
		{
			if (!HdHelper.TryDeserializeLong(binaryReader, out positionInVariableSizeDataStream))
			{
				_logger.Error($"Unable to read the variable size data position in variable size data stream!");
				return false;
			}

			return true;
		}
	}
}
