using System;
using System.IO;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Hydro;

/// <summary>
/// Write a row into the real file.
/// </summary>
public static class HydroStaticDataFileRowWriter
{
    /// <summary>
    /// Serialize a HydroDataFileRow.
    /// </summary>
    /// <param name="binaryWriter">The writer to use while serializing the row to bytes.</param>
    /// <param name="timeStamp">The row's timestamp.</param>
    /// <param name="hasSpeed">True if speed is available, false if not.</param>
    /// <param name="speed">The speed.</param>
    /// <param name="flags">The flags.</param>
    public static void Serialize(BinaryWriter binaryWriter, DateTime timeStamp, bool hasSpeed, float speed, uint flags, byte severityLevel, byte rotationDirection)
    {
        // The field order here sets the row layout that the readers parse by offset, so the two
        // must change together.
        HdHelper.SerializeDateTime(binaryWriter, timeStamp);
        binaryWriter.Write(hasSpeed);
        binaryWriter.Write(speed);
        binaryWriter.Write(flags);
        binaryWriter.Write(severityLevel);
        binaryWriter.Write(rotationDirection);
    }
}
