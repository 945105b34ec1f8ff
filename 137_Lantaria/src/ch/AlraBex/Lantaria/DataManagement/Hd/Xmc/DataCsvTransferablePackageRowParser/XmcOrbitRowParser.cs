/*
 * Imports orbit rows made of two point arrays, X and Y, plus acquisition metadata. The fixed-size
 * part is written to binaryWriter and the arrays to the variable-size stream at the given
 * position. Serialize requires both arrays to hold exactly the XmcOrbitDataEntity point count and
 * throws otherwise, while scalar metadata defaults to 0 on parse failure. CheckDataFileOptions
 * runs from WriteHeaderAdditionalPart and again before each row is serialized. It gives
 * ScaledUInt16 files one scale range covering both axes.
 */
using System;
using System.IO;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hd.Xmc;

namespace ch.AlraBex.Lantaria.DataManagement.Hd.Xmc.DataCsvTransferablePackageRowParser;

internal class XmcOrbitRowParser : IDataCsvTransferablePackageRowParser
{
    /// <summary>
    /// Columns 3, 4, 22, 23 and 26 to 39 are not read; Y3Idx at 40 means a row needs at least 41
    /// fields.
    /// </summary>
    private const int timestampIdx = 0;
    private const int entityIdIdx = 1;
    private const int entityRevisionIdx = 2;
    private const int X_Idx = 5;
    private const int XCount = 6;
    private const int DimensionIdx = 7;
    private const int OA_Idx = 8;
    private const int IsFilteredByHardware = 9;
    private const int FilterCutOffLowFrequency = 10;
    private const int FilterCutOffHighFrequency = 11;
    private const int HardwareSampleRate_Hz = 12;
    private const int BufferTime = 13;
    private const int Angle = 14;
    private const int XAmplification = 15;
    private const int YAmplification = 16;
    private const int ScaleMin = 17;
    private const int ScaleMax = 18;
    private const int Speed = 19;
    private const int ChannelPositionInGroup = 20;
    private const int DataState_Idx = 21;
    private const int Y_Idx = 24;
    private const int YCount = 25;
    private const int Y3Idx = 40;

    /// <summary>
    /// True: the X and Y arrays go to the variable-size stream.
    /// </summary>
    public bool HasVariableSizeData
    {
        get { return true; }
    }

    public void WriteHeaderAdditionalPart(
        BinaryWriter binaryWriter,
        IHdDataFileOptions dataFileOptions,
        IDataEntity dataEntity)
    {
        // The cast throws InvalidCastException for an entity that is not an IOrbitDataEntity; the
        // scale range must be set before the header is written.
        CheckDataFileOptions(dataFileOptions, (IOrbitDataEntity)dataEntity);
        XmcOrbitDataFileRowWriter.WriteHeaderAdditionalPart(binaryWriter, dataFileOptions);
    }

