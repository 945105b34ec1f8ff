/*
 * Writes stator-shape waveform data: the extra header part with the data format and scale range,
 * and, for each row, a fixed-size record in the main stream plus the sample values and probe
 * numbers in the variable-size stream. Serialize writes the variable part first, so an
 * out-of-scale result can still set a flag in the fixed record. The field order of the fixed
 * record is the one TryParseRow reads back.
 */
using System;
using System.IO;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess.FilesAccess.FileHeader;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Hydro;

public static class HydroStatorShapeWaveformDataFileRowWriter
{
    /// <summary>
    /// Checks its arguments and delegates to the shared header writer, which stores the format and
    /// the scale range that the reader later uses to unscale samples.
    /// </summary>
    public static void WriteHeaderAdditionalPart( BinaryWriter binaryWriter, IHdDataFileOptions dataFileOptions )
    {
        if (binaryWriter == null)
            throw new ArgumentNullException( nameof(binaryWriter) );
        if (dataFileOptions == null)
            throw new ArgumentNullException( nameof(dataFileOptions) );

        HdDataFileHeaderInformationWithDataFormat.WriteHeaderAdditionalPart(
            binaryWriter,
            dataFileOptions.DataFormat,
            dataFileOptions.ScaleRange.Min,
            dataFileOptions.ScaleRange.Max );
    }

    /// <summary>
    /// Returns the fixed row size and reports, through sizeOfWrittenVariableSizeData, the bytes
    /// added to the variable-size stream for values plus probe numbers.
    /// variableSizeDataStreamPosition must be the position where this call starts writing in that
    /// stream, because it is stored in the row for the reader to seek to.
    /// </summary>
    public static int Serialize( BinaryWriter binaryWriter,
        BinaryWriter variableSizeDataBinaryWriter,
        IHdDataFileOptions dataFileOptions,
        DateTime timeStamp,
        int samplingMode,
        float bandwidth,
        bool hasSpeed,
        float speed,
        uint dataFlags,
        byte rotationDirection,
        float minimumGapValue,
        float minimumGapAngle,
        int minimumGapPoleNumber,
        float maximumGapValue,
        float maximumGapAngle,
        int maximumGapPoleNumber,
        float averageGapValue,
        float statorRoundnessValue,
        float statorEccentricityAmplitude,
        float statorEccentricityPhase,
        float statorEllipticityAmplitude,
        float statorEllipticityPhase,
        float[] values,
        int[] probeNumbers,
        float minValue,
        float maxValue,
        float meanValue,
        float stdDeviation,
        long variableSizeDataStreamPosition,
        out int sizeOfWrittenVariableSizeData
    )
    {
        switch (dataFileOptions.DataFormat)
        {
            case HdDataFormat.Float:
            {
                sizeOfWrittenVariableSizeData = HdHelper.SerializeFloatArrayAndLength(
                    variableSizeDataBinaryWriter,
                    values );
                break;
            }
            case HdDataFormat.ScaledUInt16:
            {
                sizeOfWrittenVariableSizeData = HdHelper.SerializeFloatToScaledUInt16ArrayAndLength(
                    variableSizeDataBinaryWriter,
                    values,
                    dataFileOptions.ScaleRange.Min,
                    dataFileOptions.ScaleRange.Max,
                    out var numberOfOutOfScaleValues );
                // If any value fell outside the scale range, bit 0x10000000 is set in the row's
                // flags before the flags are written.
                if (numberOfOutOfScaleValues)
                {
                    dataFlags |= 0x10000000u;
                }

                break;
            }
            default:
            {
                // Only the two formats above have a stored encoding.
                throw new ArgumentOutOfRangeException();
            }
        }

        // The timestamp comes first, then the 90 bytes that TryParseRow reads at matching offsets;
        // reordering or resizing any field breaks reading.
        HdHelper.SerializeDateTime( binaryWriter, timeStamp );
        binaryWriter.Write( samplingMode );
        binaryWriter.Write( bandwidth );
        binaryWriter.Write( hasSpeed );
        binaryWriter.Write( speed );
        binaryWriter.Write( dataFlags );
        binaryWriter.Write( rotationDirection );
        binaryWriter.Write( minimumGapValue );
        binaryWriter.Write( minimumGapAngle );
        binaryWriter.Write( minimumGapPoleNumber );
        binaryWriter.Write( maximumGapValue );
        binaryWriter.Write( maximumGapAngle );
        binaryWriter.Write( maximumGapPoleNumber );
        binaryWriter.Write( averageGapValue );
        binaryWriter.Write( statorRoundnessValue );
        binaryWriter.Write( statorEccentricityAmplitude );
        binaryWriter.Write( statorEccentricityPhase );
        binaryWriter.Write( statorEllipticityAmplitude );
        binaryWriter.Write( statorEllipticityPhase );
        binaryWriter.Write( minValue );
        binaryWriter.Write( maxValue );
        binaryWriter.Write( meanValue );
        binaryWriter.Write( stdDeviation );
        binaryWriter.Write( variableSizeDataStreamPosition );
        // Probe numbers go directly after the samples, and their size is added to the reported
        // total.
        sizeOfWrittenVariableSizeData += HdHelper.SerializeIntArray( variableSizeDataBinaryWriter, probeNumbers );

        // A constant is returned rather than a measured count, so it must stay equal to the bytes
        // written above.
        return HydroStatorShapeWaveformDataFile.RowSize;
    }
}
