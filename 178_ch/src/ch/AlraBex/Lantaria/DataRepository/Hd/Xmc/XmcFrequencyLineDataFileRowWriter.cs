using System;
using System.IO;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Xmc
{
	public static class XmcFrequencyLineDataFileRowWriter
	{
		public static int Serialize(BinaryWriter binaryWriter, DateTime timeStamp, bool hasSpeed, float speed, uint flags, float amplitude, float frequency, byte severityLevel)
		{
			XmcStaticDataFileRowWriter.Serialize(binaryWriter, timeStamp, hasSpeed, speed, flags, severityLevel);
			binaryWriter.Write(amplitude);
			binaryWriter.Write(frequency);
			return XmcFrequencyLineDataFile.RowSize;
		}
	}
}
