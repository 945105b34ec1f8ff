using System;
using System.IO;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Xmc
{
	public static class XmcFilteredOrbitDataFileRowWriter
	{
		public static readonly int RowSize = sizeof(long)
											 + sizeof(bool)
											 + sizeof(float)
											 + sizeof(uint)
											 + sizeof(bool)
											 + 4 * sizeof(float);

		public static int Serialize(BinaryWriter binaryWriter, DateTime timeStamp, bool hasSpeed, float speed, uint flags, bool hasMeasurement, float xAmplitude, float xPhase, float yAmplitude, float yPhase)
		{
			HdHelper.SerializeDateTime(binaryWriter, timeStamp);
			binaryWriter.Write(hasSpeed);
			binaryWriter.Write(speed);
			binaryWriter.Write(flags);
			binaryWriter.Write(hasMeasurement);
			binaryWriter.Write(xAmplitude);
			binaryWriter.Write(xPhase);
			binaryWriter.Write(yAmplitude);
			binaryWriter.Write(yPhase);
			return RowSize;
		}
	}
}
