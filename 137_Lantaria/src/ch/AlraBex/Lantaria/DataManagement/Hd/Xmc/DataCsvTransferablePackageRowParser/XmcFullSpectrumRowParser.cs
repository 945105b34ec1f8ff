/*
 * Imports full spectrum rows. Each row carries two amplitude arrays, XA and YA, plus acquisition
 * metadata. The fixed-size part goes to binaryWriter and the arrays to the variable-size stream at
 * the given position. Serialize checks both array counts against the XmcFullSpectrumDataEntity
 * line counts and throws on any mismatch, while the scalar metadata defaults to 0 when a value
 * fails to parse. CheckDataFileOptions runs in both WriteHeaderAdditionalPart and Serialize. For
 * ScaledUInt16 files it fills an invalid ScaleRange from the entity's display limits before the
 * writer needs it.
 */
using System;
using System.IO;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hd.Xmc;

namespace ch.AlraBex.Lantaria.DataManagement.Hd.Xmc.DataCsvTransferablePackageRowParser;

internal class XmcFullSpectrumRowParser : IDataCsvTransferablePackageRowParser
{
    /// <summary>
    /// Columns 3, 4, 23 to 25 and 28 to 41 are not read; the row needs at least 43 fields because
    /// Y3Idx is at 42.
    /// </summary>
    private const int timestampIdx = 0;
    private const int entityIdIdx = 1;
    private const int entityRevisionIdx = 2;
    private const int XA_Idx = 5;
    private const int XA_Count = 6;
    private const int Dimension_Idx = 7;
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
    private const int X_IndexOfMaximumAmplitude = 22;
    private const int YA_Idx = 26;
    private const int YA_Count = 27;
    private const int Y3Idx = 42;

    /// <summary>
    /// True: the amplitude arrays are written to the variable-size stream.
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
        // The cast throws InvalidCastException for an entity that is not an ISpectrumDataEntity,
        // and the scale range is settled before the writer emits the header.
        CheckDataFileOptions(dataFileOptions, (ISpectrumDataEntity)dataEntity);
        XmcFullSpectrumDataFileRowWriter.WriteHeaderAdditionalPart(binaryWriter, dataFileOptions);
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
        // The type check comes first, so a wrong entity type throws ArgumentException even when
        // the writers are also null.
        if (!(dataEntity is XmcFullSpectrumDataEntity fullSpectrumDataEntity))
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

        // Not-newer rows write nothing to either stream and report zero sizes.
        if (timeStamp <= lastWrittenTimestamp)
        {
            sizeOfWrittenData = 0;
            sizeOfWrittenVariableSizeData = 0;

            return SerializeResult.SuccessWithAlreadyPresentData;
        }

        float[] xa;
        // A missing or non-numeric count throws instead of defaulting, because the array layout
        // depends on it.
        if (int.TryParse(transferablePackageFieldValues[XA_Count], out var xaCountValue))
        {
            // The count must be the entity's line count plus one; e.g. LineCount 400 requires a
            // count of 401.
            if (xaCountValue != fullSpectrumDataEntity.XSpectrum.LineCount + 1)
            {
                throw new ArgumentException($"{Resources.IncorrectXACountValue}");
            }

            RowParserHelper.TryParseFloatArray(transferablePackageFieldValues[XA_Idx], out xa);
            // Two floats are expected per counted entry. Integer division lets 802 or 803 floats
            // pass for a count of 401, but 800 throws.
            if (xa.Length / 2 != xaCountValue)
            {
                throw new ArgumentException($"{Resources.XADataMismatch}");
            }
        }
        else
        {
            throw new ArgumentException($"{Resources.IncorrectXACountPresence}");
        }

        float[] ya;
        // Same rules as XA, checked against YSpectrum.LineCount.
        if (int.TryParse(transferablePackageFieldValues[YA_Count], out var yaCountValue))
        {
            if (yaCountValue != fullSpectrumDataEntity.YSpectrum.LineCount + 1)
            {
                throw new ArgumentException($"{Resources.IncorrectYACountValue}");
            }

            RowParserHelper.TryParseFloatArray(transferablePackageFieldValues[YA_Idx], out ya);
            if (ya.Length / 2 != yaCountValue)
            {
                throw new ArgumentException($"{Resources.YADataMismatch}");
            }
        }
        else
        {
            throw new ArgumentException($"{Resources.IncorrectYACountPresence}");
        }

