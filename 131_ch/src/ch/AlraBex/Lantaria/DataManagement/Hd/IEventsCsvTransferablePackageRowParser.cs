using System;
using System.IO;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;

namespace ch.AlraBex.Lantaria.DataManagement.Hd
{
	internal interface IEventsCsvTransferablePackageRowParser
	{
		LantariaEventType EventType { get; }

		void ParseEntityInformation(string[] fieldValues, out int entityId, out int entityRevision, out Guid definitionId);

		int Serialize(string[] fieldValues, BinaryWriter binaryWriter, BinaryWriter variableSizeDataBinaryWriter, long variableSizeDataStreamPosition, Guid entityId, Guid definitionId, out DateTime timeStamp, out int sizeOfWrittenVariableSizeData);
	}
}
