namespace ch.AlraBex.Lantaria.DataRepository.Hd.Generic;

/// <summary>
/// Static writer for generic vector file row 2.0
/// </summary>
public static class GenericVectorDataFileRowWriter
{
    /// <summary>
    /// Serialize data file row 2.0 in binary format.
    /// </summary>
    public static int Serialize(
        BinaryWriter binaryWriter,
        DateTime timeStamp,
        bool hasSpeed,
        float speed,
        uint flags,
        float amplitude,
        float phase,
        byte severityLevel
    )
    {
        // The common part comes first, so amplitude and phase land right after it at the offsets
        // the parser expects.
        GenericStaticDataFileRowWriter.Serialize(binaryWriter, timeStamp, hasSpeed, speed, flags, severityLevel);
        binaryWriter.Write(amplitude);
        binaryWriter.Write(phase);
        // Returns the constant row size, not a byte count taken from the writer.
        return GenericVectorDataFileRowParser.RowSize;
    }
}
