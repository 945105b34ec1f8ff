/*
 * Turns one CSV transferable-package row of frequency line data into a fixed-size binary record.
 * ParseEntityInformation reads the entity id and revision from fields 1 and 2. Serialize reads the
 * timestamp from field 0 and the values from fields 3 to 7, and skips rows that are not newer than
 * the last written one. Serialize writes only to the main writer and reports zero variable-size
 * bytes.
 */
using System;
using System.IO;

using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.DataManagement;
using ch.AlraBex.Lantaria.DataManagement.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hd.Cm;

internal class CmFrequencyLineDataCsvTransferablePackageRowParser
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
    /// Int32.Parse throws on missing or non-numeric text, so a bad id or revision fails the row,
    /// unlike the value fields in Serialize, which fall back to defaults.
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
        // Equal timestamps count as already present: with 10:00:00 last written, a row stamped
        // 10:00:00 is skipped with zero sizes, and a row stamped 10:00:01 is written.
        if (timeStamp <= lastWrittenTimestamp)
        {
            sizeOfWrittenData = 0;
            sizeOfWrittenVariableSizeData = 0;
            return SerializeResult.SuccessWithAlreadyPresentData;
        }

        Single frequency;
        RowParserHelper.TryParseFloat(transferablePackageFieldValues[3], out frequency);
        Single amplitude;
        RowParserHelper.TryParseFloat(transferablePackageFieldValues[4], out amplitude);
        UInt32 firstBlockNumber;
        // An empty or out-of-range block number, such as -1, becomes 0.
        if (!UInt32.TryParse(transferablePackageFieldValues[7], out firstBlockNumber))
        {
            firstBlockNumber = 0;
        }
        var phasePresent = RowParserHelper.TryParseFloat(transferablePackageFieldValues[6], out var phase);
        Byte sidebandNumber;
        // A failed parse, including values above 255, leaves sidebandNumber at 0.
        Byte.TryParse(transferablePackageFieldValues[5], out sidebandNumber);

        sizeOfWrittenVariableSizeData = 0;
        sizeOfWrittenData = CmFrequencyLineDataFileRowWriter.Serialize(binaryWriter, timeStamp, phasePresent, phase, firstBlockNumber, frequency, amplitude, sidebandNumber);
        return SerializeResult.Success;
    }

    #endregion IDataCsvTransferablePackageRowParser Implementation
}