        // Parsed but never passed to the writer.
        int.TryParse(transferablePackageFieldValues[X_IndexOfMaximumAmplitude], out var xIndexOfMaximumAmplitude);

        int.TryParse(transferablePackageFieldValues[Dimension_Idx], out var dimension);

        RowParserHelper.TryParseFloat(transferablePackageFieldValues[OA_Idx], out var overallValue);

        // Only the exact value 1 counts as filtered; 0, 2 or unparseable text leave hasKnownFilter
        // false.
        var hasKnownFilter = false;
        if (byte.TryParse(transferablePackageFieldValues[IsFilteredByHardware], out var isFilteredByHardware))
        {
            hasKnownFilter = isFilteredByHardware == 1;
        }

        RowParserHelper.TryParseFloat(transferablePackageFieldValues[FilterCutOffLowFrequency], out var filterCutOffLowFrequency);

        RowParserHelper.TryParseFloat(transferablePackageFieldValues[FilterCutOffHighFrequency], out var filterCutOffHighFrequency);

        // long.TryParse leaves 0 on failure, so the sample rate and buffer time default to 0.
        long.TryParse(transferablePackageFieldValues[HardwareSampleRate_Hz], out var hardwareSampleRate_Hz);

        long.TryParse(transferablePackageFieldValues[BufferTime], out var bufferTime);

        RowParserHelper.TryParseFloat(transferablePackageFieldValues[Angle], out var angle);

        RowParserHelper.TryParseFloat(transferablePackageFieldValues[XAmplification], out var xAmplification);

        RowParserHelper.TryParseFloat(transferablePackageFieldValues[YAmplification], out var yAmplification);

        RowParserHelper.TryParseFloat(transferablePackageFieldValues[ScaleMin], out var scaleMin);

        RowParserHelper.TryParseFloat(transferablePackageFieldValues[ScaleMax], out var scaleMax);

        RowParserHelper.TryParseFloat(transferablePackageFieldValues[Speed], out var speed);

        int.TryParse(transferablePackageFieldValues[ChannelPositionInGroup], out var channelPositionInGroup);

        // Negative or non-numeric text gives data state 0.
        if (!uint.TryParse(transferablePackageFieldValues[DataState_Idx], out var dataState))
        {
            dataState = 0;
        }

        // Defaults to 0 when column 42 does not hold an unsigned integer.
        if (!uint.TryParse(transferablePackageFieldValues[Y3Idx], out var y3Idx))
        {
            y3Idx = 0;
        }

        // Runs again here so a ScaledUInt16 file has a valid scale range even if the header step
        // did not set one.
        CheckDataFileOptions(dataFileOptions, fullSpectrumDataEntity);

        // The writer returns the fixed-size byte count and sets the variable-size byte count
        // through the out parameter.
        sizeOfWrittenData = XmcFullSpectrumDataFileRowWriter.Serialize(
            binaryWriter,
            variableSizeDataBinaryWriter,
            dataFileOptions,
            timeStamp,
            xa,
            ya,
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
    /// Mutates the shared dataFileOptions.ScaleRange, and only for ScaledUInt16 files whose range
    /// is not yet valid. An existing valid range is left untouched.
    /// </summary>
    private static void CheckDataFileOptions(
        IHdDataFileOptions dataFileOptions, 
        ISpectrumDataEntity spectrumDataEntity)
    {
        if (dataFileOptions.DataFormat == HdDataFormat.ScaledUInt16)
        {
            if (!dataFileOptions.ScaleRange.IsValid)
            {
                // The entity's minimum and maximum full display values, after ConvertToReference,
                // become the range ends.
                var scaleMin = spectrumDataEntity.MinFullDisplayValue.ConvertToReference().Value;
                var scaleMax = spectrumDataEntity.MaxFullDisplayValue.ConvertToReference().Value;

                dataFileOptions.ScaleRange.SetRange(scaleMin, scaleMax, true);
            }
        }
    }
}
