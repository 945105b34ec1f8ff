/*
 * Writes one Cartesian pair row: the static row writer's fields, then x and y as floats.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Data.Generic;
using System.IO;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Generic;

public static class GenericCartesianPairDataFileRowWriter
{
    public static int Serialize(
        BinaryWriter binaryWriter,
        DateTime timeStamp,
        bool hasSpeed, float speed, uint flags,
        float x, float y, byte severityLevel)
    {
        GenericStaticDataFileRowWriter.Serialize(binaryWriter, timeStamp, hasSpeed, speed, flags, severityLevel);
        binaryWriter.Write(x);
        binaryWriter.Write(y);
        // Returns the constant RowSize rather than a count of the bytes actually written.
        return GenericCartesianPairDataFile.RowSize;
    }
}
