/*
 * Turns one CSV row of frequency line data into one fixed-size binary row. ParseEntityInformation
 * reads the id and revision from columns 1 and 2. Serialize ignores rows not newer than the last
 * written timestamp. It parses the V and F values, the axis, the data state and the overall value
 * with lenient defaults, then delegates to XmcFrequencyLineDataFileRowWriter. There is no
 * variable-size data.
 */
using System;
using System.IO;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hd.Xmc;

namespace ch.AlraBex.Lantaria.DataManagement.Hd.Xmc.DataCsvTransferablePackageRowParser;

internal class XmcFrequencyLineRowParser : IDataCsvTransferablePackageRowParser
{
    /// <summary>
    /// Zero-based column positions; a row needs at least eight fields.
    /// </summary>
    private const int timestampIdx = 0;
    private const int entityIdIdx = 1;
    private const int entityRevisionIdx = 2;
    private const int V_Idx = 3;
    private const int F_Idx = 4;
    private const int axisIdx = 5;
    private const int DataState_Idx = 6;
    private const int OA_Idx = 7;

    /// <summary>
    /// False because Serialize writes only the fixed-size row.
    /// </summary>
    public bool HasVariableSizeData
    {
        get { return false; }
    }

    /// <summary>
    /// Empty: no header content beyond the common part.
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
        // int.Parse throws FormatException when either entity column is not an integer.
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

        // A row whose timestamp equals or precedes the last written one writes nothing and returns
        // SuccessWithAlreadyPresentData.
        if (timeStamp <= lastWrittenTimestamp)
        {
            sizeOfWrittenData = 0;
            sizeOfWrittenVariableSizeData = 0;

            return SerializeResult.SuccessWithAlreadyPresentData;
        }

        // Parse results are ignored; V and F keep whatever RowParserHelper leaves on failure.
        RowParserHelper.TryParseFloat(transferablePackageFieldValues[V_Idx], out var V);
        RowParserHelper.TryParseFloat(transferablePackageFieldValues[F_Idx], out var F);
        
        // Non-numeric or negative text gives data state 0.
        if (!uint.TryParse(transferablePackageFieldValues[DataState_Idx], out var dataState))
        {
            dataState = 0;
        }
        
        var hasOverallValue = RowParserHelper.TryParseFloat(transferablePackageFieldValues[OA_Idx], out var overallValue);

        // byte.TryParse gives 0 for unparseable or over-255 text.
        byte.TryParse(transferablePackageFieldValues[axisIdx], out var axis);
        
        // Zero because no variable-size data is written.
        sizeOfWrittenVariableSizeData = 0;
        // The returned byte count is reported as the fixed-size row size.
        sizeOfWrittenData = XmcFrequencyLineDataFileRowWriter.Serialize(
            binaryWriter,
            timeStamp,
            hasOverallValue,
            overallValue,
            dataState,
            V,
            F,
            axis);

        return SerializeResult.Success;

    }
}
