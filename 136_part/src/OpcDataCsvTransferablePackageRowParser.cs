/*
 * Converts each CSV row of a transferable package into a fixed-size binary record of OPC sensor
 * data. Field 0 is the row timestamp, fields 1 and 2 give the entity id and revision, 3 to 5 hold
 * sensor value, error and status, and 6 holds a second timestamp. Rows not newer than the last
 * written timestamp are skipped.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.DataManagement;
using ch.AlraBex.Lantaria.DataManagement.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hd.Opc;
using System;
using System.IO;

internal class OpcDataCsvTransferablePackageRowParser : IDataCsvTransferablePackageRowParser {
	public bool HasVariableSizeData {
		get {
			// Nothing is written to the variable-size stream, and Serialize reports zero bytes for
			// it on every path.
			return false;
		}
	}

	public void WriteHeaderAdditionalPart(BinaryWriter binaryWriter, IHdDataFileOptions dataFileOptions, IDataEntity dataEntity) { }

	public void ParseEntityInformation(string[] transferablePackageFieldValues, out int entityId, out int entityRevision) {
		entityId = int.Parse(transferablePackageFieldValues[1]);
		entityRevision = int.Parse(transferablePackageFieldValues[2]);
	}

	public SerializeResult Serialize(IDataEntity dataEntity, string[] transferablePackageFieldValues, BinaryWriter binaryWriter,
			BinaryWriter variableSizeDataBinaryWriter, long variableSizeDataStreamPosition, IHdDataFileOptions dataFileOptions,
			DateTime lastWrittenTimestamp, out DateTime timeStamp, out int sizeOfWrittenData, out int sizeOfWrittenVariableSizeData) {
		if (binaryWriter == null) {
			throw new ArgumentNullException(nameof(binaryWriter));
		}

		timeStamp = RowParserHelper.ParseTimeStamp(transferablePackageFieldValues[0]);
		// Equal timestamps also count as already present: with last written 10:00, a 10:00 row is
		// skipped and writes 0 bytes.
		if (timeStamp <= lastWrittenTimestamp) {
			sizeOfWrittenData = 0;
			sizeOfWrittenVariableSizeData = 0;
			return SerializeResult.SuccessWithAlreadyPresentData;
		}

		// The parse flag goes to the row writer together with cUTimestamp, so a bad field 6
		// doesn't stop the row.
		var boolParseResult = RowParserHelper.TryParseTimeStamp(transferablePackageFieldValues[6], out DateTime cUTimestamp);

		RowParserHelper.TryParseFloat(transferablePackageFieldValues[3], out float sensorValue);
		// An unparsable error or status field becomes 0 instead of failing the row.
		byte.TryParse(transferablePackageFieldValues[4], out byte sensorError);
		byte.TryParse(transferablePackageFieldValues[5], out byte measurementValueStatus);

		sizeOfWrittenVariableSizeData = 0;
		sizeOfWrittenData = OpcDataFileRowWriter.Serialize(binaryWriter, timeStamp, sensorValue, sensorError,
			measurementValueStatus, boolParseResult, cUTimestamp);
		return SerializeResult.Success;
	}
}
