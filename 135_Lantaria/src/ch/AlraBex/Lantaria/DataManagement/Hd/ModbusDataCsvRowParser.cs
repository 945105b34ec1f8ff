/*
 * Converts one Modbus CSV row into a fixed-size binary record, reading fields by position: 0
 * timestamp, 1 entity id, 2 revision, 3 float, 4 byte. Serialize reports rows whose timestamp is
 * not newer than the last written one as already present and writes nothing for them. Otherwise it
 * passes the parsed values to ModbusDataFileRowWriter, whose return value becomes the written
 * size; no header part or variable-size data is produced.
 */
using System;
using System.IO;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hd.Modbus;

namespace ch.AlraBex.Lantaria.DataManagement.Hd;

internal class ModbusDataCsvRowParser : IDataCsvTransferablePackageRowParser
{
	public bool HasVariableSizeData => false;

	public void WriteHeaderAdditionalPart(BinaryWriter binaryWriter, IHdDataFileOptions dataFileOptions, IDataEntity dataEntity)
	{
	}

	public void ParseEntityInformation(string[] transferablePackageFieldValues, out int entityId, out int entityRevision)
	{
		// int.Parse throws on non-numeric text, unlike the TryParse calls used in Serialize.
		entityId = int.Parse(transferablePackageFieldValues[1]);
		entityRevision = int.Parse(transferablePackageFieldValues[2]);
	}

	public SerializeResult Serialize(IDataEntity dataEntity, string[] transferablePackageFieldValues, BinaryWriter binaryWriter, BinaryWriter variableSizeDataBinaryWriter, long variableSizeDataStreamPosition, IHdDataFileOptions dataFileOptions, DateTime lastWrittenTimestamp, out DateTime timeStamp, out int sizeOfWrittenData, out int sizeOfWrittenVariableSizeData)
	{
		if (binaryWriter == null)
		{
			throw new ArgumentNullException(ResourceStrings.Get(17116));
		}
		timeStamp = RowParserHelper.ParseTimeStamp(transferablePackageFieldValues[0]);
		if (timeStamp <= lastWrittenTimestamp)
		{
			sizeOfWrittenData = 0;
			sizeOfWrittenVariableSizeData = 0;
			return SerializeResult.SuccessWithAlreadyPresentData;
		}
		RowParserHelper.TryParseFloat(transferablePackageFieldValues[3], out var value);
		// The parse result is ignored, so a field outside 0..255, such as "300", is written as 0.
		byte.TryParse(transferablePackageFieldValues[4], out var value2);
		sizeOfWrittenVariableSizeData = 0;
		sizeOfWrittenData = ModbusDataFileRowWriter.Serialize(binaryWriter, timeStamp, value, value2);
		return SerializeResult.Success;
	}
}
