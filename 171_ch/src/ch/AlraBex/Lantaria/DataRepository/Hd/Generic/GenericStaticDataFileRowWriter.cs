namespace ch.AlraBex.Lantaria.DataRepository.Hd.Generic;

/// <summary>
/// Static writer for common generic data file row
/// </summary>
public static class GenericStaticDataFileRowWriter
{
    /// <summary>
    /// Serialize the common part of data file row in binary format.
    /// </summary>
    public static void Serialize(
        BinaryWriter binaryWriter,
        DateTime timeStamp,
        bool hasSpeed,
        float speed,
        uint flags,
        byte severityLevel
    )
    {
        // The field order here must match the offsets GenericDynamicDataFileRowParser reads.
        HdHelper.SerializeDateTime(binaryWriter, timeStamp);
        binaryWriter.Write(hasSpeed);
        binaryWriter.Write(speed);
        binaryWriter.Write(flags);
        binaryWriter.Write(severityLevel);
    }
}
