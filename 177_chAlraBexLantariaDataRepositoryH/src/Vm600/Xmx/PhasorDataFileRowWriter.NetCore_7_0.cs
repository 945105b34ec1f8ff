/*
 * Writes one phasor row: the static XMX fields first, then amplitude, phase and frequency as
 * floats. It returns the fixed XmxPhasorDataFile.RowSize in place of a byte count that it
 * measures.
 */
using System.IO;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Xmx
{
    public static class XmxPhasorDataFileRowWriter
    {
        public static int Serialize(BinaryWriter binaryWriter,
            System.DateTime timeStamp, bool hasSpeed, float speed, uint flags, float amplitude, float phase, float frequency, byte severityLevel)
        {
            XmxStaticDataFileRowWriter.Serialize(binaryWriter, timeStamp, hasSpeed, speed, flags, severityLevel);

            binaryWriter.Write(amplitude);
            binaryWriter.Write(phase);
            binaryWriter.Write(frequency);

            return XmxPhasorDataFile.RowSize;
        }
    }
}