    public void ParseEntityInformation(
        string[] transferablePackageFieldValues,
        out int entityId,
        out int entityRevision)
    {
        // int.Parse throws FormatException on bad entity columns.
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
        // Checked before the null checks, so an unsupported entity type is reported first.
        if (!(dataEntity is XmcOrbitDataEntity xmcOrbitDataEntity))
        {
            throw new ArgumentException($"{Resources.NotSupportedDataType}", $"{nameof(dataEntity)}");
        }

        if (binaryWriter == null)
        {
            throw new ArgumentNullException($"{nameof(binaryWriter)}");
        }

        if (variableSizeDataBinaryWriter == null)
        {
            throw new ArgumentNullException($"{nameof(variableSizeDataBinaryWriter)}");
        }

        timeStamp = RowParserHelper.ParseTimeStamp(transferablePackageFieldValues[timestampIdx]);

        // Rows at or before lastWrittenTimestamp write nothing and return
        // SuccessWithAlreadyPresentData.
        if (timeStamp <= lastWrittenTimestamp)
        {
            sizeOfWrittenData = 0;
            sizeOfWrittenVariableSizeData = 0;

            return SerializeResult.SuccessWithAlreadyPresentData;
        }

        float[] x;
        // A missing count throws, because the arrays cannot be validated without it.
        if (int.TryParse(transferablePackageFieldValues[XCount], out var xCountValue))
        {
            // Unlike the spectrum layout, there is one float per point with no plus-one; e.g.
            // PointCount 256 needs a count of 256.
            if (xCountValue != xmcOrbitDataEntity.PointCount)
            {
                throw new ArgumentException($"{Resources.IncorrectXCountValue}");
            }

            RowParserHelper.TryParseFloatArray(transferablePackageFieldValues[X_Idx], out x);
            // The parsed array length must equal the count exactly; 255 or 257 values throw.
            if (x.Length != xCountValue)
            {
                throw new ArgumentException($"{Resources.XDataMismatch}");
            }
        }
        else
        {
            throw new ArgumentException($"{Resources.IncorrectXCountPresence}");
        }

        float[] y;
        // Same checks for Y, against the same PointCount, so X and Y always have equal lengths.
        if (int.TryParse(transferablePackageFieldValues[YCount], out var yCountValue))
        {
            if (yCountValue != xmcOrbitDataEntity.PointCount)
            {
                throw new ArgumentException($"{Resources.IncorrectYCountValue}");
            }

            RowParserHelper.TryParseFloatArray(transferablePackageFieldValues[Y_Idx], out y);
            if (y.Length != yCountValue)
            {
                throw new ArgumentException($"{Resources.YDataMismatch}");
            }
        }
        else
        {
            throw new ArgumentException($"{Resources.IncorrectYCountPresence}");
        }

        int.TryParse(transferablePackageFieldValues[DimensionIdx], out var dimension);

        RowParserHelper.TryParseFloat(transferablePackageFieldValues[OA_Idx], out var overallValue);

        // Only the exact value 1 means filtered; any other value or unparseable text gives false.
        var hasKnownFilter = false;
        if (byte.TryParse(transferablePackageFieldValues[IsFilteredByHardware], out var isFilteredByHardware))
        {
            hasKnownFilter = isFilteredByHardware == 1;
        }

        RowParserHelper.TryParseFloat(transferablePackageFieldValues[FilterCutOffLowFrequency], out var filterCutOffLowFrequency);

        RowParserHelper.TryParseFloat(transferablePackageFieldValues[FilterCutOffHighFrequency], out var filterCutOffHighFrequency);

        // long.TryParse failures leave the sample rate and buffer time at 0.
        long.TryParse(transferablePackageFieldValues[HardwareSampleRate_Hz], out var hardwareSampleRate_Hz);

        long.TryParse(transferablePackageFieldValues[BufferTime], out var bufferTime);

        RowParserHelper.TryParseFloat(transferablePackageFieldValues[Angle], out var angle);

        RowParserHelper.TryParseFloat(transferablePackageFieldValues[XAmplification], out var xAmplification);

        RowParserHelper.TryParseFloat(transferablePackageFieldValues[YAmplification], out var yAmplification);

        RowParserHelper.TryParseFloat(transferablePackageFieldValues[ScaleMin], out var scaleMin);

        RowParserHelper.TryParseFloat(transferablePackageFieldValues[ScaleMax], out var scaleMax);

        RowParserHelper.TryParseFloat(transferablePackageFieldValues[Speed], out var speed);

        int.TryParse(transferablePackageFieldValues[ChannelPositionInGroup], out var channelPositionInGroup);

        // Non-numeric or negative text gives data state 0.
        if (!uint.TryParse(transferablePackageFieldValues[DataState_Idx], out var dataState))
        {
            dataState = 0;
        }

        // Defaults to 0 when column 40 does not parse as an unsigned integer.
        if (!uint.TryParse(transferablePackageFieldValues[Y3Idx], out var y3Idx))
        {
            y3Idx = 0;
        }

        // Repeated per row so an invalid range is filled before the values are scaled.
        CheckDataFileOptions(dataFileOptions, xmcOrbitDataEntity);

        // Returns the fixed-size byte count; the variable-size count comes back through the out
        // parameter.
        sizeOfWrittenData = XmcOrbitDataFileRowWriter.Serialize(
            binaryWriter,
            variableSizeDataBinaryWriter,
            dataFileOptions,
            timeStamp,
            x,
            y,
            dimension,
            overallValue,
            hasKnownFilter,
            filterCutOffLowFrequency,
            filterCutOffHighFrequency,
            hardwareSampleRate_Hz,
            bufferTime,
            angle,
            xAmplification,
            yAmplification,
            scaleMin,
            scaleMax,
            speed,
            channelPositionInGroup,
            dataState,
            y3Idx,
            variableSizeDataStreamPosition,
            out sizeOfWrittenVariableSizeData);

        return SerializeResult.Success;
    }
    
    /// <summary>
    /// Acts only for ScaledUInt16 files whose ScaleRange is not yet valid, and it changes the
    /// shared options object.
    /// </summary>
    private static void CheckDataFileOptions(
        IHdDataFileOptions dataFileOptions, 
        IOrbitDataEntity orbitDataEntity)
    {
        if (dataFileOptions.DataFormat == HdDataFormat.ScaledUInt16)
        {
            if (!dataFileOptions.ScaleRange.IsValid)
            {
                // Both axes share one range: X -50..50 and Y -80..30 give -80..50, so neither axis
                // is clipped.
                var scaleMin = Math.Min(
                    orbitDataEntity.XMinFullDisplayValue.ConvertToReference().Value,
                    orbitDataEntity.YMinFullDisplayValue.ConvertToReference().Value);

                var scaleMax = Math.Max(
                    orbitDataEntity.XMaxFullDisplayValue.ConvertToReference().Value,
                    orbitDataEntity.YMaxFullDisplayValue.ConvertToReference().Value);

                dataFileOptions.ScaleRange.SetRange(scaleMin, scaleMax, true);
            }
        }
    }
}
