/*
 * Writes one scalar row: the shared static fields followed by the amplitude as a 4-byte float.
 */
using System;
using System.IO;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Dms;

public static class DmsScalarDataFileRowWriter
{
    public static int Serialize(BinaryWriter binaryWriter, DateTime timeStamp, bool hasSpeed, float speed, uint flags, float amplitude, byte severityLevel)
    {
        DmsStaticDataFileRowWriter.Serialize(binaryWriter, timeStamp, hasSpeed, speed, flags, severityLevel);

        binaryWriter.Write(amplitude);

        // The amplitude takes 4 of these 22 bytes, leaving 18 for the static part.
        return 22;
    }
}
