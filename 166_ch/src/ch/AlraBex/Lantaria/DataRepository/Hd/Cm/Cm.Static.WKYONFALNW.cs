/*
 * Writes one static row as a serialized timestamp followed by the speed-present flag, the speed,
 * the flags word and the severity byte, in the order CmStaticDataFileRowReader parses them back.
 */
using System.IO;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Cm;

public static class CmStaticDataFileRowWriter
{
    public static void Serialize(
        BinaryWriter binaryWriter,
        System.DateTime timeStamp,
        bool hasSpeed,
        float speed,
        uint flags,
        byte severityLevel)
    {
        binaryWriter.SerializeDateTime(timeStamp);
        binaryWriter.Write(hasSpeed);
        binaryWriter.Write(speed);
        binaryWriter.Write(flags);
        binaryWriter.Write(severityLevel);
    }
}
