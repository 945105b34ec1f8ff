using System;
using System.IO;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Dms
{
/// <summary>
/// Writes one full filtered orbit row; the order of the writes is the layout the parser expects.
/// </summary>
public static class DmsFilteredOrbitDataFileRowWriter
{
    public static int Serialize(
        BinaryWriter binaryWriter,
        DateTime timeStamp,
        bool hasSpeed,
        float speed,
        uint flags,
        bool hasMeasurement,
        float xAmplitude,
        float xPhase,
        float yAmplitude,
        float yPhase)
    {
        // Unlike the cartesian pair writer, this writes its own timestamp and fields instead of
        // using the static row writer.
        HdHelper.SerializeDateTime(binaryWriter, timeStamp);
        binaryWriter.Write(hasSpeed);
        binaryWriter.Write(speed);
        binaryWriter.Write(flags);

        binaryWriter.Write(hasMeasurement);
        binaryWriter.Write(xAmplitude);
        binaryWriter.Write(xPhase);
        binaryWriter.Write(yAmplitude);
        binaryWriter.Write(yPhase);

        // Fixed size returned, not measured; must equal the bytes written above.
        return 34;
    }
}
}
