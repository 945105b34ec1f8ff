/*
 * Writes the common fixed-size prefix of an analysis-parameter row: the timestamp, the
 * configuration node id, the definition id and the Int64 offset of the row's record in the
 * variable-size stream. Type-specific writers append their own values after it, and readers expect
 * this exact order.
 */
namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	using System;
	using System.IO;

	public static class HdAnalysisParametersFileRowWriter
	{
		public static int RowSize => 48;

		public static void Serialize(BinaryWriter binaryWriter,
		                             DateTime     timeStamp,
		                             Guid         configurationNodeId,
		                             Guid         definitionId,
		                             Int64        positionInVariableSizeDataStream)
		{
			HdHelper.SerializeDateTime (binaryWriter, timeStamp);
			HdHelper.SerializeGuid     (binaryWriter, configurationNodeId);
			HdHelper.SerializeGuid     (binaryWriter, definitionId);

			binaryWriter.Write(positionInVariableSizeDataStream);
		}
	}
}
