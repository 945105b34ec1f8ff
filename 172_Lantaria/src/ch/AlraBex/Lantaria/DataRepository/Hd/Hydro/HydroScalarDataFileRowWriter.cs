using System;
using System.IO;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Hydro;

/// <summary>
/// Write a row into the real file.
/// </summary>
public static class HydroScalarDataFileRowWriter
{
    #region public static methods

    /// <summary>
    /// Serialize a HydroScalarDataFileRow.
    /// </summary>
    /// <param name="binaryWriter">The writer to use while serializing the row to bytes.</param>
    /// <param name="timeStamp">The row's timestamp.</param>
    /// <param name="hasSpeed">True if speed is available, false if not.</param>
    /// <param name="speed">The speed.</param>
    /// <param name="flags">The flags.</param>
    /// <param name="rotationDirection">The rotation direction</param>
    /// <param name="amplitude">The amplitude.</param>
    /// <returns>The number of bytes written.</returns>
    public static int Serialize(BinaryWriter binaryWriter, DateTime timeStamp, bool hasSpeed, float speed, uint flags, float amplitude, byte severityLevel, byte rotationDirection)
    {
        // The static fields must be written first, because readers find the amplitude right after
        // them.
        HydroStaticDataFileRowWriter.Serialize(binaryWriter, timeStamp, hasSpeed, speed, flags, severityLevel, rotationDirection);
        binaryWriter.Write(amplitude);
        // The returned row size is a fixed value, not a count of the bytes actually written, so it
        // holds only while the serializer writes exactly that many.
        return HydroScalarDataFile.RowSize;
    }

    #endregion
}
