/*
 * Serializes one OPC UA row in the same field order that OpcUaDataFile parses it.
 */
using ch.AlraBex.Lantaria.OpcUa;

using System;
using System.IO;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.OpcUa
{
    public static class OpcUaDataFileRowWriter
    {
        public static int Serialize(BinaryWriter binaryWriter, DateTime timeStamp, float amplitude, byte severityLevel, uint opcUaQuality, bool hasOriginalTimestamp, DateTime originalTimestamp)
        {
            HdHelper.SerializeDateTime(binaryWriter, timeStamp);
            // The flag comes before the original timestamp, which is written even when the flag is
            // false.
            binaryWriter.Write(hasOriginalTimestamp);
            HdHelper.SerializeDateTime(binaryWriter, originalTimestamp);
            binaryWriter.Write(severityLevel);
            binaryWriter.Write(opcUaQuality);
            binaryWriter.Write(amplitude);

            // The declared RowSize is returned as the byte count, not a count measured from the
            // stream.
            return OpcUaDataFile.RowSize;
        }
    }
}
