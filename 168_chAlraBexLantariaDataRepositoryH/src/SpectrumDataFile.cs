/*
 * Describes spectrum data files and writes their content. SpectrumDataFileDefinition binds
 * together the header layout that carries a data format, the spectrum content identifier,
 * DataType.Spectrum, the format version and the fixed row size from SpectrumDataFormat.
 * SpectrumDataFileRowWriter writes the format and scale range into the header. For each item, it
 * writes the amplitude array to the variable-size stream before writing the fixed row that points
 * to it, in the field order SpectrumDataFormat.TryParseRow expects.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.DataRepository.Demodulation;
using ch.AlraBex.Lantaria.DataRepository.Hd.Demodulation.DataFormat;
using ch.AlraBex.Lantaria.Demodulation;
using ch.AlraBex.Lantaria.Demodulation.Configuration;
using System;
using System.IO;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Demodulation;

public class SpectrumDataFileDefinition
{
    /// <summary>
    /// The version and row size come from SpectrumDataFormat, so readers and writers agree on the
    /// layout.
    /// </summary>
    public static readonly IHdDataFileDefinition FileDefinition =
            new HdDataFileDefinition(
                HdFileHeaderInformationProvider.DataFileHeaderInformationWithDataFormat,
                DemodulationDataRepositoryContentIdentifierProvider.SpectrumDataRepositoryContentIdentifier,
                DemodulationGlobalProvider.PackageId,
                DataType.Spectrum,
                SpectrumDataFormat.FileVersion,
                SpectrumDataFormat.RowSize,
                "DemodulationSpectrum",
                [
                    typeof(IDemodulationSpectrumDataEntity),
                ]);
}

// ReSharper disable once InconsistentNaming
public static class SpectrumDataFileRowWriter
{
    /// <summary>
    /// Puts the data format and scale range in the header; readers take them back from the parsed
    /// header to decode amplitude values.
    /// </summary>
    public static void WriteHeaderAdditionalPart(BinaryWriter binaryWriter, IHdDataFileOptions dataFileOptions)
    {
        if (binaryWriter == null)
        {
            throw new ArgumentNullException(nameof(binaryWriter));
        }

        if (dataFileOptions == null)
        {
            throw new ArgumentNullException(nameof(dataFileOptions));
        }

        HdDataFileHeaderInformationWithDataFormat.WriteHeaderAdditionalPart(
                binaryWriter,
                dataFileOptions.DataFormat,
                dataFileOptions.ScaleRange.Min,
                dataFileOptions.ScaleRange.Max);
    }

    /// <summary>
    /// Writes the amplitude data first so its size is known, then the row. Returns
    /// SpectrumDataFormat.RowSize as the number of bytes written to the standard file.
    /// </summary>
    public static int Serialize(
            BinaryWriter binaryWriter,
            BinaryWriter variableSizeDataBinaryWriter,
            IHdDataFileOptions dataFileOptions,
            DateTime timeStamp,
            float[] values,
            int samplingMode,
            float samplingBandwidth,
            float samplingRate,
            bool hasSpeed,
            float startSpeedValue,
            float endSpeedValue,
            uint dataFlags,
            long variableSizeDataStreamPosition,
            out int sizeOfWrittenVariableSizeData)
    {
        switch (dataFileOptions.DataFormat)
        {
            case HdDataFormat.Float:
                sizeOfWrittenVariableSizeData = HdHelper.SerializeFloatArrayAndLength(
                        variableSizeDataBinaryWriter,
                        values);
                break;
            case HdDataFormat.ScaledUInt16:
                sizeOfWrittenVariableSizeData = HdHelper.SerializeFloatToScaledUInt16ArrayAndLength(
                        variableSizeDataBinaryWriter,
                        values,
                        dataFileOptions.ScaleRange.Min,
                        dataFileOptions.ScaleRange.Max,
                        out var wasClipped);
                // A clipped value sets this bit in the row's data flags, which are written below.
                if (wasClipped)
                {
                    dataFlags |= 0x10000000u;
                }

                break;
            default:
                throw new ArgumentOutOfRangeException();
        }

        // The order here must match the offsets read by SpectrumDataFormat.TryParseRow and
        // TryParseRowSpeed.
        HdHelper.SerializeDateTime(binaryWriter, timeStamp);
        binaryWriter.Write(samplingMode);
        binaryWriter.Write(samplingBandwidth);
        binaryWriter.Write(samplingRate);
        binaryWriter.Write(hasSpeed);
        binaryWriter.Write(startSpeedValue);
        binaryWriter.Write(endSpeedValue);
        binaryWriter.Write(dataFlags);
        // The start of this item's data in the variable-size stream, supplied by the caller.
        binaryWriter.Write(variableSizeDataStreamPosition);

        return SpectrumDataFormat.RowSize;
    }
}
