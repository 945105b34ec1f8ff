/*
 * Writes one hydro vector row: the static hydro row, then amplitude and phase as 4-byte floats. It
 * returns the fixed RowSize rather than a measured byte count.
 */
using System;
using System.IO;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Hydro;

public static class HydroVectorDataFileRowWriter
{
	public static int Serialize(BinaryWriter binaryWriter, DateTime timeStamp, bool hasSpeed, float speed, uint flags, float amplitude, float phase, byte severityLevel, byte rotationDirection)
	{
		HydroStaticDataFileRowWriter.Serialize(binaryWriter, timeStamp, hasSpeed, speed, flags, severityLevel, rotationDirection);
		binaryWriter.Write(amplitude);
		binaryWriter.Write(phase);
		return HydroVectorDataFile.RowSize;
	}
}
