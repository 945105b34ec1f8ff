namespace ch.AlraBex.Lantaria.DataRepository.Hd.Hydro
{
    using ch.AlraBex.Lantaria.Configuration.Hydro;
    using ch.AlraBex.Lantaria.Data.Hydro;

    using System;
    using System.IO;

    /// <summary>Parsing of Hydro rotor data row</summary>
    public static class HydroRotorDataFileRowWriter
    {
        /// <summary>Serializes the specified row.</summary>
        /// <param name="binaryWriter">The binary writer.</param>
        /// <param name="variableSizeDataBinaryWriter">The variable size data writer.</param>
        /// <param name="timeStamp">The time stamp.</param>
        /// <param name="samplingMode">The sampling mode.</param>
        /// <param name="bandwidth">The bandwidth.</param>
        /// <param name="hasSpeed">if set to <c>true</c> the row has speed data.</param>
        /// <param name="speed">The speed.</param>
        /// <param name="dataFlags">The data flags.</param>
        /// <param name="rotationDirection">The rotation direction.</param>
        /// <param name="pointsCountInRawWaveform">The points count in a raw waveform.</param>
        /// <param name="synchronizationIndex">The synchronization index.</param>
        /// <param name="minimumGapValue">The minimum gap value.</param>
        /// <param name="minimumGapAngle">The angle for the minimum gap value.</param>
        /// <param name="minimumGapPoleNumber">The number of the pole with the minimum gap value.</param>
        /// <param name="maximumGapValue">The maximum gap value.</param>
        /// <param name="maximumGapAngle">The angle for the maximum gap value.</param>
        /// <param name="maximumGapPoleNumber">The number of the pole with the maximum gap value.</param>
        /// <param name="averageGapValue">The average gap value.</param>
        /// <param name="rotorRoundnessValue">The rotor roundness value.</param>
        /// <param name="rotorEccentricityAmplitude">The rotor eccentricity amplitude.</param>
        /// <param name="rotorEccentricityPhase">The rotor eccentricity phase.</param>
        /// <param name="rotorEllipticityAmplitude">The rotor ellipticity amplitude.</param>
        /// <param name="rotorEllipticityPhase">The rotor ellipticity phase.</param>
        /// <param name="synchronizationIndexOffset">The synchronization index offset.</param>
        /// <param name="minValue">The min value.</param>
        /// <param name="maxValue">The max value.</param>
        /// <param name="timeOfMinValue">The time of min value.</param>
        /// <param name="timeOfMaxValue">The time of max value.</param>
        /// <param name="startDeltaTime">The start time for the data item.</param>
        /// <param name="endDeltaTime">The end time for the data item.</param>
        /// <param name="minGapValues">Array of min gap values.</param>
        /// <param name="poleValues">Array of poles.</param>
        /// <param name="minGapValuesIndexes">Array of min gap values indexes.</param>
        /// <param name="poleValuesIndexes">Array of pol values indexes.</param>
        /// <param name="severities">Array of severities.</param>
        /// <param name="variableSizeDataStreamPosition">The position in variable size data stream.</param>
        /// <param name="sizeOfWrittenVariableSizeData">The size of written variable size data.</param>
        /// <returns>
        ///     The number of bytes that were written into the file. A result of 0 typically indicates that
        ///     <paramref name="binaryWriter" /> has been closed.
        /// </returns>
        public static int Serialize(
            BinaryWriter binaryWriter,
            BinaryWriter variableSizeDataBinaryWriter,
            DateTime timeStamp,
            int samplingMode,
            float bandwidth,
            bool hasSpeed,
            float speed,
            uint dataFlags,
            byte rotationDirection,
            int pointsCountInRawWaveform,
            int synchronizationIndex,
            float minimumGapValue,
            float minimumGapAngle,
            int minimumGapPoleNumber,
            float maximumGapValue,
            float maximumGapAngle,
            int maximumGapPoleNumber,
            float averageGapValue,
            float rotorRoundnessValue,
            float rotorEccentricityAmplitude,
            float rotorEccentricityPhase,
            float rotorEllipticityAmplitude,
            float rotorEllipticityPhase,
            long synchronizationIndexOffset,
            float minValue,
            float maxValue,
            DateTime timeOfMinValue,
            DateTime timeOfMaxValue,
            long startDeltaTime,
            long endDeltaTime,
            float[] minGapValues,
            int[] poleValues,
            int[] minGapValuesIndexes,
            float[] poleValuesIndexes,
            byte[] severities,
            long variableSizeDataStreamPosition,
            out int sizeOfWrittenVariableSizeData)
        {
            // Field order here defines the file layout and must match
            // HydroRotorDataFile.TryParseRow.
            HdHelper.SerializeDateTime(binaryWriter, timeStamp);

            binaryWriter.Write(samplingMode);
            binaryWriter.Write(bandwidth);
            binaryWriter.Write(hasSpeed);
            binaryWriter.Write(speed);
            binaryWriter.Write(dataFlags);
            binaryWriter.Write(rotationDirection);
            binaryWriter.Write(pointsCountInRawWaveform);
            binaryWriter.Write(synchronizationIndex);
            binaryWriter.Write(minimumGapValue);
            binaryWriter.Write(minimumGapAngle);
            binaryWriter.Write(minimumGapPoleNumber);
            binaryWriter.Write(maximumGapValue);
            binaryWriter.Write(maximumGapAngle);
            binaryWriter.Write(maximumGapPoleNumber);
            binaryWriter.Write(averageGapValue);
            binaryWriter.Write(rotorRoundnessValue);
            binaryWriter.Write(rotorEccentricityAmplitude);
            binaryWriter.Write(rotorEccentricityPhase);
            binaryWriter.Write(rotorEllipticityAmplitude);
            binaryWriter.Write(rotorEllipticityPhase);
            // A long is written here, so this field is 8 bytes wide and the offsets of every later
            // field depend on that.
            binaryWriter.Write(synchronizationIndexOffset);
            // Each of min and max is followed by its timestamp; TryParseMinMaxValues reads the two
            // values 12 bytes apart for this reason.
            binaryWriter.Write(minValue);
            HdHelper.SerializeDateTime(binaryWriter, timeOfMinValue);
            binaryWriter.Write(maxValue);
            HdHelper.SerializeDateTime(binaryWriter, timeOfMaxValue);
            binaryWriter.Write(startDeltaTime);
            binaryWriter.Write(endDeltaTime);
            // The position of this row's arrays is stored last in the fixed row so the reader can
            // seek straight to them.
            binaryWriter.Write(variableSizeDataStreamPosition);
            sizeOfWrittenVariableSizeData = 0;
            // The arrays go to the variable size file in the same order
            // TryParseVariableSizeDataRow reads them: min gaps, poles, min gap indexes, pole
            // indexes, severities.
            sizeOfWrittenVariableSizeData += HdHelper.SerializeFloatArrayAndLength(variableSizeDataBinaryWriter, minGapValues);
            sizeOfWrittenVariableSizeData += HdHelper.SerializeIntArray(variableSizeDataBinaryWriter, poleValues);
            sizeOfWrittenVariableSizeData += HdHelper.SerializeIntArray(variableSizeDataBinaryWriter, minGapValuesIndexes);
            sizeOfWrittenVariableSizeData += HdHelper.SerializeFloatArrayAndLength(variableSizeDataBinaryWriter, poleValuesIndexes);
            sizeOfWrittenVariableSizeData += HdHelper.SerializeByteArray(variableSizeDataBinaryWriter, severities);

            // The fixed row size is returned rather than a count of bytes written; the variable
            // size bytes are reported through the out parameter.
            return HydroRotorDataFile.RowSize;
        }
    }
}
