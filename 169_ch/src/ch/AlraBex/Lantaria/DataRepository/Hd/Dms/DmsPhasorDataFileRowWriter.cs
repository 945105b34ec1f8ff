/*
 * Writes one phasor row: the shared static fields first, then amplitude, phase and frequency as
 * three 4-byte floats in that order.
 */
using System;
using System.IO;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Dms;

public static class DmsPhasorDataFileRowWriter
{
    public static int Serialize(BinaryWriter binaryWriter, DateTime timeStamp, bool hasSpeed, float speed, uint flags, float amplitude, float phase, float frequency, byte severityLevel)
    {
        DmsStaticDataFileRowWriter.Serialize(binaryWriter, timeStamp, hasSpeed, speed, flags, severityLevel);

        binaryWriter.Write(amplitude);
        binaryWriter.Write(phase);
        binaryWriter.Write(frequency);

        // The 30 is a constant, not a measured count, so it must equal the bytes actually written.
        return 30;
    }
}
