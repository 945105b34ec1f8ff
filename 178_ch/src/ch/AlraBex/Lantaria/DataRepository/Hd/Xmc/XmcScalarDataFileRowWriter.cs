/*
 * Writes one scalar row: the static fields via XmcStaticDataFileRowWriter, then the amplitude as a
 * float. It returns the fixed XmcScalarDataFile.RowSize rather than a measured byte count.
 */
using ch.AlraBex.Lantaria.Data;
using System;
using System.IO;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Xmc
{
    public static class XmcScalarDataFileRowWriter
    {
        public static int Serialize(BinaryWriter binaryWriter, DateTime timeStamp, bool hasSpeed, float speed, uint flags, float amplitude, byte severityLevel)
        {
            XmcStaticDataFileRowWriter.Serialize(binaryWriter, timeStamp, hasSpeed, speed, flags, severityLevel);
            binaryWriter.Write(amplitude);
            return XmcScalarDataFile.RowSize;
        }
    }
}
