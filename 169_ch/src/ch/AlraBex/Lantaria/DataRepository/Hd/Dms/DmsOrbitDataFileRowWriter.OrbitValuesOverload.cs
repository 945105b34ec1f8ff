using System;
using System.IO;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Dms;

public partial class DmsOrbitDataFileRowWriter
{
    public static int Serialize(
        BinaryWriter binaryWriter,
        BinaryWriter variableSizeDataBinaryWriter,
        IHdDataFileOptions dataFileOptions,
        DateTime timeStamp,
        float[] xAmplitudes,
        float[] yAmplitudes,
        int sensor,
        float dcValue,
        bool isSensorOk,
        float gap,
        float directValue,
        long accumulationCount,
        long timeStampTicks,
        float lowGap,
        float highGap,
        float peakToPeakVoltage,
        float correlation,
        float majorAxis,
        float minorAxis,
        float angle,
        int pointStatus,
        uint entityRevision,
        uint dispatcherStatus,
        DateTime reportedTimeStamp,
        long variableSizeDataStreamPosition,
        out int sizeOfWrittenVariableSizeData)
    {
        return Serialize(
            binaryWriter,
            variableSizeDataBinaryWriter,
            dataFileOptions,
            timeStamp,
            xAmplitudes,
            yAmplitudes,
            0,
            0f,
            false,
            0f,
            0f,
            timeStampTicks,
            timeStampTicks,
            0f,
            0f,
            dcValue,
            dcValue,
            0f,
            0f,
            xAmplitudes.Length,
            dispatcherStatus,
            dispatcherStatus,
            reportedTimeStamp,
            variableSizeDataStreamPosition,
            out sizeOfWrittenVariableSizeData);
    }
}
