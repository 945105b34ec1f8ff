/*
 * Writes one XMX vector row: the static part, then amplitude and phase floats. It returns
 * XmxVectorDataFile.RowSize as the byte count instead of measuring the stream.
 */
namespace ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Xmx;

public static class XmxVectorDataFileRowWriter
{

	#region "Methods - Non-public"

	public static int Serialize(BinaryWriter binaryWriter, DateTime timeStamp, bool hasSpeed, float speed, uint flags, float amplitude, float phase, byte severityLevel)
	{
		XmxStaticDataFileRowWriter.Serialize(binaryWriter, timeStamp, hasSpeed, speed, flags, severityLevel);

		binaryWriter.Write(amplitude);
		binaryWriter.Write(phase);

		return XmxVectorDataFile.RowSize;
	}


	#endregion
}
