/*
 * Turns one CSV row of spectrum data into a fixed-size record plus data sent through a second,
 * variable-size writer, checked against the target CmSpectrumDataEntity. WriteHeaderAdditionalPart
 * and Serialize both run CheckDataFileOptions before writing, so a Float scale range that is not
 * yet valid is filled from the entity first. Serialize reads the timestamp from field 0, the
 * amplitudes and their count from fields 3 and 4, and further values from fields 5 to 10.
 */
using System;
using System.IO;

using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Configuration.Cm;
using ch.AlraBex.Lantaria.DataManagement;
using ch.AlraBex.Lantaria.DataManagement.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hd.Cm;

internal class CmSpectrumDataCsvTransferablePackageRowParser
    : IDataCsvTransferablePackageRowParser
{
    #region IDataCsvTransferablePackageRowParser Implementation

    public Boolean HasVariableSizeData
    {
        get { return true; }
    }

    public void WriteHeaderAdditionalPart(BinaryWriter binaryWriter, IHdDataFileOptions dataFileOptions, IDataEntity dataEntity)
    {
        // The cast throws InvalidCastException when dataEntity is not an ISpectrumDataEntity, and
        // the scale range is settled before the header part is written from the options.
        CheckDataFileOptions(dataFileOptions, (ISpectrumDataEntity)dataEntity);
        CmSpectrumDataFileRowWriter.WriteHeaderAdditionalPart(binaryWriter, dataFileOptions);
    }

    public void ParseEntityInformation(String[] transferablePackageFieldValues, out Int32 entityId, out Int32 entityRevision)
    {
        entityId = Int32.Parse(transferablePackageFieldValues[1]);
        entityRevision = Int32.Parse(transferablePackageFieldValues[2]);
    }

    public SerializeResult Serialize(IDataEntity dataEntity, String[] transferablePackageFieldValues, BinaryWriter binaryWriter, BinaryWriter variableSizeDataBinaryWriter, Int64 variableSizeDataStreamPosition, IHdDataFileOptions dataFileOptions, DateTime lastWrittenTimestamp,
                                   out DateTime timeStamp, out Int32 sizeOfWrittenData, out Int32 sizeOfWrittenVariableSizeData)
    {
        // Serialize needs the concrete CmSpectrumDataEntity for its LineCount, and both writers,
        // because the row writer receives both.
        var spectrumDataEntity = dataEntity as CmSpectrumDataEntity;
        if (spectrumDataEntity == null)
        {
            throw new ArgumentException("Given data entity must be a spectrum data entity.", nameof(dataEntity));
        }

        if (binaryWriter == null)
        {
            throw new ArgumentNullException(nameof(binaryWriter));
        }

        if (variableSizeDataBinaryWriter == null)
        {
            throw new ArgumentNullException(nameof(variableSizeDataBinaryWriter));
        }

        timeStamp = RowParserHelper.ParseTimeStamp(transferablePackageFieldValues[0]);
        // This check runs before amplitude validation, so a row that is already present is skipped
        // even if its amplitude count would be rejected.
        if (timeStamp <= lastWrittenTimestamp)
        {
            sizeOfWrittenData = 0;
            sizeOfWrittenVariableSizeData = 0;
            return SerializeResult.SuccessWithAlreadyPresentData;
        }

        Single[] amplitudes;
        Int32 amplitudeLength;
        if (Int32.TryParse(transferablePackageFieldValues[4], out amplitudeLength))
        {
            // The count must equal LineCount + 1. For an entity with 400 lines, field 4 must say
            // 401 and field 3 must parse into exactly 401 values; otherwise the import stops with
            // an exception.
            if (amplitudeLength != spectrumDataEntity.LineCount + 1)
            {
                throw new ArgumentException("USER_MESSAGE_ONLY_SPECTRUM_DATA_WITH_CORRECT_AMPLITUDE_COUNT_CAN_BE_IMPORTED");
            }

            RowParserHelper.TryParseFloatArray(transferablePackageFieldValues[3], out amplitudes);
            if (amplitudes.Length != amplitudeLength)
            {
                throw new ArgumentException("USER_MESSAGE_ONLY_SPECTRUM_DATA_WITH_CORRECT_AMPLITUDE_COUNT_CAN_BE_IMPORTED");
            }
        }
        else
        {
            // A count in field 4 that is not an integer is treated as a row that is not spectrum
            // data.
            throw new ArgumentException("USER_MESSAGE_ONLY_SPECTRUM_DATA_IS_SUPPORTED");
        }

        Int32 numberOfAverage;
        // Int32.TryParse leaves numberOfAverage at 0 when field 5 is not an integer.
        Int32.TryParse(transferablePackageFieldValues[5], out numberOfAverage);
        Single integrationTime;
        RowParserHelper.TryParseFloat(transferablePackageFieldValues[6], out integrationTime);
        Single maximumAbsoluteValue;
        RowParserHelper.TryParseFloat(transferablePackageFieldValues[7], out maximumAbsoluteValue);
        Boolean hasGSelect = false;
        Byte g;
        if (Byte.TryParse(transferablePackageFieldValues[8], out g))
        {
            // Only the value 1 sets the flag. A 0, a 2 or an unparsable field all leave it false.
            hasGSelect = g == 1 ? true : false;
        }
        Single vppAbs;
        RowParserHelper.TryParseFloat(transferablePackageFieldValues[9], out vppAbs);
        UInt32 firstBlockNumber;
        if (!UInt32.TryParse(transferablePackageFieldValues[10], out firstBlockNumber))
        {
            firstBlockNumber = 0;
        }

        CheckDataFileOptions(dataFileOptions, spectrumDataEntity);

        // The writer gets the current variable-size stream position, returns the fixed-size byte
        // count and reports the variable-size byte count through the out parameter.
        sizeOfWrittenData = CmSpectrumDataFileRowWriter.Serialize(binaryWriter, variableSizeDataBinaryWriter, dataFileOptions, timeStamp, amplitudes, numberOfAverage,
                                                                  integrationTime, maximumAbsoluteValue, hasGSelect, vppAbs, firstBlockNumber, variableSizeDataStreamPosition,
                                                                  out sizeOfWrittenVariableSizeData);

        return SerializeResult.Success;
    }

    #endregion IDataCsvTransferablePackageRowParser Implementation

    private static void CheckDataFileOptions(IHdDataFileOptions dataFileOptions, ISpectrumDataEntity spectrumDataEntity)
    {
        // Only a Float format with an invalid scale range is changed; an existing valid range and
        // other formats are left as they are. The range comes from the entity's minimum and
        // maximum full display values, converted to reference values.
        if ((dataFileOptions.DataFormat == HdDataFormat.Float) && !dataFileOptions.ScaleRange.IsValid)
        {
            var spectrumLowerLimit = spectrumDataEntity.MinFullDisplayValue.ConvertToReference().Value;
            var spectrumUpperLimit = spectrumDataEntity.MaxFullDisplayValue.ConvertToReference().Value;
            dataFileOptions.ScaleRange.SetRange(spectrumLowerLimit, spectrumUpperLimit, true);
        }
    }
}
