/*
 * Writes one static XMX row: the timestamp through HdHelper, then has-speed, speed, flags and the
 * severity byte, in the order XmxStaticDataFile parses them.
 */
namespace ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Xmx;

public static class XmxStaticDataFileRowWriter
{

	#region "Methods - Non-public"

	public static void Serialize(BinaryWriter binaryWriter, DateTime timeStamp, bool hasSpeed, float speed, uint flags, byte severityLevel)
	{
		HdHelper.SerializeDateTime(binaryWriter, timeStamp);

		binaryWriter.Write(hasSpeed);
		binaryWriter.Write(speed);
		binaryWriter.Write(flags);
		binaryWriter.Write(severityLevel);
	}



	#endregion
}
