namespace ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Mpc4g2;

public static class Mpc4g2StaticDataFileRowWriter
{
	public static int Serialize(BinaryWriter binaryWriter, DateTime timeStamp, bool hasSpeed, float speed, uint flags, byte severityLevel)
	{
		HdHelper.SerializeDateTime(binaryWriter, timeStamp);
		binaryWriter.Write(hasSpeed);
		binaryWriter.Write(speed);
		binaryWriter.Write(flags);
		binaryWriter.Write(severityLevel);
		return Mpc4g2StaticDataRow.RowSize;
	}
}
