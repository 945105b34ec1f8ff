using System;
using System.IO;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Opc
{
    public static class OpcDataFileRowWriter
    {
        public static int Serialize(BinaryWriter binaryWriter, DateTime timeStamp, float amplitude, byte severityLevel, byte opcQuality, bool hasOriginalTimestamp, DateTime originalTimestamp)
        {
            HdHelper.SerializeDateTime(binaryWriter, timeStamp);
            binaryWriter.Write(amplitude);
            binaryWriter.Write(severityLevel);
            binaryWriter.Write(opcQuality);
            binaryWriter.Write(hasOriginalTimestamp);
            HdHelper.SerializeDateTime(binaryWriter, originalTimestamp);

            return OpcDataFile.RowSize;
        }
    }
}
