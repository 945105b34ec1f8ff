using System;
using System.IO;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Xmc
{
	public static class XmcCartesianPairDataFileRowWriter
	{
		public static int Serialize(BinaryWriter binaryWriter, DateTime timeStamp, bool hasSpeed, float speed, uint flags, float x, float y, byte severityLevel)
		{
			XmcStaticDataFileRowWriter.Serialize(binaryWriter, timeStamp, hasSpeed, speed, flags, severityLevel);
			binaryWriter.Write(x);
			binaryWriter.Write(y);
			return XmcCartesianPairDataFile.RowSize;
		}
	}
}
