/*
 * Turns one CSV transferable-package row of scalar data into a fixed-size binary record.
 * ParseEntityInformation takes the entity id and revision from fields 1 and 2. Serialize takes the
 * timestamp from field 0, the scalar from field 3, the data status from field 4, the phase from
 * field 5 and the first block number from field 6. Serialize writes only to the main writer and
 * reports zero variable-size bytes.
 */
using System;
using System.IO;

using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.DataManagement;
using ch.AlraBex.Lantaria.DataManagement.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hd.Cm;

internal class CmScalarDataCsvTransferablePackageRowParser
    : IDataCsvTransferablePackageRowParser
{
    #region IDataCsvTransferablePackageRowParser Implementation

    public Boolean HasVariableSizeData
    {
        get { return false; }
    }

    public void WriteHeaderAdditionalPart(BinaryWriter binaryWriter, IHdDataFileOptions dataFileOptions, IDataEntity dataEntity)
    {
        // No additional header to write
    }

    /// <summary>
    /// Int32.Parse throws on missing or non-numeric text, so a malformed id or revision rejects the
    /// row instead of defaulting.
    /// </summary>
    public void ParseEntityInformation(String[] transferablePackageFieldValues, out Int32 entityId, out Int32 entityRevision)
    {
        entityId = Int32.Parse(transferablePackageFieldValues[1]);
        entityRevision = Int32.Parse(transferablePackageFieldValues[2]);
    }

    public SerializeResult Serialize(IDataEntity dataEntity, String[] transferablePackageFieldValues, BinaryWriter binaryWriter, BinaryWriter variableSizeDataBinaryWriter, Int64 variableSizeDataStreamPosition, IHdDataFileOptions dataFileOptions, DateTime lastWrittenTimestamp,
                                   out DateTime timeStamp, out Int32 sizeOfWrittenData, out Int32 sizeOfWrittenVariableSizeData)
    {
        if (binaryWriter == null)
        {
            throw new ArgumentNullException(nameof(binaryWriter));
        }

        timeStamp = RowParserHelper.ParseTimeStamp(transferablePackageFieldValues[0]);
        // The comparison is inclusive, so a row with the same timestamp as the last written one is
        // reported as already present, with both sizes 0.
        if (timeStamp <= lastWrittenTimestamp)
        {
            sizeOfWrittenData = 0;
            sizeOfWrittenVariableSizeData = 0;
            return SerializeResult.SuccessWithAlreadyPresentData;
        }

        Single scalar;
        RowParserHelper.TryParseFloat(transferablePackageFieldValues[3], out scalar);
        UInt32 firstBlockNumber;
        // An empty, negative or too large block number falls back to 0.
        if (!UInt32.TryParse(transferablePackageFieldValues[6], out firstBlockNumber))
        {
            firstBlockNumber = 0;
        }
        var phasePresent = RowParserHelper.TryParseFloat(transferablePackageFieldValues[5], out var phase);
        Byte dataStatus;
        // If field 4 is not a byte value, Byte.TryParse leaves dataStatus at 0.
        Byte.TryParse(transferablePackageFieldValues[4], out dataStatus);

        sizeOfWrittenVariableSizeData = 0;
        sizeOfWrittenData = CmScalarDataFileRowWriter.Serialize(binaryWriter, timeStamp, phasePresent, phase, firstBlockNumber, scalar, dataStatus);
        return SerializeResult.Success;
    }

    #endregion IDataCsvTransferablePackageRowParser Implementation
}
