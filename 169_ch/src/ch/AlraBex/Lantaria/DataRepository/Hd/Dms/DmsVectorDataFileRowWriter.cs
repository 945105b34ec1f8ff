using System;
using System.IO;
using ch.AlraBex.Lantaria.Data.Dms;
using ch.AlraBex.Lantaria.DataRepository.Hd.Dms;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Dms;


/// <summary>
/// File row writer for Dms Vector file.
/// </summary>
/// <remarks>Serialize methods will serialize all needed information about one row of data (Vector).</remarks>
public static class DmsVectorDataFileRowWriter
{
    /// <summary>
    /// Serializes the passed information into the <paramref name="binaryWriter"/>.
    /// </summary>
    /// <returns>The number of bytes serialized.</returns>
    public static int Serialize(BinaryWriter binaryWriter, DateTime timeStamp, bool hasSpeed, float speed, uint flags, float amplitude, float phase, byte severityLevel)
    {
        DmsStaticDataFileRowWriter.Serialize(binaryWriter, timeStamp, hasSpeed, speed, flags, severityLevel);
        // Amplitude and phase come after the shared fields, at offsets 10 and 14 once the
        // timestamp is removed.
        binaryWriter.Write(amplitude);
        binaryWriter.Write(phase);
        // Fixed row size: an 8-byte timestamp plus 1 + 4 + 4 + 1 + 4 + 4 bytes gives 26, the same
        // value the readers use as row size.
        return 26;
    }
}
