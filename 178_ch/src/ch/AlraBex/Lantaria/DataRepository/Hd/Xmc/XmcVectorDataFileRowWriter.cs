using System;
using System.IO;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Xmc
{
	public static class XmcVectorDataFileRowWriter
	{
		public static readonly int RowSize = XmcStaticDataFile.RowSize
											 + 4
											 + 4;

		public static int Serialize(BinaryWriter binaryWriter, DateTime timeStamp, bool hasSpeed, float speed, uint flags, float amplitude, float phase, byte severityLevel)
		{
			XmcStaticDataFileRowWriter.Serialize(binaryWriter, timeStamp, hasSpeed, speed, flags, severityLevel);
			binaryWriter.Write(amplitude);
			binaryWriter.Write(phase);
			return RowSize;
		}
	}
}
