namespace ch.AlraBex.Lantaria.DataRepository.Hd.Xmc;

public static class XmcStaticDataFileRowWriter
{

	public static void Serialize(BinaryWriter binaryWriter, DateTime timeStamp, bool hasSpeed, float speed, uint flags, byte severityLevel)
	{
		HdHelper.SerializeDateTime(binaryWriter, timeStamp);

		binaryWriter.Write(hasSpeed);
		binaryWriter.Write(speed);
		binaryWriter.Write(flags);
		binaryWriter.Write(severityLevel);
	}



}
