/*
 * Writes the fields that basic-math rows share, in a fixed order: the timestamp, then the 32-bit
 * flags, then one severity byte, which is the layout the row readers expect.
 */
using System;
using System.IO;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.BasicMath
{
	public static class BasicMathStaticDataFileRowWriter
	{
		public static void Serialize(BinaryWriter binaryWriter, DateTime timeStamp, UInt32 flags, Byte severityLevel)
		{
			HdHelper.SerializeDateTime(binaryWriter, timeStamp);
			binaryWriter.Write(flags);
			binaryWriter.Write(severityLevel);
		}
	}
}
