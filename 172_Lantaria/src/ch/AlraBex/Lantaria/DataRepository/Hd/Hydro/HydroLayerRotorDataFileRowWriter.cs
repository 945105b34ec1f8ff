/*
 * Writes one layer rotor row to the main stream and its per-pole arrays to the variable-size
 * stream. The field order is exactly the one in which HydroLayerRotorDataFile.TryParseRow and
 * TryParseVariableSizeDataRow read them back.
 */
using ch.AlraBex.Lantaria.Configuration.Utils;
using ch.AlraBex.Lantaria.Data.Hydro;
using System;
using System.IO;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Hydro
{
    public static class HydroLayerRotorDataFileRowWriter
    {
        public static int Serialize(BinaryWriter binaryWriter, BinaryWriter variableSizeDataBinaryWriter, DateTime timeStamp, int samplingMode, float bandwidth, bool hasSpeed, float speed, uint dataFlags, byte rotationDirection, float minimumGapValue, float minimumGapAngle, int minimumGapPoleNumber, float maximumGapValue, float maximumGapAngle, int maximumGapPoleNumber, float averageGapValue, float layerRotorRoundnessValue, float layerRotorEccentricityAmplitude, float layerRotorEccentricityPhase, float layerRotorEllipticityAmplitude, float layerRotorEllipticityPhase, float[] minGapValues, int[] poleValues, byte[] severities, long variableSizeDataStreamPosition, out int sizeOfWrittenVariableSizeData)
        {
            // Returned as the row's byte count. It is the fixed constant, not a count of what the
            // writer actually emitted.
            int val = HydroLayerRotorDataFile.RowSize;
            HdHelper.SerializeDateTime(binaryWriter, timeStamp);
            binaryWriter.Write(samplingMode);
            binaryWriter.Write(bandwidth);
            binaryWriter.Write(hasSpeed);
            binaryWriter.Write(speed);
            binaryWriter.Write(dataFlags);
            binaryWriter.Write(rotationDirection);
            binaryWriter.Write(minimumGapValue);
            binaryWriter.Write(minimumGapAngle);
            binaryWriter.Write(minimumGapPoleNumber);
            binaryWriter.Write(maximumGapValue);
            binaryWriter.Write(maximumGapAngle);
            binaryWriter.Write(maximumGapPoleNumber);
            binaryWriter.Write(averageGapValue);
            binaryWriter.Write(layerRotorRoundnessValue);
            // Each polar value is stored as amplitude then phase, two floats, which the parser
            // reads back as one 8-byte value.
            binaryWriter.Write(layerRotorEccentricityAmplitude);
            binaryWriter.Write(layerRotorEccentricityPhase);
            binaryWriter.Write(layerRotorEllipticityAmplitude);
            binaryWriter.Write(layerRotorEllipticityPhase);
            // Stored last in the row so a reader can seek to this item's arrays. The caller passes
            // the offset at which the arrays written below will start.
            binaryWriter.Write(variableSizeDataStreamPosition);
            // Adds up the byte counts the three serializers report, so the caller can advance its
            // variable-size offset for the next row.
            sizeOfWrittenVariableSizeData = 0 + HdHelper.SerializeFloatArrayAndLength(variableSizeDataBinaryWriter, minGapValues) + HdHelper.SerializeIntArray(variableSizeDataBinaryWriter, poleValues) + HdHelper.SerializeByteArray(variableSizeDataBinaryWriter, severities);
            return val;
        }
    }
}
