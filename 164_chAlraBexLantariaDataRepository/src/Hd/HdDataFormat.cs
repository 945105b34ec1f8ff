namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	public enum HdDataFormat : byte
	{
		Float,
		ScaledUInt16
	}
}
