namespace ch.AlraBex.Lantaria.Configuration.Hydro
{
	public enum HardwareSlotType
	{
		HydroProcessingBlock
	}
}
