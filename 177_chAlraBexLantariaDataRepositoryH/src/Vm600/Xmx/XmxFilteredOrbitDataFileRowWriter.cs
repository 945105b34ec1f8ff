using System;
using System.IO;


namespace ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Xmx;

/// <summary>
/// Writes one filtered-orbit row. The field order must match XmxFilteredOrbitDataFile.TryParseRow
/// field by field.
/// </summary>
public static class XmxFilteredOrbitDataFileRowWriter
{
    /// <summary>
    /// Serializes a filtered orbit data item into a file.
    /// </summary>
    /// <param name = "binaryWriter">The data file binary writer.</param>
    /// <param name = "timeStamp">The item timestamp.</param>
    /// <param name = "hasSpeed">True to indicate that the speed is available.</param>
    /// <param name="speed">The turbo-machinery speed.</param>
    /// <param name = "flags">The item flags.</param>
    /// <param name = "hasMeasurement">True to indicate that the filtered orbit has value.</param>
    /// <param name="xAmplitude">The filtered orbit XAmplitude value.</param>
    /// <param name="xPhase">The filtered orbit XPhase value.</param>
    /// <param name="yAmplitude">The filtered orbit YAmplitude value.</param>
    /// <param name="yPhase">The filtered orbit YPhase value.</param>
    public static int Serialize(BinaryWriter binaryWriter, DateTime timeStamp, bool hasSpeed, float speed, uint flags,
                                bool hasMeasurement,
                                float xAmplitude, float xPhase,
                                float yAmplitude, float yPhase)
    {
        // The timestamp comes first. Readers strip it and parse the rest from offset zero.
        HdHelper.SerializeDateTime(binaryWriter, timeStamp);
        binaryWriter.Write(hasSpeed);
        binaryWriter.Write(speed);
        // Written as uint, so the reader's TryParseEnumFromUInt and sizeof(XmxDataFlags) must
        // agree with four bytes.
        binaryWriter.Write(flags);
        binaryWriter.Write(hasMeasurement);
        // The amplitudes and phases are written even when hasMeasurement is false, so every row
        // keeps its fixed size.
        binaryWriter.Write(xAmplitude);
        binaryWriter.Write(xPhase);
        binaryWriter.Write(yAmplitude);
        binaryWriter.Write(yPhase);
        // Returns the declared row size rather than a count of the bytes written. The two must
        // stay equal.
        return XmxFilteredOrbitDataFile.RowSize;
    }
}
