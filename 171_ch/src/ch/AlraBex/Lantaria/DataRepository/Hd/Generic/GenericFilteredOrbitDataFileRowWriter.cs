/*
 * Writes one filtered orbit row: the timestamp, then each field in the same order
 * GenericFilteredOrbitDataFile.TryParseRow reads them.
 */
namespace ch.AlraBex.Lantaria.DataRepository.Hd.Generic;

using System.IO;

/// <summary>
/// <para>CLass responsible to write all values of <see cref="GenericFilteredOrbitDataFile"/> classes in a <see cref="BinaryWriter"/></para>
/// </summary>
public static class GenericFilteredOrbitDataFileRowWriter
{
    public static int Serialize(
        BinaryWriter binaryWriter,
        DateTime timeStamp,
        int samplingMode, float bandwidth,
        bool hasSpeed, float speed,
        uint flags,
        bool hasMeasurement, float xAmplitude, float xPhase, float yAmplitude, float yPhase)
    {
        // BinaryWriter writes int, float and uint as four little-endian bytes each, and bool as
        // one byte, which gives the parser's offsets.
        HdHelper.SerializeDateTime(binaryWriter, timeStamp);
        binaryWriter.Write(samplingMode);
        binaryWriter.Write(bandwidth);
        binaryWriter.Write(hasSpeed);
        binaryWriter.Write(speed);
        binaryWriter.Write(flags);
        binaryWriter.Write(hasMeasurement);
        binaryWriter.Write(xAmplitude);
        binaryWriter.Write(xPhase);
        binaryWriter.Write(yAmplitude);
        binaryWriter.Write(yPhase);

        // Returns the constant 42-byte RowSize rather than a count of the bytes actually written.
        return GenericFilteredOrbitDataFile.RowSize;
    }
}
