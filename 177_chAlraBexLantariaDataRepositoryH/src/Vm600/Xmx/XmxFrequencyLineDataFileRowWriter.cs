/*
 * Writes one frequency-line row: the static Xmx fields through XmxStaticDataFileRowWriter, then
 * amplitude and frequency as 4-byte floats, in the order the parser reads them.
 */
namespace ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Xmx
{
    using System;

    using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

    public static class XmxFrequencyLineDataFileRowWriter
    {
        public static int Serialize(System.IO.BinaryWriter binaryWriter, DateTime timeStamp, bool hasSpeed, float speed, uint flags, float amplitude, float frequency, byte severityLevel)
        {
            XmxStaticDataFileRowWriter.Serialize(binaryWriter, timeStamp, hasSpeed, speed, flags, severityLevel);
            binaryWriter.Write(amplitude);
            binaryWriter.Write(frequency);
            
            // Returns the fixed RowSize rather than a measured count, so it must match what the
            // two writes produce.
            return XmxFrequencyLineDataFile.RowSize;
        }
    }
}
