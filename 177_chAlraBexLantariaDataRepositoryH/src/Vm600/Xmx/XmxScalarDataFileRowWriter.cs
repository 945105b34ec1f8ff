/*
 * Writes one scalar row: first the shared static fields through XmxStaticDataFileRowWriter, then
 * the amplitude as a 4-byte float.
 */
using System;
using System.IO;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Xmx
{
    public static class XmxScalarDataFileRowWriter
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
            XmxStaticDataFileRowWriter.Serialize(binaryWriter, timeStamp, hasSpeed, speed, flags, severityLevel);
            binaryWriter.Write(amplitude);

            // Returns the fixed row size, not a count of the bytes actually written.
            return XmxScalarDataFile.RowSize;
        }
    }
}
