using System;
using System.IO;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Generic
{
    /// <summary>
    /// Writes a frequency line row in the order the reader expects: the static part, then the
    /// amplitude, then the frequency.
    /// </summary>
    public static class GenericFrequencyLineDataFileRowWriter
    {
        public static int Serialize(BinaryWriter binaryWriter, DateTime timeStamp, bool hasSpeed, float speed, uint flags, float amplitude, float frequency, byte severityLevel)
        {
            GenericStaticDataFileRowWriter.Serialize(binaryWriter, timeStamp, hasSpeed, speed, flags, severityLevel);

            // The amplitude must be written before the frequency, matching the offsets in
            // TryParseRowAmplitude and TryParseRowFrequency.
            binaryWriter.Write(amplitude);
            binaryWriter.Write(frequency);
            // Returns the fixed row size, not a count of bytes actually written, so it relies on
            // the static part writing exactly GenericDynamicDataFileRowParser.RowSize bytes.
            return GenericFrequencyLineDataFileContent.RowSize;
        }
    }
}
