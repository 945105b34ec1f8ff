using System;
using System.IO;


namespace ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Xmx;

/// <summary>
/// Writes one cartesian-pair row. The field order must match XmxCartesianPairDataFile.TryParseRow:
/// the static part first, then X, then Y.
/// </summary>
public static class XmxCartesianPairDataFileRowWriter
{
    /// <summary>
    /// Serializes a cartesian pair data item into a file.
    /// </summary>
    /// <param name = "binaryWriter">The data file binary writer.</param>
    /// <param name = "timeStamp">The item timestamp.</param>
    /// <param name = "hasSpeed">True to indicate that the speed is available.</param>
    /// <param name="speed">The turbo-machinery speed.</param>
    /// <param name = "flags">The item flags.</param>
    /// <param name="x">The X cartesian value.</param>
    /// <param name="y">The Y cartesian value.</param>
    /// <param name="severityLevel">The item severity level.</param>
    public static int Serialize(BinaryWriter binaryWriter, DateTime timeStamp, bool hasSpeed, float speed, uint flags, float x, float y, byte severityLevel)
    {
        XmxStaticDataFileRowWriter.Serialize(binaryWriter, timeStamp, hasSpeed, speed, flags, severityLevel);
        binaryWriter.Write(x);
        binaryWriter.Write(y);
        // Returns the fixed row size rather than the number of bytes written. It must stay equal
        // to what the three writes produce, or file offsets drift.
        return XmxCartesianPairDataFile.RowSize;
    }
}
