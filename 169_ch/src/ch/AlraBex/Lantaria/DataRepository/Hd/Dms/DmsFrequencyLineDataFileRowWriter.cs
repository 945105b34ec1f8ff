using System;
using System.IO;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Dms;

/// <summary>
/// Data file row writer of frequency line data.
/// Row format: the static row part (timestamp, speed, flags, severity level),
/// followed by the amplitude (4 bytes) and the frequency (4 bytes).
/// </summary>
public static class DmsFrequencyLineDataFileRowWriter
{
    /// <summary>
    /// Stores a row from the given object to the file
    /// </summary>
    /// <param name="binaryWriter">Writing file</param>
    /// <param name="timeStamp">Timestamp</param>
    /// <param name="hasSpeed">Rotational speed available</param>
    /// <param name="speed">Rotational speed</param>
    /// <param name="flags">Flags</param>
    /// <param name="amplitude">Amplitude</param>
    /// <param name="frequency">Frequency</param>
    /// <param name="severityLevel">Severity level</param>
    /// <returns>Size of row written</returns>
    public static int Serialize(BinaryWriter binaryWriter, DateTime timeStamp, bool hasSpeed, float speed, uint flags, float amplitude,
                                float frequency, byte severityLevel)
    {
        // The static part comes first: timestamp, speed, flags and severity level. The readers
        // parse it from the start of the row.
        DmsStaticDataFileRowWriter.Serialize(binaryWriter, timeStamp, hasSpeed, speed, flags, severityLevel);
        binaryWriter.Write(amplitude);
        binaryWriter.Write(frequency);

        // This is the fixed row size, 18 bytes of static part plus two 4-byte floats. It must
        // match RowSize in the reader, the counter and the file definition.
        return 26;
    }
}
