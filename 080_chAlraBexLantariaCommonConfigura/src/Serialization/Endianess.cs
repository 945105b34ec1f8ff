namespace ch.AlraBex.Lantaria.Common.Configuration.Serialization
{
	public enum Endianess
	{
		Undefined,
		BigEndian,
		LittleEndian
	}
}
