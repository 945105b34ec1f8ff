/*
 * Writes one scalar row: the static-data writer emits the shared fields, then the amplitude
 * follows as a 4-byte float.
 */
using System.IO;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Demodulation.ScalarData
{
    public static class ScalarDataFileRowWriter
    {
        public static int Serialize(
            BinaryWriter binaryWriter,
            DateTime timeStamp,
            bool hasSpeed,
            float speed,
            uint flags,
            float amplitude,
            byte severityLevel)
        {
            StaticData.StaticDataFileRowWriter.Serialize(binaryWriter, timeStamp, hasSpeed, speed, flags, severityLevel);
            binaryWriter.Write(amplitude);

            // Reports the fixed row size rather than a counted total, so the writes above must add
            // up to exactly RowSize.
            return ScalarDataFile.RowSize;
        }
    }
}
