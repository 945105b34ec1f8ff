using System;
using System.IO;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.DataRepository.Hd;

namespace ch.AlraBex.Lantaria.DataManagement.Hd
{
	public interface IDataCsvTransferablePackageRowParser
	{
		bool HasVariableSizeData { get; }

		void WriteHeaderAdditionalPart(BinaryWriter binaryWriter, IHdDataFileOptions dataFileOptions, IDataEntity dataEntity);

		void ParseEntityInformation(string[] transferablePackageFieldValues, out int entityId, out int entityRevision);

		SerializeResult Serialize(IDataEntity dataEntity, string[] transferablePackageFieldValues, BinaryWriter binaryWriter, BinaryWriter variableSizeDataBinaryWriter, long variableSizeDataStreamPosition, IHdDataFileOptions dataFileOptions, DateTime lastWrittenTimestamp, out DateTime timeStamp, out int sizeOfWrittenData, out int sizeOfWrittenVariableSizeData);
	}
}
