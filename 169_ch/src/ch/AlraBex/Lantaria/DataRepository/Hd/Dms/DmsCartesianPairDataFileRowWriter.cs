using System;
using System.IO;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Dms
{
/// <summary>
/// Writes one full row; the field order must match the offsets the parser reads.
/// </summary>
public static class DmsCartesianPairDataFileRowWriter
{
    public static int Serialize(
        BinaryWriter binaryWriter,
        DateTime timeStamp,
        bool hasSpeed,
        float speed,
        uint flags,
        float x,
        float y,
        byte severityLevel)
    {
        // The static part includes the timestamp and must come first, since X and Y are read after
        // it.
        DmsStaticDataFileRowWriter.Serialize(binaryWriter, timeStamp, hasSpeed, speed, flags, severityLevel);
        binaryWriter.Write(x);
        binaryWriter.Write(y);

        // Returns the fixed size rather than counting bytes, so it must stay equal to what the
        // static part plus two floats actually write.
        return DmsCartesianPairDataFile.RowSize;
    }
}
}
