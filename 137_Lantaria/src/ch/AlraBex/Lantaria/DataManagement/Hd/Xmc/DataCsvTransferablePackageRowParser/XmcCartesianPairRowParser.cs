/*
 * Turns one CSV row of cartesian pair data into one fixed-size binary row. ParseEntityInformation
 * reads the entity id and revision from columns 1 and 2. Serialize parses the timestamp and stops
 * early for rows that are not newer than the last written one. Otherwise it parses the two
 * coordinates, the axis, the data state and the overall value, and hands them to
 * XmcCartesianPairDataFileRowWriter. Nothing goes to the variable-size stream.
 */
using System;
using System.IO;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hd.Xmc;

namespace ch.AlraBex.Lantaria.DataManagement.Hd.Xmc.DataCsvTransferablePackageRowParser;

internal class XmcCartesianPairRowParser : IDataCsvTransferablePackageRowParser
{
    /// <summary>
    /// Zero-based positions in the split field array; a row with fewer than eight fields makes the
    /// indexing throw IndexOutOfRangeException.
    /// </summary>
    private const int timestampIdx = 0;
    private const int entityIdIdx = 1;
    private const int entityRevisionIdx = 2;
    private const int Xs_Idx = 3;
    private const int Ys_Idx = 4;
    private const int axisIdx = 5;
    private const int DataState_Idx = 6;
    private const int OA_Idx = 7;

    /// <summary>
    /// False because Serialize never uses variableSizeDataBinaryWriter and always reports zero
    /// bytes for it.
    /// </summary>
    public bool HasVariableSizeData
    {
        get { return false; }
    }

    /// <summary>
    /// Left empty: this row type writes nothing beyond the common file header.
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
        // int.Parse throws FormatException on a non-numeric id or revision, so a bad entity column
        // fails the row instead of defaulting to 0.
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

        // Equal timestamps count as already stored, so file timestamps stay strictly increasing;
        // e.g. a last written 10:00:05 and a row at 10:00:05 give SuccessWithAlreadyPresentData.
        if (timeStamp <= lastWrittenTimestamp)
        {
            sizeOfWrittenData = 0;
            sizeOfWrittenVariableSizeData = 0;

            return SerializeResult.SuccessWithAlreadyPresentData;
        }

        // The parse results are ignored, so whatever RowParserHelper leaves in xs or ys on failure
        // is written.
        RowParserHelper.TryParseFloat(transferablePackageFieldValues[Xs_Idx], out var xs);
        RowParserHelper.TryParseFloat(transferablePackageFieldValues[Ys_Idx], out var ys);
        
        // A negative or non-numeric data state is stored as 0.
        if (!uint.TryParse(transferablePackageFieldValues[DataState_Idx], out var dataState))
        {
            dataState = 0;
        }

        // hasOverallValue tells the writer whether overallValue holds a parsed number.
        var hasOverallValue = RowParserHelper.TryParseFloat(transferablePackageFieldValues[OA_Idx], out var overallValue);

        // byte.TryParse yields 0 on failure, including out-of-range text such as "300".
        byte.TryParse(transferablePackageFieldValues[axisIdx], out var axis);
        
        sizeOfWrittenVariableSizeData = 0;
        // The writer's return value becomes the reported size of the fixed-size row.
        sizeOfWrittenData = XmcCartesianPairDataFileRowWriter.Serialize(
            binaryWriter,
            timeStamp,
            hasOverallValue,
            overallValue,
            dataState,
            xs,
            ys,
            axis);

        return SerializeResult.Success;

    }
}
