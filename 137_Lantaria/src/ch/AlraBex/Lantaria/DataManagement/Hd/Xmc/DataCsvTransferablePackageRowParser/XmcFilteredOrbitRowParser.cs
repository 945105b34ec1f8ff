/*
 * Turns one CSV row of filtered orbit data into one fixed-size binary row. ParseEntityInformation
 * reads the id and revision from columns 1 and 2. Serialize skips rows that are not newer than the
 * last written timestamp. It then parses four coordinate values as one group, along with the data
 * state and the overall value, and passes them to XmcFilteredOrbitDataFileRowWriter. No
 * variable-size data is produced.
 */
using System;
using System.IO;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hd.Xmc;

namespace ch.AlraBex.Lantaria.DataManagement.Hd.Xmc.DataCsvTransferablePackageRowParser;

internal class XmcFilteredOrbitRowParser : IDataCsvTransferablePackageRowParser
{
    /// <summary>
    /// Column order differs from the cartesian pair layout: here the overall value is at 7 and the
    /// data state is at 8, so a row needs at least nine fields.
    /// </summary>
    private const int timestampIdx = 0;
    private const int entityIdIdx = 1;
    private const int entityRevisionIdx = 2;
    private const int Xs_Idx = 3;
    private const int Ys_Idx = 4;
    private const int X_Idx = 5;
    private const int Y_Idx = 6;
    private const int OA_Idx = 7;
    private const int DataState_Idx = 8;

    /// <summary>
    /// False because only the fixed-size row is written.
    /// </summary>
    public bool HasVariableSizeData
    {
        get { return false; }
    }

    /// <summary>
    /// Empty: no extra header content for this row type.
    /// </summary>
    public void WriteHeaderAdditionalPart(
        BinaryWriter binaryWriter,
        IHdDataFileOptions dataFileOptions,
        IDataEntity dataEntity)
    {
    }

    public void ParseEntityInformation(
        string[] transferablePackageFieldValues,
        out int entityId,
        out int entityRevision)
    {
        // int.Parse throws on a non-numeric id or revision.
        entityId = int.Parse(transferablePackageFieldValues[entityIdIdx]);
        entityRevision = int.Parse(transferablePackageFieldValues[entityRevisionIdx]);
    }

    public SerializeResult Serialize(
        IDataEntity dataEntity,
        string[] transferablePackageFieldValues,
        BinaryWriter binaryWriter,
        BinaryWriter variableSizeDataBinaryWriter,
        long variableSizeDataStreamPosition,
        IHdDataFileOptions dataFileOptions,
        DateTime lastWrittenTimestamp,
        out DateTime timeStamp,
        out int sizeOfWrittenData,
        out int sizeOfWrittenVariableSizeData)
    {
        if (binaryWriter == null)
        {
            throw new ArgumentNullException($"{nameof(binaryWriter)}");
        }

        timeStamp = RowParserHelper.ParseTimeStamp(transferablePackageFieldValues[timestampIdx]);

        // Rows at or before lastWrittenTimestamp are reported as already present and write zero
        // bytes.
        if (timeStamp <= lastWrittenTimestamp)
        {
            sizeOfWrittenData = 0;
            sizeOfWrittenVariableSizeData = 0;

            return SerializeResult.SuccessWithAlreadyPresentData;
        }

        // The || chain stops at the first failure, so later coordinates are not parsed. The block
        // then zeroes all four and clears areValid, so one bad field, e.g. Y = "abc", drops every
        // coordinate of the row.
        var areValid = true;
        if (!RowParserHelper.TryParseFloat(transferablePackageFieldValues[Xs_Idx], out var xs) ||
            !RowParserHelper.TryParseFloat(transferablePackageFieldValues[Ys_Idx], out var ys) ||
            !RowParserHelper.TryParseFloat(transferablePackageFieldValues[X_Idx], out var xDA) ||
            !RowParserHelper.TryParseFloat(transferablePackageFieldValues[Y_Idx], out var yDA))
        {
            xs = 0f;
            ys = 0f;
            xDA = 0f;
            yDA = 0f;
            areValid = false;
        }
        
        // A negative or non-numeric data state becomes 0.
        if (!uint.TryParse(transferablePackageFieldValues[DataState_Idx], out var dataState))
        {
            dataState = 0;
        }
        
        // The flag records whether the overall value column parsed.
        var hasOverallValue = RowParserHelper.TryParseFloat(transferablePackageFieldValues[OA_Idx], out var overallValue);

        // Zero because nothing goes to the variable-size stream.
        sizeOfWrittenVariableSizeData = 0;
        
        // areValid is passed along so the writer can tell zeroed coordinates from real zeros.
        sizeOfWrittenData = XmcFilteredOrbitDataFileRowWriter.Serialize(
            binaryWriter,
            timeStamp,
            hasOverallValue,
            overallValue,
            dataState,
            areValid,
            xs,
            ys,
            xDA,
            yDA);

        return SerializeResult.Success;

    }
}
