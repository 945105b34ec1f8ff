using System.IO;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Xmc
{
    public static class XmcPhasorDataFileRowWriter
    {
        public static int Serialize(BinaryWriter binaryWriter,
            System.DateTime timeStamp, bool hasSpeed, float speed, uint flags, float amplitude, float phase, float frequency, byte severityLevel)
        {
            XmcStaticDataFileRowWriter.Serialize(binaryWriter, timeStamp, hasSpeed, speed, flags, severityLevel);

            binaryWriter.Write(amplitude);
            binaryWriter.Write(phase);
            binaryWriter.Write(frequency);

            return XmcPhasorDataFile.RowSize;
        }
    }
}
