using System;
using System.IO;
using ch.AlraBex.Lantaria.DataRepository.Hd.Dms;
using ch.AlraBex.Lantaria.Data.Dms;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Dms;

/// <summary>
/// Data file row writer for static Dms data. 
/// </summary>
public static class DmsStaticDataFileRowWriter
{
    /// <summary>
    /// Serializes the passed information into the <paramref name="binaryWriter"/>.
    /// </summary>
    public static void Serialize(BinaryWriter binaryWriter, DateTime timeStamp, bool hasSpeed, float speed, uint flags, byte severityLevel)
    {
        // Field order must match the parser: timestamp, speed flag, speed, flags, severity.
        HdHelper.SerializeDateTime(binaryWriter, timeStamp);
        binaryWriter.Write(hasSpeed);
        binaryWriter.Write(speed);
        binaryWriter.Write(flags);
        binaryWriter.Write(severityLevel);
    }
}
